/*
 * Opens a purchasing plan in a tab, shows its detail rows in a pivot grid, and saves the plan or
 * turns it into purchase requests. Construct starts a thread that runs ConstructAsync, which
 * builds the VarianceTestItem data holder and the PPPresenter header from the PPItemVO. If a view
 * is attached, ConstructAsync restores the saved pivot layout on the UI thread, and
 * RestoreComplete then loads the rows, localizes the captions and clears the busy state. ViewLoad
 * attaches the view and rebuilds a plan that was built before the view existed. Save and CreatePR
 * share Save(bool, bool), and CanClose writes the pivot layout to the file that ConstructAsync
 * reads.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Procurement.Views.Replenishment;
using BriviRen.Security;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.Services.PurchaseServices;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Linq;

using System.Windows;

using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using System.ComponentModel.Composition;
using System.ComponentModel;
using BriviRen.Services.UserServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Procurement.Infrastructure.VO;
using System.Windows.Forms;
using System.IO;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PivotGrid;
using BriviRen.UserCtrls;
using BriviRen.Transformer;

namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    [Export(typeof(IPurchasingPlanning))]
    public class PurchasingPlanningViewModel : MDITabViewBase<IPurchaseService>, IPurchasingPlanning, IGenericInterface
    {
        #region Properties
        VarianceTestItem data = null;
        PPPresenter _headerObj = null;
        #endregion Properties

        #region MDITab
        public PurchasingPlanningViewModel()
        {
            // The same key serves as both TemplateType and TaskToolbar.
            this.action = "PurchasingPlanning_V";
            this.IconLogo = "../../../images/NavigatorIcon/NewIcon/pp_list.png";
            DisplayName = LanguageManager.GetResource(LanguageKeys.PurchasingPlanning_V);
        }

        private string action;
        public string TemplateType
        {
            get { return this.action; }
        }

        public string TaskToolbar
        {
            get { return this.action; }
        }

        /// <summary>
        /// With no argument an empty PPItemVO is built; the work runs on a new thread, so the
        /// caller returns before the plan is ready.
        /// </summary>
        public void Construct()
        {
            new System.Threading.Thread(delegate()
            {
                ConstructAsync(new PPItemVO());
            }).Start();
        }

        /// <summary>
        /// param must be a PPItemVO, because ConstructAsync reads dto.saleOutTarget straight after
        /// the cast.
        /// </summary>
        public void Construct(object param)
        {
            new System.Threading.Thread(delegate()
            {
                ConstructAsync(param);
            }).Start();
        }

        /// <summary>
        /// The plan is opened with no argument or with one; a call with several builds nothing,
        /// as on the other procurement screens.
        /// </summary>
        public void Construct(params object[] param)
        {
        }
        #endregion MDITab        

        public VarianceTestItem ReplenishmentPresentData
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                NotifyOfPropertyChange(() => ReplenishmentPresentData);
            }
        }

        public PPPresenter HeaderObject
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

        public PPItemVO dto { get; set; }

        /// <summary>
        /// Handed to the VarianceTestItem constructor; the reload is marshalled to the UI thread
        /// because the pivot control is touched from worker threads here, and nothing happens
        /// before a view is attached.
        /// </summary>
        private void UpdateGrid()
        {
            if (ViewPage != null)
            {
                Execute.OnUIThread(() => ViewPage.PivotGrid1.ReloadDataAsync());
            }
        }

        #region ConstructView
        public void ConstructAsync(object param)
        {
            dto = param as PPItemVO;
            // Each construction replaces the data holder, so rows from an earlier plan are not
            // kept.
            ReplenishmentPresentData = new VarianceTestItem(UpdateGrid);
            ReplenishmentPresentData.ClearAll();
            ReplenishmentPresentData.SellOutTarget = dto.saleOutTarget;
            HeaderObject = new PPPresenter();
            HeaderObject.SetDTO(dto);

            // HasData is set even without a view, which lets ViewLoad tell later that a plan was
            // built and still needs its pivot filled.
            HasData = true;
            if (this.ViewPage != null)
            {
                Execute.OnUIThread(() =>
                {
                    // Binding the holder to this view matters to ViewLoad, which compares
                    // ReplenishmentPresentData.ViewPage with its own view to decide whether to
                    // rebuild.
                    data.SetView(this.ViewPage);                    
                    string filePath = ProcurementUtils.PivotFileName;
                    // The layout file is the one CanClose writes; when it is absent,
                    // RestoreComplete is called directly with null, so the same finishing steps
                    // run either way.
                    if (File.Exists(filePath))
                    {
                        this.ViewPage.PivotGrid1.RestoreLayoutFromXmlAsync(filePath, RestoreComplete);
                    }
                    else
                    {
                        RestoreComplete(null);
                    }
                });
            }
        }        

        public void RestoreComplete(AsyncOperationResult result)
        {
            // A new plan may have no details; then no sources are set and the holder stays as
            // ClearAll left it.
            if (dto.details != null)
            {
                ReplenishmentPresentData.SetSources(dto.details, null, null);
            }

            //Localize
            this.ViewPage.PivotGrid1.Fields.AsEnumerable().Apply(x =>
            {
                // Each caption is bound to a language resource named after the field, e.g. field
                // qty uses key PurchasingPlanning_qty, and it follows the language through
                // SetResourceReference.
                x.SetResourceReference(PivotGridField.CaptionProperty, "PurchasingPlanning_" + x.FieldName);
            });
            ReplenishmentPresentData.NotifyAll();
            this.NotifyOfPropertyChange(() => ReplenishmentPresentData);
            BusyChange(false);

        }
        

        /// <summary>
        /// Toggles the busy state of both this model and the data holder, plus the wait cursor.
        /// Showing it requires ReplenishmentPresentData to be set, while hiding it tolerates null.
        /// </summary>
        public void BusyChange(bool isVisible)
        {
            if (isVisible)
            {
                this.IsBusy = Visibility.Visible;
                ReplenishmentPresentData.IsBusy = Visibility.Visible;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
            else
            {
                this.IsBusy = Visibility.Collapsed;
                if (ReplenishmentPresentData != null)
                {
                    ReplenishmentPresentData.IsBusy = Visibility.Collapsed;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
            }
            NotifyOfPropertyChange(() => ReplenishmentPresentData);
        }

        /// <summary>
        /// Only HasData is reset; ViewLoad then skips the rebuild.
        /// </summary>
        public void ClearAllData()
        {
            this.HasData = false;
        }

        public string GetName()
        {
            return string.Empty;
        }

        public void SetType(int type)
        {
        }

        public event ViewActived ViewActivedSuccess;
        public void ViewLoad(object obj)
        {
            this.ViewPage = obj as PurchasingPlanningView;
            // The plan is usually constructed before its view is loaded (from the menu, the list
            // and the program preview); it is built again now that there is a pivot to fill.
            if (HasData && dto != null && ReplenishmentPresentData != null && ReplenishmentPresentData.ViewPage != this.ViewPage)
            {
                var plan = dto;
                // The plan is copied to a local so the thread builds the plan current at this
                // moment.
                new System.Threading.Thread(() => ConstructAsync(plan)).Start();
            }
            // The event fires once the rebuild thread has started, not once it has finished.
            if (ViewActivedSuccess != null)
            {
                ViewActivedSuccess(this);
            }
        }

        public event RefreshAfterEdit EditSuccess;

        private PurchasingPlanningView ViewPage { get; set; }

        public bool HasData { get; set; }

        /// <summary>
        /// The pivot layout is saved before the base decides on closing, and only when a view
        /// exists.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            string filePath = ProcurementUtils.PivotFileName;
            if (ViewPage != null)
            {
                ViewPage.PivotGrid1.SaveLayoutToXml(filePath);
            }
            base.CanClose(callback);
        }


        public void Save()
        {
            new System.Threading.Thread(delegate()
            {
                Save(true);
            }).Start();
        }

        public void CreatePR()
        {
            new System.Threading.Thread(delegate()
            {
                CreatePRAsync();
            }).Start();
        }

        /// <summary>
        /// Returns false when validation passes and the call succeeds, or when there are no sources
        /// and nothing is sent; it returns true when validation fails or the service throws.
        /// CreatePRAsync relies on that meaning.
        /// </summary>
        private bool Save(bool isShowMessage, bool isCreatePR = false)
        {

            BusyChange(true);
            var validationResult = HeaderObject.Revalidate();
            NotifyOfPropertyChange(() => HeaderObject);
            if (!validationResult)
            {
                var header = HeaderObject.GetDTO();


                if (ReplenishmentPresentData.GetSources() != null)
                {
                    // The grid's current rows replace the header DTO's details before the request
                    // is built.
                    header.details = ReplenishmentPresentData.GetSources().ToList();

                    var requestVO = PPTransformManagerExt.TransformBackPP(ObjectTransformManager<GenericTransformManager>.Instance, dto);
                    try
                    {
                        // isCreatePR picks which service operation receives the same request.
                        if (isCreatePR)
                        {
                            dataService.createPR(requestVO);
                        }
                        else
                        {
                            dataService.updatePoPlanning(requestVO);
                        }
                        // A failed service call is only logged: no message is shown, the tab stays
                        // open and the method returns true, as it does when validation fails.
                        BusyChange(false);
                        if (isShowMessage)
                        {
                            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                        }
                        if (this.EditSuccess != null)
                        {
                            EditSuccess(dto, new EventArgs());
                        }
                        // The tab is closed only after a successful call; an exception skips this
                        // and the events above.
                        TryClose();
                    }
                    catch (Exception e)
                    {
                        Logger.Write(e.Message, "Procurement");
                        validationResult = true;
                    }
                }
            }
            // This runs on every path, so after a success the busy state is cleared twice.
            BusyChange(false);
            return validationResult;
        }

        /// <summary>
        /// Saves without a message and asks the service to create the purchase requests. Only when
        /// that returns false does it clear the purchase request list, bring it to the front and
        /// close this tab.
        /// </summary>
        public void CreatePRAsync()
        {
            BusyChange(true);

            // And than create PR
            if (!Save(false, true))
            {
                IPurchasingRequestList prList = Caliburn.Micro.IoC.Get<IPurchasingRequestList>();
                if (prList != null && dto != null)
                {
                    ((IGenericInterface)prList).ClearAllData();
                }

                BusyChange(false);
                MainView.ActivateItem(prList as IScreen);
                TryClose();
            }
        }

        #endregion Method


        #region Excel Exporting

        /// <summary>
        /// The file dialog runs on the calling thread, and the export then runs on a worker thread;
        /// without a view nothing happens.
        /// </summary>
        public void ExportToExcel()
        {
            if (this.ViewPage != null)
            {
                SaveFileDialog save_dlg = new SaveFileDialog();

                save_dlg.DefaultExt = ".xlsx";

                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                save_dlg.FileName = "PurchasingPlaningDetail.xlsx";

                if (save_dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    new System.Threading.Thread(delegate()
                    {
                        ExportAsync(save_dlg.FileName);
                    }).Start();
                }
            }
        }

        private void ExportAsync(string fileName)
        {
            BusyChange(true);
            try
            {
                // The export touches the pivot control, so it runs on the UI thread; the catch
                // shows the exception text and returns before the success message.
                Execute.OnUIThread(() =>
                {
                    this.ViewPage.PivotGrid1.ExportToXlsx(fileName);
                });
            }
            catch (Exception ex)
            {
                BusyChange(false);
                DialogHelper.ShowInformationMessage(ex.Message);
                return;
            }
            BusyChange(false);
            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
        }

        #endregion Excel Exporting

    }
}
