/*
 * Runs the replenishment program list screen inside an MDI tab. On first load a background thread
 * sets the tab title, calls the view permission check, reads the add, edit, copy and delete
 * permissions, builds a paging helper over the search and count service operations, and asks it
 * for the first page. Each page the helper raises is turned into display items, and the pivot grid
 * is reloaded. The search presenter's BeginSearch event sends new criteria back into the paging
 * helper. Edit and copy open a detail screen and subscribe to its EditSuccess event, so a saved
 * row is patched into the current list without a reload.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.PivotGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriviRen.Security;
using Microsoft.Win32;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix;
using Omu.ValueInjecter;
namespace BriviRen.Procurement.Views.Replenishment
{
    [Export(typeof(IReplenishmentProgramList))]
    public class ReplenishmentProgramListViewModel : MDITabViewBase<BriviRen.Services.PurchaseServices.IPurchaseService>, IReplenishmentProgramList, IGenericInterface
    {


        #region Bindings Action to XAML

        /// <summary>
        /// Key shared by TemplateType and TaskToolbar: both getters return it, so they always
        /// change together. The click handlers rewrite it and must notify both properties, because
        /// neither has a setter that would raise the notification itself.
        /// </summary>
        private string action = "ReplenishmentProgram_L";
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
        /// Shows the pivot layout, collapses the flat grid and switches the key to the "_LP"
        /// variant.
        /// </summary>
        public void ClickNormalButton()
        {
            PivotGrid = Visibility.Visible;
            NormalGrid = Visibility.Collapsed;
            action = "ReplenishmentProgram_LP";
            this.NotifyOfPropertyChange(() => TaskToolbar);
            this.NotifyOfPropertyChange(() => TemplateType);
        }
        /// <summary>
        /// Reverses ClickNormalButton, giving back the same state the fields start in: flat grid
        /// visible, pivot collapsed, original key.
        /// </summary>
        public void ClickPivotButton()
        {
            PivotGrid = Visibility.Collapsed;
            NormalGrid = Visibility.Visible;
            action = "ReplenishmentProgram_L";
            this.NotifyOfPropertyChange(() => TaskToolbar);
            this.NotifyOfPropertyChange(() => TemplateType);
        }
        private Visibility _normalGrid = Visibility.Visible;
        public Visibility NormalGrid
        {
            get
            {
                return _normalGrid;
            }
            set
            {
                _normalGrid = value;
                this.NotifyOfPropertyChange(() => NormalGrid);
            }
        }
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
                this.NotifyOfPropertyChange(() => PivotGrid);
            }
        }

        /// <summary>
        /// Setting the selection also notifies the edit, copy and delete flags, because their
        /// getters test SelectedItem for null. Without these calls, controls bound to the flags
        /// would keep their old enabled state when the row changes.
        /// </summary>
        private ReplenishmentProgramVO _seletectedItem;
        public ReplenishmentProgramVO SelectedItem
        {
            get
            {
                return this._seletectedItem;
            }
            set
            {
                this._seletectedItem = value;
                this.NotifyOfPropertyChange(() => this.SelectedItem);
                this.NotifyOfPropertyChange(() => this.D_Rep_Program);
                this.NotifyOfPropertyChange(() => this.E_Rep_Program);
                this.NotifyOfPropertyChange(() => this.C_Rep_Program);
            }
        }

        private BindableCollection<ReplenishmentProgramVO> _listItem;

        public BindableCollection<ReplenishmentProgramVO> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }


        #region Paging
        /// <summary>
        /// Built on the service-side replenishmentProgramVO and criteria types. Its Change event
        /// delivers each raw page, which PagingObject_Change converts into ReplenishmentProgramVO
        /// items.
        /// </summary>
        private PagingFunction<replenishmentProgramVO, BriviRen.Services.PurchaseServices.IPurchaseService, replenishmentProgramSCO> _pagingObject;
        public PagingFunction<replenishmentProgramVO, BriviRen.Services.PurchaseServices.IPurchaseService, replenishmentProgramSCO> PagingObject
        {
            get
            {
                return _pagingObject;
            }
            set
            {
                _pagingObject = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }
        #endregion

        #region Search
        private SearchProgramPresenter _headerObj;
        public SearchProgramPresenter HeaderObject
        {
            get { return _headerObj; }
            set
            {
                _headerObj = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }
        #endregion


        /// <summary>
        /// The add flag is the permission alone; it does not depend on a selected row.
        /// </summary>
        private bool _add;
        public bool A_Rep_Program
        {
            get
            {
                return this._add;
            }
            set
            {
                this._add = value;
                this.NotifyOfPropertyChange(() => this.A_Rep_Program);
            }
        }

        /// <summary>
        /// Combines the stored permission with a live selection check. For example, permission true
        /// with no selected row reads false. The copy and delete flags below follow the same rule.
        /// </summary>
        private bool _edit;
        public bool E_Rep_Program
        {
            get
            {
                return this._edit && this.SelectedItem != null;
            }
            set
            {
                this._edit = value;
                this.NotifyOfPropertyChange(() => this.E_Rep_Program);
            }
        }

        private bool _copy;
        public bool C_Rep_Program
        {
            get
            {
                return this._copy && this.SelectedItem != null;
            }
            set
            {
                this._copy = value;
                this.NotifyOfPropertyChange(() => this.C_Rep_Program);
            }
        }

        private bool _delete;
        public bool D_Rep_Program
        {
            get
            {
                return this._delete && this.SelectedItem != null;
            }
            set
            {
                this._delete = value;
                this.NotifyOfPropertyChange(() => this.D_Rep_Program);
            }
        }
        #endregion


        #region Life Cycle
        /// <summary>
        /// HasData keeps the load from running on every view load until ClearAllData resets it.
        /// ViewPage is stored so later page changes can reload its pivot grid.
        /// </summary>
        public void ViewLoad(object obj)
        {
            ViewPage = obj as ReplenishmentProgramListView;
            if (!HasData)
            {
                // The permission and service work runs on a new thread so the UI is not blocked.
                // The only explicit UI-thread hop in this class is the pivot reload in
                // PagingObject_Change.
                System.Threading.Thread loadThread = new System.Threading.Thread(() =>
                {
                    this.InitASync();
                });
                loadThread.Start();
            }
        }

        private void InitASync()
        {
            this.BusyChange(true);
            // Set at the start of the load so later ViewLoad calls skip starting another load.
            HasData = true;
            this.DisplayName = BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.ReplenishmentProgram_L);
            this.CheckPermission(ListOperationName_New.V_Rep_Program_L);

            // Permissions are read once per load; the edit, copy and delete getters still combine
            // them with the current selection.
            this.A_Rep_Program = this.HavePermission(ListOperationName_New.A_Rep_Program);
            this.E_Rep_Program = this.HavePermission(ListOperationName_New.E_Rep_Program);
            this.C_Rep_Program = this.HavePermission(ListOperationName_New.C_Rep_Program);
            this.D_Rep_Program = this.HavePermission(ListOperationName_New.D_Rep_Program);

            // The paging helper is created only when missing. CanClose nulls it, so a tab that
            // loads again gets a fresh one. The constructor takes the page size and the names of
            // the search and count operations it calls.
            if (PagingObject == null)
            {
                PagingObject = new PagingFunction<replenishmentProgramVO, BriviRen.Services.PurchaseServices.IPurchaseService, replenishmentProgramSCO>
                    (Common.Constant.MAX_ITEM_PER_PAGE, "searchReplenishmentProgram", "countReplenishmentProgram");
                NotifyOfPropertyChange(() => PagingObject);
            }
            PagingObject.BusyChange += BusyChange;
            PagingObject.Change += PagingObject_Change;

            if (HeaderObject == null)
            {
                HeaderObject = new SearchProgramPresenter();
            }
            HeaderObject.BeginSearch += SearchObject_BeginSearch;
            // The busy flag is cleared before LoadData; from here on the helper reports its own
            // busy state through the BusyChange handler attached above.
            this.BusyChange(false);
            PagingObject.LoadData();
        }

        #region CanClose
        /// <summary>
        /// Drops the search and paging helpers before the base close check runs its callback.
        /// </summary>
        public override void CanClose(System.Action<bool> callback)
        {
            if (HeaderObject != null)
                HeaderObject = null;
            if (PagingObject != null)
                PagingObject = null;
            base.CanClose(callback);
        }
        #endregion
        /// <summary>
        /// Criteria of any other type reach LoadData as null because of the "as" cast.
        /// </summary>
        private void SearchObject_BeginSearch(object sco)
        {
            PagingObject.LoadData(sco as replenishmentProgramSCO);
        }

        /// <summary>
        /// Rebuilds ListItem from scratch on every page. Each element is cast to the service type,
        /// and entries that fail the cast are skipped. For example, a page of three entries with
        /// one null yields two rows. A null list leaves the list empty and shows the "data not
        /// found" message.
        /// </summary>
        private void PagingObject_Change(System.Collections.IList list)
        {
            this.BusyChange(true);

            ListItem = new BindableCollection<ReplenishmentProgramVO>();
            if (list != null)
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i] as replenishmentProgramVO;
                    if (item != null)
                    {
                        ReplenishmentProgramVO innerItem = ObjectTransformManager<GenericTransformManager>.Instance.Transform(item);
                        ListItem.Add(innerItem);
                    }
                }
            else
                DialogHelper.ShowInformationMessage(Language.LanguageManager.GetResource(Language.LanguageKeys.DataNotFound));
            this.BusyChange(false);
            this.NotifyOfPropertyChange(() => this.ListItem);

            // The pivot reload is sent to the UI thread, where the control lives. It is skipped
            // when ViewLoad received no matching view.
            if (this.ViewPage != null)
                Execute.OnUIThread(() =>
                {
                    this.ViewPage.pivotGridControl1.ReloadData();
                });
        }
        #endregion

        /// <summary>
        /// Reuses an open child screen whose DisplayName equals the localized edit title, keeping
        /// the last match, or else creates a new detail screen. The screen is reset, set to edit
        /// mode, filled from the selected row and subscribed to EditSuccess before it is activated.
        /// </summary>
        public void EditReplenishmentVariance()
        {
            if (this.SelectedItem != null)
            {
                IScreen model = null;
                string l_strTitle = Language.LanguageManager.GetResource("ReplenishmentProgram_E");
                (((dynamic)MainView).GetChildren() as IEnumerable<IScreen>)
                    .Apply(x =>
                    {
                        if (x.DisplayName.Equals(l_strTitle))
                        {
                            model = x;
                        }
                    });
                if (model == null)
                {
                    model = new ReplenishmentProgramViewModel();
                }

                if (model != null)
                {
                    (model as IReplenishmentProgram).ClearAllData();
                    (model as IReplenishmentProgram).isEdit = true;
                    (model as IReplenishmentProgram).HasData = true;
                    (model as IReplenishmentProgram).Construct(SelectedItem);
                    (model as IReplenishmentProgram).EditSuccess += new BriviRen.ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit(model_EditSuccess);
                }
                ((dynamic)MainView).ActivateItem(model);
            }
        }

        /// <summary>
        /// The sender is the saved item. A row with the same ID is replaced at its index, so its
        /// position is kept: ID 7 at index 2 is removed and the new item inserted at index 2. An
        /// unmatched ID is inserted at the top.
        /// </summary>
        void model_EditSuccess(object sender, EventArgs ent)
        {
            ReplenishmentProgramVO seletectItem = sender as ReplenishmentProgramVO;
            if (seletectItem != null)
            {
                var update = ListItem.Where(x => x.ID == seletectItem.ID).FirstOrDefault();
                if (update != null)
                {
                    int index = ListItem.IndexOf(update);
                    ListItem.RemoveAt(index);
                    ListItem.Insert(index, seletectItem);
                }
                else
                {
                    ListItem.Insert(0, seletectItem);
                }
            }
        }

        /// <summary>
        /// Busy uses Hidden, not Collapsed, when turned off.
        /// </summary>
        private void BusyChange(bool isVisible)
        {
            if (isVisible)
                this.IsBusy = Visibility.Visible;
            else
                this.IsBusy = Visibility.Hidden;
        }

        /// <summary>
        /// Resetting HasData makes the next ViewLoad run the full load again.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string GetName()
        {
            return string.Empty;
        }

        public bool HasData
        {
            get;
            set;
        }

        public ReplenishmentProgramListView ViewPage
        {
            get;
            set;
        }

        /// <summary>
        /// The call is resolved at run time on MainView through dynamic.
        /// </summary>
        public void AddReplenishmentProgram()
        {
            ((dynamic)MainView).Open_AddReplenishmentProgram();
        }

        /// <summary>
        /// Opens the detail screen taken from IoC in create mode with a copy of the selected row.
        /// Saving is reported through the same EditSuccess handler used by edit.
        /// </summary>
        public void CopyReplenishmentProgram()
        {
            if (SelectedItem != null)
            {
                BriviRen.ServicesInterface.Procurement.IReplenishmentProgram model = IoC.Get<BriviRen.ServicesInterface.Procurement.IReplenishmentProgram>();
                if (model != null)
                {
                    // InjectFrom copies same-named properties into a new object, so the copy also
                    // carries the original's ID. The isEdit flag set below is what marks it as
                    // new. Only the Name gets the " Copy" suffix.
                    ReplenishmentProgramVO copy = (ReplenishmentProgramVO)new ReplenishmentProgramVO().InjectFrom(SelectedItem);
                    copy.Name += " Copy";
                    (model as IReplenishmentProgram).ClearAllData();
                    (model as IReplenishmentProgram).isEdit = false;
                    (model as IReplenishmentProgram).HasData = true;

                    (model as IReplenishmentProgram).Construct(copy);
                    (model as IReplenishmentProgram).EditSuccess += new BriviRen.ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit(model_EditSuccess);
                }
                ((dynamic)MainView).ActivateItem(model as IScreen);
            }
        }

        public void DeleteReplenishmentProgram()
        {
            if (SelectedItem != null && DialogHelper.ShowConfirmMessage(Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.DELETE_REPLENISHMENT_CONFIRM)) == System.Windows.MessageBoxResult.Yes)
            {
                try
                {
                    // ID is read with .Value, so a row with no ID throws here. That exception is
                    // caught and reported like any service failure.
                    dataService.deleteReplenishmentProgram(SelectedItem.ID.Value);
                    DialogHelper.ShowInformationMessage(Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.DELETE_ALL_COMPLETE));
                }
                catch (Exception exx)
                {
                    logWriter.Write(exx,"Procurement");
                    DialogHelper.ShowErrorMessage("Can not delete replenishment program");
                }
                finally
                {
                    // The current criteria are reloaded whether the delete succeeded or failed, so
                    // the list shows the server state either way.
                    this.PagingObject.LoadData();
                }
            }
        }

        /// <summary>
        /// Auto-property that is never read in this class.
        /// </summary>
        public bool HasPaging
        {
            get;
            set;
        }

        #region not use
        /// <summary>
        /// Interface members with empty bodies; calling them has no effect.
        /// </summary>
        public void Construct()
        {

        }
        public void Construct(object param)
        {

        }
        public void SetType(int type)
        {

        }
        public void Construct(params object[] param)
        {

        }
        #endregion
    }
}
