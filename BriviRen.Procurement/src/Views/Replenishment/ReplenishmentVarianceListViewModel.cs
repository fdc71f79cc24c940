/*
 * Drives a paged list of replenishment variances with a grid view and a pivot view, toolbar
 * actions gated by user permissions, and opening of edit and copy tabs. On first load it checks
 * permissions, then on a background thread creates a SearchPresenter and a PagingFunction bound to
 * the "searchVariance" and "countVariance" service operations and loads the first page. Each page
 * the paging object delivers replaces ListItem with transformed ReplenishmentVarianceVO items, and
 * searches, deletes and successful edits all reload through the same paging object. CanClose drops
 * the search presenter and detaches the paging handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using CustomEvent = BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.Services.PurchaseServices;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.Procurement;
using System.Windows;
using BriviRen.Language;
using BriviRen.Common;
using System.Threading;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Procurement.Infrastructure;
using System.ServiceModel;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Exported through MEF under IReplenishmentVarianceList, so callers resolve this view model by
    /// that interface.
    /// </summary>
    [Export(typeof(IReplenishmentVarianceList))]
    public class ReplenishmentVarianceListViewModel : MDITabViewBase<IPurchaseService>, IReplenishmentVarianceList, IGenericInterface
    {
        #region Properties

        #region View Control
        /// <summary>
        /// TemplateType and TaskToolbar both expose the shared action key, so the view can pick the
        /// template and toolbar for the current grid mode.
        /// </summary>
        public string TemplateType
        {
            get
            {
                return action;
            }
        }

        public string TaskToolbar
        {
            get
            {
                return action;
            }
        }

        /// <summary>
        /// Holds "Replenishment_L" while the grid is shown and "Replenishment_LP" while the pivot
        /// is shown; ClickNormalButton and ClickPivotButton switch it.
        /// </summary>
        private string action = "Replenishment_L";

        /// <summary>
        /// Shows the pivot grid, hides the normal grid and switches to the pivot key. Notifying
        /// ListItem makes the pivot rebind to the current page, and the pivot control is reloaded
        /// only when a view is attached.
        /// </summary>
        public void ClickNormalButton()
        {
            PivotGrid = Visibility.Visible;
            NormalGrid = Visibility.Collapsed;
            action = "Replenishment_LP";
            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
            NotifyOfPropertyChange(() => ListItem);
            if (ViewPage != null)
            {
                ViewPage.pivotGridControl1.ReloadData();
            }
        }

        /// <summary>
        /// Shows the normal grid, hides the pivot and restores the list key. Unlike
        /// ClickNormalButton it neither notifies ListItem nor reloads any control.
        /// </summary>
        public void ClickPivotButton()
        {
            PivotGrid = Visibility.Collapsed;
            NormalGrid = Visibility.Visible;
            action = "Replenishment_L";
            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
        }

        /// <summary>
        /// Visibility.Visible is the enum's zero value, so the normal grid starts out visible even
        /// though this field has no initializer.
        /// </summary>
        private Visibility _normalGrid;
        public Visibility NormalGrid
        {
            get
            {
                return _normalGrid;
            }
            set
            {
                _normalGrid = value;
                NotifyOfPropertyChange(() => NormalGrid);
            }
        }

        /// <summary>
        /// The pivot starts collapsed, so the normal grid is the first view shown.
        /// </summary>
        private Visibility _pivotGrid = Visibility.Collapsed;

        public Visibility PivotGrid
        {
            get
            {
                return _pivotGrid;
            }

            set
            {
                _pivotGrid = value;
                NotifyOfPropertyChange(() => PivotGrid);
            }
        }
        #endregion

        #region Toolbar Priviledge
        /// <summary>
        /// Permission flags set in ViewLoad from HavePermission; the edit, copy and delete getters
        /// also require a selected row.
        /// </summary>
        bool _add;

        public bool A_Rep_Variance
        {
            get
            {
                return _add;
            }
            set
            {
                _add = value;
                NotifyOfPropertyChange(() => A_Rep_Variance);
            }
        }

        bool _edit;

        /// <summary>
        /// Returns true only when the user has edit permission and a row is selected; setting it
        /// stores just the permission part.
        /// </summary>
        public bool E_Rep_Variance
        {
            get
            {
                return _edit && SelectedItem != null;
            }
            set
            {
                _edit = value;
                NotifyOfPropertyChange(() => E_Rep_Variance);
            }
        }

        bool _copy;

        public bool C_Rep_Variance
        {
            get
            {
                return _copy && SelectedItem != null;
            }
            set
            {
                _copy = value;
                NotifyOfPropertyChange(() => C_Rep_Variance);
            }
        }

        bool _delete;

        public bool D_Rep_Variance
        {
            get
            {
                return _delete && SelectedItem != null;
            }
            set
            {
                _delete = value;
                NotifyOfPropertyChange(() => D_Rep_Variance);
            }
        }
        #endregion

        #region Variance
        ReplenishmentVarianceVO _selectedItem;
        /// <summary>
        /// Raises change notifications for the delete, copy and edit flags as well, because their
        /// getters depend on the selection.
        /// </summary>
        public ReplenishmentVarianceVO SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => D_Rep_Variance);
                NotifyOfPropertyChange(() => C_Rep_Variance);
                NotifyOfPropertyChange(() => E_Rep_Variance);
            }
        }
        #endregion

        #region Binding property
        private BindableCollection<ReplenishmentVarianceVO> _listItem;

        public BindableCollection<ReplenishmentVarianceVO> ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }
        #endregion

        #region Paging property
        /// <summary>
        /// Pages varianceVO results from the purchase service with varianceSCO criteria; Change
        /// delivers each page and BusyChange drives the busy indicator.
        /// </summary>
        PagingFunction<varianceVO, IPurchaseService, varianceSCO> _pagingObj;

        public PagingFunction<varianceVO, IPurchaseService, varianceSCO> PagingObject
        {
            get
            {
                return _pagingObj;
            }
            set
            {
                _pagingObj = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }
        #endregion

        #region Header Search
        SearchPresenter _headerObj;

        public SearchPresenter HeaderObject
        {
            get
            {
                return _headerObj;
            }
            set
            {
                _headerObj = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }
        #endregion
        #endregion

        #region Constructor
        public ReplenishmentVarianceListViewModel()
        {
            HasData = false;
        }
        #endregion

        #region Method
        #region View Control
        /// <summary>
        /// Runs on each view load but initializes only while HasData is false, which happens once
        /// until ClearAllData resets it; ViewPage is refreshed on every call.
        /// </summary>
        public void ViewLoad(Object obj)
        {
            
            ViewPage = obj as ReplenishmentVarianceListView;

            if (!HasData)
            {
                HasData = true;
                DisplayName = LanguageManager.GetResource("Replenishment_L");

                // Checks access to the list itself before the per-action toolbar flags are read.
                CheckPermission(MivoLix.ListOperationName_New.V_Rep_Variance_L);
                A_Rep_Variance = HavePermission(MivoLix.ListOperationName_New.A_Rep_Variance);
                E_Rep_Variance = HavePermission(MivoLix.ListOperationName_New.E_Rep_Variance);
                C_Rep_Variance = HavePermission(MivoLix.ListOperationName_New.C_Rep_Variance);
                D_Rep_Variance = HavePermission(MivoLix.ListOperationName_New.D_Rep_Variance);

                // Initialization runs on a new thread, so the first page loads without blocking
                // the loading view.
                new Thread(() => InitAsync()).Start();
            }
        }

        /// <summary>
        /// Builds the paging and search objects if absent, wires their events and loads the first
        /// page with no criteria, keeping the busy indicator on meanwhile.
        /// </summary>
        private void InitAsync()
        {
            BusyChange(true);

            // The paging object is created only while HeaderObject is still null, so on a repeat
            // run after ClearAllData the existing paging object is kept.
            if (HeaderObject == null)
            {
                PagingObject = new PagingFunction<varianceVO, IPurchaseService, varianceSCO>(Constant.MAX_ITEM_PER_PAGE, "searchVariance", "countVariance");

                NotifyOfPropertyChange(() =>PagingObject);
            }

            // Handlers are added on every run, and CanClose removes the BusyChange and Change
            // handlers.
            PagingObject.BusyChange += new BusyChange(BusyChange);
            PagingObject.Change += new SizeChange(PagingObject_Change);

            //Search
            if (HeaderObject == null)
            {
                HeaderObject = new SearchPresenter();
            }

            HeaderObject.ReloadData();
            // Each search raised by the presenter reloads the paging object with the presenter's
            // criteria.
            HeaderObject.BeginSearch += new SearchEvent(SearchObject_BeginSearch);

            NormalHasData = true;

            //Always search with default
            PagingObject.LoadData();

            BusyChange(false);
        }

        /// <summary>
        /// The criteria are cast with as, so a non-varianceSCO argument reaches LoadData as null.
        /// </summary>
        void SearchObject_BeginSearch(object sco)
        {
            //Update Paging
            PagingObject.LoadData((sco as varianceSCO));
        }

        #endregion

        #region Paging Data

        /// <summary>
        /// Rebuilds ListItem from each page delivered; a null page leaves the list empty and shows
        /// a not-found message.
        /// </summary>
        void PagingObject_Change(IList list)
        {
            ListItem = new BindableCollection<ReplenishmentVarianceVO>();
            if (list != null)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    // Item i is taken from the page ordered by id descending, so ids 3, 9, 5
                    // appear as 9, 5, 3; null entries are skipped.
                    varianceVO temp = (from x in list.Cast<varianceVO>()
                                       orderby x.id descending
                                       select x).ElementAtOrDefault(i);
                    if (temp != null)
                    {
                        // Converts the service varianceVO into the view's ReplenishmentVarianceVO
                        // through the shared generic transform manager.
                        ReplenishmentVarianceVO variance = ReplenishmentVarianceExtension.Transform(ObjectTransformManager<GenericTransformManager>.Instance, temp);
                        BusyChange(false);
                        ListItem.Add(variance);
                    }

                }
            }
            else
            {
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        #endregion

        #region BusyChange

        /// <summary>
        /// Maps true to a visible busy indicator and false to a collapsed one.
        /// </summary>
        void BusyChange(bool isVisible)
        {
            if (isVisible)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }
        #endregion

        #region Variance
        /// <summary>
        /// Opens the add screen only when the add permission flag is set.
        /// </summary>
        public void AddReplenishmentVariance()
        {
            if (A_Rep_Variance)
            {
                MainView.Open_AddReplenishmentVariance();
            }
        }

        /// <summary>
        /// A mouse click on a row goes through the same permission and selection checks as the edit
        /// command.
        /// </summary>
        public void OnMouseClick()
        {
            EditReplenishmentVariance();
        }

        /// <summary>
        /// Reuses an open tab whose title matches the localized "Replenishment_E" resource,
        /// otherwise creates a new ReplenishmentVarianceViewModel, then loads the selected row into
        /// it and activates it.
        /// </summary>
        public void EditReplenishmentVariance()
        {
            if (E_Rep_Variance && SelectedItem != null)
            {
                IScreen model = null;

                string l_strTitle = BriviRen.Language.LanguageManager.GetResource("Replenishment_E");
                (MainView.GetChildren() as IEnumerable<IScreen>).Apply(x =>
                {
                    if (x.DisplayName.Equals(l_strTitle))
                    {
                        model = x;
                    }
                });

                if (model == null)
                {
                    model = new ReplenishmentVarianceViewModel();
                }

                IReplenishmentVariance vmVariance = model as IReplenishmentVariance;
                // Handlers are attached on each edit, so a reused tab collects another
                // subscription every time.
                vmVariance.EditSuccess += new CustomEvent.RefreshAfterEdit(vm_EditSuccess);
                vmVariance.ViewActivedSuccess += new CustomEvent.ViewActived(vm_ViewActivedSuccess);
                // Clears the previous content and resets HasData before Construct loads the
                // selected row in edit mode.
                vmVariance.ClearAllData();
                vmVariance.HasData = false;
                vmVariance.isEdit = true;
                vmVariance.Construct((object)SelectedItem);
                MainView.ActivateItem(vmVariance as IScreen);
            }
        }

        /// <summary>
        /// Opens a new variance screen prefilled from the selected row with " Copy" appended to its
        /// name.
        /// </summary>
        public void CopyReplenishmentVariance()
        {
            if (C_Rep_Variance && SelectedItem != null)
            {
                string strOldName = SelectedItem.Name;
                // The name is changed only while Construct reads the row and is restored
                // afterward, so the list row itself keeps its name.
                SelectedItem.Name += " Copy";
                IReplenishmentVariance vm = IoC.Get<IReplenishmentVariance>();
                ((IReplenishmentVariance)vm).EditSuccess += new CustomEvent.RefreshAfterEdit(vm_EditSuccess);
                ((IReplenishmentVariance)vm).ClearAllData();
                vm.Construct((object)SelectedItem);
                SelectedItem.Name = strOldName;
                MainView.ActivateItem(vm as IScreen);
            }
        }

        /// <summary>
        /// Once the edit view is active, it loads its item into the sheet.
        /// </summary>
        void vm_ViewActivedSuccess(object sender)
        {
            (sender as IReplenishmentVariance).LoadItemToSheet();
        }

        /// <summary>
        /// After a yes to the confirmation, deletes the selected variance by ID through the service
        /// and reloads the list on a new thread.
        /// </summary>
        public void DeleteReplenishmentVariance()
        {
            if (DialogHelper.ShowQuestionMessage(LanguageManager.GetResource(LanguageKeys.DELETE_VARIANCE_CONFIRM)) == MessageBoxResult.Yes)
            {
                try
                {
                    dataService.deleteVariance(SelectedItem.ID);
                }
                catch (Exception ex)
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex, "Procurement");
                    FaultException<BusinessException> faultEx = ex as FaultException<BusinessException>;
                    // A business fault whose code starts with ERR_004 shows a cannot-delete
                    // message and skips the reload; any other exception is only logged and the
                    // reload still runs.
                    if (faultEx != null && faultEx.Detail.errorCode.StartsWith(Constants.ERR_004))
                    {
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.CAN_NOT_DELETE_VARIANCE));
                        return;
                    }
                }
                new Thread(() => PagingObject.LoadData()).Start();
            }
        }

        /// <summary>
        /// After a successful edit or copy, clears the list and reloads the current paging
        /// criteria.
        /// </summary>
        void vm_EditSuccess(object sender, EventArgs ent)
        {
            ListItem = null;
            PagingObject.LoadData();
        }
        #endregion

        #region Utility
        /// <summary>
        /// Resets the load flags so the next ViewLoad initializes again, and restores normal-grid
        /// mode.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
            NormalHasData = false;
            PivotGrid = Visibility.Collapsed;
            NormalGrid = Visibility.Visible;
        }
        #endregion
        #endregion
        #region IGenericInterface Members

        public ReplenishmentVarianceListView ViewPage { get; set; }
        public bool HasData { get; set; }
        #endregion

        #region override function
        /// <summary>
        /// Drops the search presenter and detaches the paging handlers before the base close logic
        /// runs the callback.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (HeaderObject != null)
            {
                HeaderObject = null;
            }

            if (PagingObject != null)
            {
                PagingObject.BusyChange -= BusyChange;
                PagingObject.Change -= PagingObject_Change;
            }
            base.CanClose(callback);
        }
        #endregion

        #region IGenericInterface Members

        public bool NormalHasData { get; set; }
        #region IGenericInterface Members


        /// <summary>
        /// Returns an empty name; this and the Construct and SetType overloads below do nothing
        /// here.
        /// </summary>
        public string GetName()
        {
            return string.Empty;
        }

        public void Construct()
        {
            
        }
        public void SetType(int type)
        {
        }

        #endregion

        #endregion

        public void Construct(object param)
        {

        }

        #region IGenericInterface Members


        public void Construct(params object[] param)
        {
        }

        #endregion
    }
}
