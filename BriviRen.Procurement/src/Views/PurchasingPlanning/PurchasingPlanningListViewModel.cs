/*
 * Backs a tab that lists purchasing plans in either a normal grid or a pivot grid; the class is
 * exported through MEF as IPurchasingPlanningList. The first ViewLoad starts a background thread
 * that checks permissions and builds a paging object over the service's search and count calls. It
 * then creates the search header and runs an initial search. Each search hands its criteria to the
 * paging object, which raises Change with a page of poPlanningVO records that are converted into
 * PPItemVO rows in ListItem. Double-click, delete and a successful edit in the detail tab all go
 * back through the paging object to refresh the list.
 */
using Caliburn.Micro;
using DevExpress.Xpf.PivotGrid;
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriviRen.Common;
using BriviRen.Language;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Framework.Utils;
using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;


namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    [Export(typeof(IPurchasingPlanningList))]
    public class PurchasingPlanningListViewModel : MDITabViewBase<IPurchaseService>, IPurchasingPlanningList, IGenericInterface
    {
        /// <summary>
        /// TemplateType and TaskToolbar both return the action field, so switching views changes
        /// the toolbar and the template key together.
        /// </summary>
        public string TemplateType
        {
            get
            {
                return this.action;
            }
        }

        public string TaskToolbar
        {
            get
            {
                return this.action;
            }
        }

        /// <summary>
        /// Shows the pivot grid, collapses the normal grid and sets action to the "_LP" key. Both
        /// properties that read action are raised by hand because action itself sends no change
        /// notification.
        /// </summary>
        public void ClickNormalButton()
        {
            this.PivotGrid = Visibility.Visible;
            this.NormalGrid = Visibility.Collapsed;
            this.action = "PurchasingPlanning_LP";

            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
        }

        /// <summary>
        /// Reverses ClickNormalButton by restoring the normal grid, collapsing the pivot grid and
        /// setting action back to its starting value.
        /// </summary>
        public void ClickPivotButton()
        {
            this.PivotGrid = Visibility.Collapsed;
            this.NormalGrid = Visibility.Visible;
            this.action = "PurchasingPlanning_L";

            NotifyOfPropertyChange(() => TaskToolbar);
            NotifyOfPropertyChange(() => TemplateType);
        }

        #region Private variable
        /// <summary>
        /// Starts on the normal-list key, which matches the initial grid state: _normalGrid
        /// defaults to Visible (the enum's zero value) and _pivotGrid starts Collapsed.
        /// </summary>
        private string action = "PurchasingPlanning_L";

        private Visibility _normalGrid;
        private Visibility _pivotGrid = Visibility.Collapsed;
        private BindableCollection<PPItemVO> _ppList;
        private bool _canEdit;
        private bool _canDelete;
        #endregion

        #region Public Properties
        public Visibility NormalGrid
        {
            get { return _normalGrid; }
            set
            {
                _normalGrid = value;
                NotifyOfPropertyChange(() => NormalGrid);
            }
        }

        public Visibility PivotGrid
        {
            get { return _pivotGrid; }
            set
            {
                _pivotGrid = value;
                NotifyOfPropertyChange(() => PivotGrid);
            }
        }

        public BindableCollection<PPItemVO> PPList
        {
            get { return _ppList; }
            set
            {
                _ppList = value;
                NotifyOfPropertyChange(() => PPList);
            }
        }

        public PPItemVO SelectedPP { get; set; }

        /// <summary>
        /// Set once in InitASync from the edit permission check.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            set
            {
                _canEdit = value;
                NotifyOfPropertyChange(() => CanEdit);
            }
        }

        /// <summary>
        /// Set once in InitASync from the delete permission check.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return _canDelete;
            }
            set
            {
                _canDelete = value;
                NotifyOfPropertyChange(() => CanDelete);
            }
        }
        #endregion

        public void Construct()
        {
        }

        public void Construct(object param)
        {
        }

        /// <summary>
        /// Maps a busy flag onto IsBusy. InitASync also subscribes it to the paging object's
        /// BusyChange event, so paging and local work drive the same indicator.
        /// </summary>
        private void BusyChange(bool isVisible)
        {
            if (isVisible)
                this.IsBusy = Visibility.Visible;
            else
                this.IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Resetting HasData makes the next ViewLoad run the whole initialization again.
        /// </summary>
        public void ClearAllData()
        {
            this.HasData = false;
        }

        public string GetName()
        {
            return string.Empty;
        }

        public PurchasingPlanningListViewModel()
        {
            this.IconLogo = "../../../images/NavigatorIcon/NewIcon/pp_list.png";
        }

        #region ViewLoad
        /// <summary>
        /// Keeps the view so ExportToExcel can reach its pivot grid. Data is loaded only while
        /// HasData is false, so reopening the tab doesn't search again unless ClearAllData was
        /// called.
        /// </summary>
        public void ViewLoad(object obj)
        {
            this.ViewPage = obj as PurchasingPlanningListView;

            if (this.HasData == false)
            {
                new System.Threading.Thread(() =>
                {
                    this.InitASync();
                }).Start();
            }
        }
        #endregion

        #region Initialize Data
        /// <summary>
        /// HasData is set at the start so that a second ViewLoad during loading doesn't start
        /// another thread. The paging object has to exist before HeaderObject.Search runs, because
        /// the search handler calls PagingObject.LoadData.
        /// </summary>
        private void InitASync()
        {
            this.BusyChange(true);
            HasData = true;
            this.DisplayName = BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.PurchasingPlanning_L);
            CheckPermission(ListOperationName_New.V_Pur_Plan_L);
            this.CanEdit = HavePermission(ListOperationName_New.E_Pur_Plan);
            this.CanDelete = HavePermission(ListOperationName_New.D_Pur_Plan);

            // The page size and the names of the service's fetch and count operations are passed
            // in; the paging object uses them to load each page and the total count.
            this.PagingObject = new PagingFunction<poPlanningVO, IPurchaseService, poPlanningSCO>(Constant.MAX_ITEM_PER_PAGE, "searchPoPlanning", "countPoPlanning");

            PagingObject.BusyChange += new BusyChange(BusyChange);

            PagingObject.Change += new SizeChange(PagingObject_Change);

            NotifyOfPropertyChange(() => PagingObject);

            // BeginSearch is subscribed before Search is called; without the handler, the initial
            // search would not load anything.
            HeaderObject = new SearchPPPresenter();
            HeaderObject.BeginSearch += SearchObject_BeginSearch;
            // The first page is the unfiltered search.
            HeaderObject.Search();

            this.BusyChange(false);
        }
        #endregion

        #region Action
        private PurchasingPlanningListView ViewPage { get; set; }
        private bool HasData { get; set; }

        #region double Click
        /// <summary>
        /// Opens the selected plan in a new detail tab. The tab is activated before the plan is
        /// fetched. If the fetch returns null, Construct never runs, so the model's busy state is
        /// cleared here instead.
        /// </summary>
        public void OnDoubleClick()
        {
            if (this.SelectedPP != null)
            {
                var model = new PurchasingPlanningViewModel();
                // A successful edit in the detail tab reloads this list through model_EditSuccess.
                model.EditSuccess += new ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit(model_EditSuccess);
                model.ViewActivedSuccess += new ServicesInterface.Promotion.CustomEvent.ViewActived(model_ViewActivedSuccess);

                model.ClearAllData();
                MainView.ActivateItem(model);
                var pp = this.dataService.GetPurchasingPlanning(this.SelectedPP.poPlanningId);
                if (pp != null)
                {
                    model.Construct(PPTransformManagerExt.TransformPPFull(ObjectTransformManager<GenericTransformManager>.Instance, pp));
                }
                else
                {
                    model.BusyChange(false);
                }
            }
        }

        private void model_ViewActivedSuccess(object sender)
        {
        }
        #endregion

        #region Delete
        /// <summary>
        /// The confirmation appears only when a row is selected. After the delete, LoadData reloads
        /// the paging object's current data.
        /// </summary>
        public void DeletePP()
        {
            if (this.SelectedPP != null && DialogHelper.ShowConfirmMessage(LanguageManager.GetResource("Delete_PP_Confirm")) == MessageBoxResult.Yes)
            {
                this.dataService.deletePoPlanning(this.SelectedPP.poPlanningId);
                this.PagingObject.LoadData();
            }
        }
        #endregion
        #endregion

        #region Helper Method

        /// <summary>
        /// Clears the rows and then reloads, so the list reflects the edit.
        /// </summary>
        void model_EditSuccess(object sender, EventArgs ent)
        {
            this.ListItem = new BindableCollection<PPItemVO>();
            this.PagingObject.LoadData();
        }
        
        #region Generic Paging
        public PagingFunction<poPlanningVO, IPurchaseService, poPlanningSCO> PagingObject
        {
            get { return _pagingObj; }
            set
            {
                _pagingObj = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }

        private PagingFunction<poPlanningVO, IPurchaseService, poPlanningSCO> _pagingObj;

        /// <summary>
        /// Rebuilds ListItem from scratch on every page change. Each element is cast to
        /// poPlanningVO and converted to a PPItemVO. A null list clears the busy state and shows a
        /// "data not found" message instead.
        /// </summary>
        void PagingObject_Change(IList list)
        {
            this.BusyChange(true);
            this.ListItem = new BindableCollection<PPItemVO>();

            if (list != null)
            {
                foreach (var ele in list)
                {
                    var item = ele as poPlanningVO;

                    this.ListItem.Add(PPTransformManagerExt.TransformPP(ObjectTransformManager<GenericTransformManager>.Instance, item));
                }
                this.BusyChange(false);
            }
            else
            {
                this.BusyChange(false);
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }
        #endregion

        #region Search
        private SearchPPPresenter _headerObj;
        public SearchPPPresenter HeaderObject
        {
            get { return _headerObj;}
            set
            {
                _headerObj = value;
                NotifyOfPropertyChange(()=>HeaderObject);
            }
        }

        /// <summary>
        /// The criteria come in as object. An object that isn't a poPlanningSCO becomes null
        /// through as, and null is then passed to LoadData.
        /// </summary>
        private void SearchObject_BeginSearch(object sco)
        {
            this.PagingObject.LoadData(sco as poPlanningSCO);
        }
        #endregion

        private BindableCollection<PPItemVO> _listItem;
        public BindableCollection<PPItemVO> ListItem
        {
            get { return _listItem; }
            set { _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        #region ExportToExcel
        /// <summary>
        /// Does nothing until ViewLoad has stored the view. A null or empty path from the save
        /// dialog means the user cancelled, so no export thread starts.
        /// </summary>
        public void ExportToExcel()
        {
            if (this.ViewPage != null)
            {
                string result = string.Empty;
                result = DialogHelper.ShowSaveExcelFileDialog("PurchasingPlaning.xlsx");
                if (!string.IsNullOrEmpty(result))
                {
                    new System.Threading.Thread(() =>
                    {
                        this.ExportAsync(result);
                    }).Start();
                }
            }
        }

        /// <summary>
        /// The pivot grid is a UI control, so the export itself is marshalled onto the UI thread.
        /// An exception caught here clears the busy state, shows the exception's message and skips
        /// the success message.
        /// </summary>
        public void ExportAsync(string fileName)
        {
            this.BusyChange(true);
            try
            {
                Execute.OnUIThread(() =>
                    this.ViewPage.PivotGrid1.ExportToXlsx(fileName)
                    );
            }
            catch (Exception ex)
            {
                this.BusyChange(false);
                DialogHelper.ShowInformationMessage(ex.Message);
                return;
            }

            this.BusyChange(false);
            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
        }
        #endregion
        #endregion

        public void SetType(int type)
        {
        }

        public void Construct(params object[] param)
        {
        }
    }
}
