/*
 * Lists survey questions page by page and lets the user filter, add, edit and delete them. The
 * data comes from the local database on Counter clients and from the survey service otherwise. A
 * shared questionSCO holds the current filter. _isFirstStart decides whether a load replaces that
 * filter with the default condition, and _recalculatePage decides whether the page count is
 * fetched again before the page is read. The question type list, loaded once in the constructor,
 * supplies the filter choices and, for server results, each type's display name. A QuestionEvent
 * marks the list stale, and the next activation reloads it.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Security;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SurveyServices;
using BriviRen.Transformer.MasterData;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfSurveyService;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Description: Providing standardized functionality like "Add", "Edit" , "Delete", "Clear"
    ///  of Survey questions. 
    /// </summary>
    public class QuestionListViewModel : BaseListModel<QuestionDTO>, IHandle<QuestionEvent>
    {
        #region declaration
        private ISSMMasterDataService _MasterDataService;
        ISurveyService surveySerivce;
        ISurveyLocalService surveyLocalService;
        /// <summary>
        /// True until the first load and set again by ReloadingData; while true, the next load
        /// overwrites questionCondition with the default condition, dropping any filter.
        /// </summary>
        private bool _isFirstStart;
        /// <summary>
        /// While true, the next load asks for a fresh count before reading the page; SearchQuestion
        /// and ReloadingData set it.
        /// </summary>
        private bool _recalculatePage;
        /// <summary>
        /// Shared filter reused by every load; between page loads only currentPage changes.
        /// </summary>
        private questionSCO questionCondition;
        bool isAuthorizeEnterSurvey;
        List<MasterItemDTO> _QuestionTypes;
        #endregion
        #region properties
        private bool _CanViewList;

        public bool CanViewList
        {
            get { return _CanViewList; }
            set { _CanViewList = value; NotifyOfPropertyChange(() => CanViewList); }
        }

        private string _Question;

        public string Question
        {
            get { return _Question; }
            set { _Question = value; NotifyOfPropertyChange(() => Question); }
        }
        public List<MasterItemDTO> QuestionTypes
        {
            get { return _QuestionTypes; }

        }
        private MasterItemDTO _QuestionType;

        public MasterItemDTO QuestionType
        {
            get { return _QuestionType; }
            set { _QuestionType = value; NotifyOfPropertyChange(() => QuestionType); }
        }
        private BindableCollection<QuestionDTO> _SelectedItems;
        public BindableCollection<QuestionDTO> SelectedItems
        {
            get { return _SelectedItems; }
            set { _SelectedItems = value; NotifyOfPropertyChange(() => SelectedItems); }
        }
        private bool _CanAccessResponse;
        public bool CanAccessResponse
        {
            get { return _CanAccessResponse; }
            set { _CanAccessResponse = value; NotifyOfPropertyChange(() => CanAccessResponse); }
        }
        private bool _CanDelete;
        public bool CanDelete
        {
            get { return _CanDelete; }
            set { _CanDelete = value; NotifyOfPropertyChange(() => CanDelete); }
        }
        #endregion

        /// <summary>
        /// Functions
        /// </summary>
        #region function

        public bool IsReloadData
        {
            get;
            set;
        }

        #endregion
        public QuestionListViewModel()
            : base(true)
        {
            _MasterDataService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            surveySerivce = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
            surveyLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
            DisplayName = Common.LanguageResource.GetLanguage("SurveyQuestion/QuestionList/Title");
            _isFirstStart = true;
            _recalculatePage = true;
            _QuestionTypes = new List<MasterItemDTO>();
            _SelectedItems = new BindableCollection<QuestionDTO>();
            LoadQuestionType();
            var eventAggregator = IoC.Get<IEventAggregator>();
            CALDAVIOSecurityService caldavioSercurity = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

            // Response-entry rights only toggle CanAccessResponse. Delete rights are written to
            // the field directly, so no change notification is raised for CanDelete here.
            isAuthorizeEnterSurvey = caldavioSercurity.Authorize(ListOperationName_New.E_Survey_Resp);
            if (isAuthorizeEnterSurvey)
            {
                CanAccessResponse = true;
            }
            else
            {
                CanAccessResponse = false;
            }
            _CanDelete = caldavioSercurity.Authorize(ListOperationName_New.D_Survey);
            // Subscribing is what routes QuestionEvent messages to Handle.
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Loadings the data.
        /// </summary>
        protected override void LoadingData()
        {

            // Result is cleared before either source is read, so each load shows only the current
            // page.
            Result.Clear();
            IsBusy = Visibility.Visible;
            try
            {
                // Counter clients read the local database; all other client types call the survey
                // service.
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType.CompareTo(BriviRen.Framework.ClientType.Counter) == 0)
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
                FinishingSearch();
            }
            catch (Exception ex)
            {
                // On failure the list stays empty from the earlier Clear, the message is shown,
                // and the exception goes to the General policy.
                DialogHelper.ShowErrorMessage(ex.Message);
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "General");
            }
        }
        /// <summary>
        /// Handles the specified question event.
        /// </summary>
        /// <param name="pQuestionEvent">The question event.</param>
        public void Handle(QuestionEvent pQuestionEvent)
        {
            // Only records the flag, and the reload waits for OnActivate.
            IsReloadData = pQuestionEvent.isUpdate;
        }
        protected override void OnActivate()
        {
            base.OnActivate();

            if (IsReloadData)
            {
                ReloadingData();
                // The flag is cleared after reloading, so one event causes one reload.
                IsReloadData = false;
            }
        }
        /// <summary>
        /// Reloadings the data.
        /// </summary>
        protected void ReloadingData()
        {
            // Resetting the page counter to 0 and both flags makes the next load rebuild the
            // default condition with a fresh page count, so filters set by SearchQuestion are
            // dropped.
            _CurrentPage = 0;
            _isFirstStart = true;
            _recalculatePage = true;
            LoadingData();
        }
        public void LoadQuestionType()
        {
            MasterItemDTO[] lstType = _MasterDataService.GetTypeByTypeClass(TypeClass.RESPONSE_TYPE);
            // A blank entry with an empty Code is put first and selected, meaning no type filter,
            // because SearchQuestion skips the type filter when Code is empty.
            MasterItemDTO d1 = new MasterItemDTO();
            d1.Code = "";
            QuestionTypes.Add(d1);
            QuestionTypes.AddRange(lstType);
            QuestionType = QuestionTypes.FirstOrDefault();
        }
        public void Clear()
        {
            // Resets only the filter fields; the list is not searched again until SearchQuestion
            // runs.
            Question = null;
            QuestionType = QuestionTypes.FirstOrDefault();
        }
        public void SearchQuestion()
        {
            // A new condition replaces the previous one, so cleared filters are not carried over;
            // currentPage is filled in later by the load methods.
            questionCondition = new questionSCO();
            questionCondition.deleteFlag = false;
            questionCondition.deleteFlagSpecified = true;
            questionCondition.maxResult = BriviRen.Common.Constant.MAX_ITEM_PER_PAGE;

            if (QuestionType != null && !String.IsNullOrEmpty(QuestionType.Code))
            {
                searchNumberVO searchQuestionType = new searchNumberVO();
                Double qType = 0;
                // A Code that does not parse leaves qType at 0; for example, Code "2" gives a
                // filter whose in list holds 2.0.
                Double.TryParse(QuestionType.Code, out qType);
                searchQuestionType.@in = new Double?[] { qType };
                questionCondition.responseType = searchQuestionType;
            }

            if (!String.IsNullOrEmpty(Question))
            {
                searchTextVO searchQuestion = new searchTextVO();
                // Free text is sent as a like match against the question description.
                searchQuestion.like = Question;
                questionCondition.desciption = searchQuestion;
            }
            // The filter changed, so the page count must be fetched again. If this runs before the
            // first load, _isFirstStart is still true and that load replaces this condition with
            // the default one.
            _recalculatePage = true;
            Search(true);
        }

        private void InitializeQuestionCondition()
        {
            questionCondition = new questionSCO();
            questionCondition.currentPage = 1;
            questionCondition.maxResult = BriviRen.Common.Constant.MAX_ITEM_PER_PAGE;
            questionCondition.deleteFlagSpecified = true;
            questionCondition.deleteFlag = false;
        }

        /// <summary>
        /// Loading Local Database
        /// </summary>
        private void LoadingLocalData()
        {
            if (_isFirstStart)
            {
                InitializeQuestionCondition();
                _isFirstStart = false;
            }

            if (_recalculatePage)
            {
                // Counting runs only after a filter change or reset; moving between pages reuses
                // the earlier page count.
                Int64 count = surveyLocalService.CountQuestion(questionCondition);
                CalculateNumOfPage(count);
                _recalculatePage = false;
            }

            // The page read is taken from CurrentPage, written into the condition just before the
            // query.
            questionCondition.currentPage = CurrentPage;

            List<QuestionDTO> data = surveyLocalService.SearchQuestion(questionCondition);
            // Local rows are added as returned, without the QuestionTypeDisplay lookup done for
            // server rows.
            if (data != null && data.Count > 0)
            {
                Result.AddRange(data);
            }
        }

        /// <summary>
        /// Loading Online Server
        /// </summary>
        private void LoadingServerData()
        {
            if (_isFirstStart)
            {
                InitializeQuestionCondition();
                _isFirstStart = false;
            }

            if (_recalculatePage)
            {
                Int64 count = surveySerivce.CountQuestion(questionCondition);
                CalculateNumOfPage(count);
                _recalculatePage = false;
            }

            questionCondition.currentPage = CurrentPage;

            var data = surveySerivce.SearchQuestion(questionCondition);
            if (data != null && data.Length > 0)
            {
                do
                {
                    //do nothing waiting for load finish
                } while (QuestionTypes == null);
                foreach (var item in data)
                {
                    // The numeric QuestionType is turned to text and matched against each type
                    // Code. For example, type 3 matches Code "3" and takes its Name, while a type
                    // with no match leaves the display null.
                    item.QuestionTypeDisplay =  QuestionTypes.Where(p => p.Code.Equals(item.QuestionType.ToString()))
                                                                    .Select(p => p.Name).FirstOrDefault();
                }

                Result.AddRange(data);
            }

        }
        /// <summary>
        /// Adds the question.
        /// </summary>
        public void OpenAddQuestion()
        {
            // The new AddQuestionViewModel is opened as an item activated in the main window.
            MainWindowModel mainView = (MainWindowModel)base.MainView;
            AddQuestionViewModel survey = new AddQuestionViewModel();
            mainView.ActivateItem(survey);
        }
        /// <summary>
        /// Edits the question.
        /// </summary>
        public void OpenEditQuestion()
        {
            // Editing works on the single SelectedItem, while deleting works on SelectedItems.
            if (SelectedItem == null)
            {
                DialogHelper.ShowErrorMessage("Please select a question.");
                return;
            }
            MainWindowModel mainView = (MainWindowModel)base.MainView;
            AddQuestionViewModel survey = new AddQuestionViewModel(SelectedItem);
            mainView.ActivateItem(survey);
        }
        /// <summary>
        /// Handles the SelectionChanged event of the GridControl.
        /// </summary>
        public void OnSelectedQuestion()
        {
        }
        /// <summary>
        /// Deletes the question.
        /// </summary>
        public void DeleteQuestion()
        {
            if (SelectedItems == null || SelectedItems.Count == 0)
            {
                DialogHelper.ShowErrorMessage("Please select a question.");
                return;
            }
            try
            {
                // Nothing is deleted unless the user confirms with OK.
                MessageBoxResult result = DialogHelper.ShowConfirmMessage(Common.LanguageResource.GetLanguage("ConfirmDeleteAll"), MessageBoxButton.OKCancel);
                if (MessageBoxResult.OK == result)
                {
                    foreach (var selected in SelectedItems)
                    {
                        // The client type is checked for each item, so every question goes to the
                        // same local or server store used for loading.
                        if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType.CompareTo(BriviRen.Framework.ClientType.Counter) == 0)
                        {
                            surveyLocalService.DeleteQuestion((long)selected.QuestionId);
                        }
                        else
                        {
                            surveySerivce.DeleteQuestion((long)selected.QuestionId);
                        }
                    }
                    DialogHelper.ShowInformationMessage(Common.LanguageResource.GetLanguage("DeleteAllComplete"));
                    // After all deletions succeed, the list is reloaded from the default
                    // condition.
                    ReloadingData();
                }
            }
            catch (Exception ex)
            {
                // If a delete throws, the loop stops there; questions deleted before it stay
                // deleted and the list is not reloaded.
                DialogHelper.ShowInformationMessage(Common.LanguageResource.GetLanguage("MSG_DAT_011"));
                ExceptionPolicy.HandleException(ex, "General");
            }
        }
    }
}
