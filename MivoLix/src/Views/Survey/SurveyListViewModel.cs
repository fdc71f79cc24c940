/*
 * Drives a paged survey list screen. It reads from the local survey store on a Counter terminal
 * and from the server survey service otherwise, and fills the inherited Result collection one page
 * at a time. The shared surveyCondition is built bare on the first load, replaced by SearchSurvey
 * from the name and date filters, and reused for paging and for Excel export. Permissions read in
 * the constructor gate response entry and deletion, and a SurveyEvent flagged as an update reloads
 * the current page. Export asks for a file path, then runs on a separate thread guarded by the
 * exporting flag and passes each returned sheet to SurveyUtils.ExportDataToSheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfSurveyService;
using MivoLix.Views.Common;
using BriviRen.Security;
using BriviRen.Services.SurveyServices;
using BriviRen.Services.LocalService;
using BriviRen.Common;
using BriviRen.ServicesInterface;
using Microsoft.Win32;
using DevExpress.Spreadsheet;
using MivoLix.Utilities;
using System.IO;
using System.Threading;
using DevExpress.Utils;
using System.Linq;
using BriviRen.Language;
using BriviRen.Services;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Handles SurveyEvent messages from the event aggregator so the list can reload when a survey
    /// changes elsewhere; the subscription is made in the constructor and dropped only when the
    /// screen is closed.
    /// </summary>
    public class SurveyListViewModel : BaseListModel<SurveyDTO>, IHandle<SurveyEvent>
    {
        /// <summary>
        /// Search condition shared by page loads, SearchSurvey and export. It stays null until the
        /// first load or a search creates it, so GetDataToExport uses whatever filter was last
        /// applied, including the last page number written into it.
        /// </summary>
        private surveySCO surveyCondition;

        private DateTime? _createdDate;
        public DateTime? CreatedDate
        {
            get { return _createdDate; }
            set
            {
                _createdDate = value;
                NotifyOfPropertyChange(() => CreatedDate);
            }
        }

        private string _surveyName;
        public string SurveyName
        {
            get { return _surveyName; }
            set
            {
                _surveyName = value;
                this.NotifyOfPropertyChange(() => SurveyName);
            }
        }

        /// <summary>
        /// Response-entry permission, read once in the constructor. OnSelectedSurvey changes
        /// CanAccessResponse only when this is true, so without the permission the value set in the
        /// constructor (false) stays.
        /// </summary>
        bool isAuthorizeEnterSurvey = false;
        private bool _canEnterResponse = false;
        public bool CanAccessResponse
        {
            get { return _canEnterResponse; }
            set
            {
                _canEnterResponse = value;
                this.NotifyOfPropertyChange(() => CanAccessResponse);
            }
        }

        private bool _allowDelete;
        /// <summary>
        /// The constructor writes the backing field directly, so no change notification is raised
        /// for the initial permission value.
        /// </summary>
        public bool CanDelete
        {
            get { return _allowDelete; }
            set
            {
                _allowDelete = value;
                this.NotifyOfPropertyChange(() => CanDelete);
            }
        }

        /// <summary>
        /// True while an export thread is running; ExportToFile returns early while it is set, and
        /// GetDataToExport clears it when it ends.
        /// </summary>
        private bool exporting = false;

        /// <summary>
        /// Copied onto the loaded survey in EnterResponse, but only when CustomerCode, CustomerName
        /// and Telephone are all non-empty.
        /// </summary>
        public string CustomerCode { get; set; }

        public string CustomerName { get; set; }

        public string Telephone { get; set; }

        /// <summary>
        /// Resolves both survey services up front and marks the first start so the first
        /// LoadingData builds a page-one condition and counts pages before fetching.
        /// </summary>
        public SurveyListViewModel()
            : base(true)
        {
            surveySerivce = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
            surveyLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
            _recalculatePage = true;
            _isFirstStart = true;
            DisplayName = LanguageManager.GetResource("SurveyList");
            var eventAggregator = IoC.Get<IEventAggregator>();

            var security = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

            isAuthorizeEnterSurvey = security.Authorize(ListOperationName_New.E_Survey_Resp);

            if (isAuthorizeEnterSurvey)
                CanAccessResponse = true;
            else
                CanAccessResponse = false;

            _allowDelete = security.Authorize(ListOperationName_New.D_Survey);

            eventAggregator.Subscribe(this);

        }

        ISurveyService surveySerivce;
        ISurveyLocalService surveyLocalService;

        private bool _recalculatePage;
        private bool _isFirstStart;

        /// <summary>
        /// Sets only page 1 and the page size, with no delete flag and no name or date filter, so
        /// the first load lists surveys without the active-only restriction that SearchSurvey adds.
        /// </summary>
        private void InitializeSurveyCondition()
        {
            surveyCondition = new surveySCO
            {
                currentPage = 1,
                maxResult = Constant.MAX_ITEM_PER_PAGE
            };
        }

        /// <summary>
        /// Clears and refills Result from the local store on a counter (HomePC) terminal or from the server
        /// otherwise; any exception is shown as a message and the busy indicator is hidden.
        /// </summary>
        protected override void LoadingData()
        {
            // Clearing before the load means an empty or failed load leaves no rows from the
            // previous page on screen.
            Result.Clear();
            IsBusy = Visibility.Visible;

            try
            {
                // CompareTo returning 0 means the terminal's client type equals Counter, which
                // selects the local store.
                if (Config.GetInstance.Terminal.ClientType.CompareTo(ClientType.Counter) == 0)
                {
                    LoadingLocalData();
                }
                else
                {
                    LoadingServerData();
                }

                NotifyOfPropertyChange(() => Result);
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
                // Reached only when loading succeeded; on an exception the catch hides the busy
                // indicator and shows the message instead.
                FinishingSearch();
            }
            catch (Exception ex)
            {
                // Show Exception
                DialogHelper.ShowErrorMessage(ex.Message);
                IsBusy = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Counts matching surveys only while _recalculatePage is set (first load or a new search),
        /// so plain page changes reuse the earlier page count, then fetches the page given by
        /// CurrentPage. The local service returns a list, hence the Count check.
        /// </summary>
        private void LoadingLocalData()
        {
            if (_isFirstStart)
            {
                InitializeSurveyCondition();
                _isFirstStart = false;
            }

            if (_recalculatePage)
            {
                var count = surveyLocalService.CountSurvey(surveyCondition);

                CalculateNumOfPage(count);

                _recalculatePage = false;
            }

            // Writing CurrentPage into the shared condition lets one condition object serve every
            // page of the same search.
            surveyCondition.currentPage = CurrentPage;
            var data = surveyLocalService.SearchSurvey(surveyCondition);
            if (data != null && data.Count > 0)
                Result.AddRange(data);
        }

        /// <summary>
        /// Same flow as LoadingLocalData against the server service, whose search result is an
        /// array, hence the Length check.
        /// </summary>
        private void LoadingServerData()
        {
            if (_isFirstStart)
            {
                InitializeSurveyCondition();
                _isFirstStart = false;
            }


            if (_recalculatePage)
            {
                var count = surveySerivce.CountSurvey(surveyCondition);

                CalculateNumOfPage(count);
                
                _recalculatePage = false;
            }

            surveyCondition.currentPage = CurrentPage;
            var data = surveySerivce.SearchSurvey(surveyCondition);

            if (data != null && data.Length > 0)
            {
                Result.AddRange(data);
            }
            
        }

        /// <summary>
        /// Tells the user when a finished search produced no rows.
        /// </summary>
        protected override void OnSearchFinished()
        {
            if (Result.Count == 0)
                DialogHelper.ShowMessage(LanguageResource.MSG_DAT_001);
        }


        public void Clear()
        {
            CreatedDate = null;
            SurveyName = null;
        }

        /// <summary>
        /// Replaces the condition entirely, so earlier filters and the page number are dropped.
        /// Only non-empty filters are added: a name alone gives a like filter on the name with no
        /// date condition, and a date alone gives an exact-match date filter.
        /// </summary>
        public void SearchSurvey()
        {
            surveyCondition = new surveySCO();

            //Just search active surveys here
            surveyCondition.deleteFlag = false;
            // The Specified flag is set with deleteFlag so the false value counts as given in the
            // condition.
            surveyCondition.deleteFlagSpecified = true;
            surveyCondition.maxResult = Constant.MAX_ITEM_PER_PAGE;

            if (!string.IsNullOrEmpty(SurveyName))
            {
                var name = new searchTextVO
                {
                    like = SurveyName
                };

                surveyCondition.surveyName = name;
            }

            if (CreatedDate.HasValue)
            {
                var cdate = new searchDateVO
                {
                    eq = CreatedDate.Value
                };
                surveyCondition.createdDate = cdate;
            }

            // Forces a fresh count so the page total matches the new filter before Search runs.
            _recalculatePage = true;
            Search(true);
        }

        /// <summary>
        /// Response entry is enabled only for a selected survey whose surveyGroup is 1; any other
        /// group or no selection disables it.
        /// </summary>
        public void OnSelectedSurvey()
        {
            if (isAuthorizeEnterSurvey)
            {
                if ((SelectedItem != null) && (SelectedItem.surveyGroup == 1))
                    CanAccessResponse = true;
                else
                    CanAccessResponse = false;
            }
        }

        /// <summary>
        /// Deletes locally by surveyNumber and on the server by surveyId, then reloads the current
        /// page. _recalculatePage is not set here, so the page count from the last search is kept.
        /// </summary>
        public void DeleteSurvey()
        {
            if (SelectedItem == null)
                return;
            if (Config.GetInstance.Terminal.ClientType.CompareTo(ClientType.Counter) == 0)
            {
                //Local
                surveyLocalService.DeleteSurvey(SelectedItem.surveyNumber);
            }
            else
            {
                //Server
                surveySerivce.DeleteSurvey(SelectedItem.surveyId.Value);
            }
            LoadingData();
        }

        /// <summary>
        /// Only surveys with surveyGroup 1 are opened. The full survey is reloaded by number or id
        /// depending on the terminal type, any open response entry screen is closed, and a new one
        /// is opened in the main window.
        /// </summary>
        public void EnterResponse()
        {
            if (SelectedItem != null)
            {
                if (SelectedItem.surveyGroup == 1)
                {
                    SurveyDTO selectedSurvey;
                    if (Config.GetInstance.Terminal.ClientType.CompareTo(ClientType.Counter) == 0)
                    {
                        //Load Local Survey
                        selectedSurvey = surveyLocalService.GetSurveyByNumber(SelectedItem.surveyNumber);
                    }
                    else
                    {
                        //Load Server Survey
                        selectedSurvey = surveySerivce.GetSurvey(SelectedItem.surveyId.Value);
                    }

                    // The main window's data context is used as the host that opens and closes
                    // screens.
                    var mainView =
                        Application.Current.MainWindow.DataContext as MainWindowModel;

                    // Remove previous screen
                    var selectedView = mainView.GetMDIView<EnterResponseDlgModel>();
                    if (selectedView != null)
                    {
                        mainView.DeactivateItem(selectedView, true);
                    }

                    if (selectedSurvey != null)
                    {
                        if (!string.IsNullOrEmpty(CustomerCode) && !string.IsNullOrEmpty(CustomerName) &&
                            !string.IsNullOrEmpty(Telephone))
                        {
                            selectedSurvey.customerCode = CustomerCode;
                            selectedSurvey.customerName = CustomerName;
                            selectedSurvey.tel = Telephone;
                        }

                        // The response screen opened from this list hides its purchasing history
                        // section.
                        selectedView = new EnterResponseDlgModel(selectedSurvey)
                        {
                            VisPurchasingHistory = Visibility.Collapsed
                        };
                    }
                    else
                        DialogHelper.ShowErrorMessage("This survey is not enough information");
                    mainView.ActivateItem(selectedView);
                }
            }
        }

        /// <summary>
        /// Opens AddSurveyViewModel, created with true, preloaded with the selected row, as a
        /// screen in the main window.
        /// </summary>
        public void EditSurvey()
        { 
            if (SelectedItem != null)
            {
                var viewModel = new AddSurveyViewModel(true);
                viewModel.LoadSurveyData(SelectedItem);

                var mainView =
                    Application.Current.MainWindow.DataContext as MainWindowModel;
                mainView.ActivateItem(viewModel);
            }
        }

        /// <summary>
        /// Reloads the current page only for events whose isUpdate is true; other survey events are
        /// ignored.
        /// </summary>
        public void Handle(SurveyEvent message)
        {
            if (message.isUpdate == true)
            {
                LoadingData();
            }
        }

        /// <summary>
        /// Unsubscribes only when the screen closes, so a screen that is merely deactivated keeps
        /// receiving survey events and reloading.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            if (close == true)
            {
                var eventAggregator = IoC.Get<IEventAggregator>();
                eventAggregator.Unsubscribe(this);
            }
            base.OnDeactivate(close);
        }
        
        /// <summary>
        /// Export to file 
        /// </summary>
        public void ExportToFile()
        {
            // Prevents a second export from starting while the export thread is still running.
            if (exporting == true)
            {
                //Should not come here
                return;
            }

            // Export is refused when the displayed list is empty, even though the data to export
            // comes from surveyCondition rather than Result.
            if (Result.Count == 0)
            {
                DialogHelper.ShowErrorMessage(BriviRen.Language.LanguageManager.GetResource("MSG_EXP_SURVEY_NO_RESULT"));
                return;
            }

            try
            {
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);

                App._fpreset();
                // Only an explicit false returns here; the busy state is set afterwards, so
                // cancelling leaves the indicator untouched.
                if (result == false) return;

                //After showing FileDialog, showing wait object
                IsBusy = Visibility.Visible;
                // Both are set before the thread starts and cleared by GetDataToExport when the
                // export ends.
                exporting = true;

                //Creating new thread to process export. It's because of solving problem: the view always pops up behind others. Although topmost attribute For View is turned on.
                Thread pThread = new Thread(() => {
                    GetDataToExport(save_dlg);
                });
                pThread.Start();

            }
            catch (Exception ex)
            {
                exporting = false;
                IsBusy = Visibility.Collapsed;
                LogUtil.WriteLog(string.Format("An Exception in CustomerCallingViewModel::ExportToFile {0}\n{1}", ex.Message, ex.StackTrace), LogCategory.General, TraceEventType.Error);
            }
        }

	    /// <summary>
	    /// Get Data to export
	    /// </summary>
	    /// <param name="save_dlg"></param>
	    public void GetDataToExport(SaveFileDialog save_dlg)
        {
            // Resolves the service again by terminal type, asks it for the export sheets matching
            // the current surveyCondition, and writes each sheet to a new worksheet before saving
            // the workbook to the chosen path.
            try
            {
	            Workbook wWorkbook = new Workbook();

                List<customerCallingExportSheetVO> lstCustomerCallingExportSheetVO = new List<customerCallingExportSheetVO>();

                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    ISurveyLocalService surveyLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
                    if (surveyLocalService != null)
                    {
                        lstCustomerCallingExportSheetVO =
                            surveyLocalService.GetListSurveyResultExport(surveyCondition);
                    }
                }
                else
                {
                    ISurveyService surveyService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
                    if (surveyService != null)
                    {
                        lstCustomerCallingExportSheetVO = surveyService.GetListSurveyResultExport(surveyCondition);
                    }
                }

                if (lstCustomerCallingExportSheetVO != null)
                {
	                if (lstCustomerCallingExportSheetVO.Count > 0)
	                {
						for (int i = 0; i < lstCustomerCallingExportSheetVO.Count; i++)
						{
							Worksheet wSheet = wWorkbook.Worksheets.Add();
							SurveyUtils.ExportDataToSheet(lstCustomerCallingExportSheetVO[i], wSheet);
						}
						// With more than one sheet, a sheet named Sheet1 is removed if present,
						// and column index 7 (zero-based, column H, the process column) is deleted
						// from every remaining sheet, moving the later columns one place left.
						if (wWorkbook.Worksheets != null && wWorkbook.Worksheets.Count > 1)
						{
							if (wWorkbook.Worksheets.Contains("Sheet1"))
							{
								var ws = wWorkbook.Worksheets["Sheet1"];
								wWorkbook.Worksheets.Remove(ws);
							}

							foreach (var ws in wWorkbook.Worksheets)
							{
								ws.Columns[7].Delete();
							}
						}
						wWorkbook.SaveDocument(save_dlg.FileName);
						DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
	                }
	                else
	                {
						// A list that comes back empty shows a no-response message; a null list
						// saves nothing and shows nothing.
						DialogHelper.ShowErrorMessage(BriviRen.Language.LanguageManager.GetResource("MSG_EXP_SURVEY_NO_RESPONSE"));
	                }
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                exporting = false;
                // The type is compared exactly, so only IOException itself, not a derived type,
                // gets its own message; every other failure gets the general export message.
                if (ex.GetType() == typeof(IOException))
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_003"));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
                }
                ExceptionPolicy.HandleException(ex, "General");
            }
            // Runs after success and after a handled failure alike, so busy and exporting are
            // reset and another export can start.
            IsBusy = Visibility.Collapsed;
            exporting = false;
        }
    }
}
