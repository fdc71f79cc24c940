/*
 * Drives a form for creating or editing one survey question with its list of responses. The
 * constructors load the question types first, because building a new question or response parses
 * the selected type's code, then either create a blank question with three responses or copy an
 * existing one. Add and Remove keep the add button on the last response only. SaveQuestion runs
 * Validate, sends the question to the survey service and publishes a QuestionEvent. IsLoaded keeps
 * the IDataErrorInfo check quiet until the view is shown and while SaveNew resets the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer.MasterData;
using BriviRen.Transformer.Survey;
using BriviRen.Services.MasterDataServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Common;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.Services.SurveyServices;

namespace MivoLix.Views.Survey
{
    public class AddQuestionViewModel : MDITabViewBase, IDataErrorInfo
    {
        #region Varibales
        private ISSMMasterDataService _MasterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
        private ISurveyService _SurveyService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
        /// <summary>
        /// Filled by LoadQuestionType, which appends to the list on each call.
        /// </summary>
        private List<MasterItemDTO> _QuestionTypes = new List<MasterItemDTO>();
        private BindableCollection<ResponseDTO> _Responses;
        private QuestionDTO _Question;
        private MasterItemDTO _QuestionType;
        #endregion

        #region Properties
        public bool IsLoaded { get; set; }
        public bool IsEdit { get; set; } = false;
        public bool IsError { get; set; } = false;
        /// <summary>
        /// Reads and writes the question's Description directly, so the value is stored in the
        /// question that gets saved.
        /// </summary>
        public string QuestionTxt
        {
            get { return Question.Description; }
            set
            {
                Question.Description = value;
                NotifyOfPropertyChange(() => QuestionTxt);
            }
        }
        public BindableCollection<ResponseDTO> Responses
        {
            get { return _Responses; }
            set
            {
                _Responses = value;
                NotifyOfPropertyChange(() => Responses);
            }
        }
        public QuestionDTO Question
        {
            get { return _Question; }
            set { _Question = value; }
        }
        public List<MasterItemDTO> QuestionTypes => _QuestionTypes;
        public MasterItemDTO QuestionType
        {
            get { return _QuestionType; }
            set
            {
                _QuestionType = value;

                NotifyOfPropertyChange(() => QuestionType);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Must run before CreateNew or the edit lookup, because both depend on QuestionType, which
        /// LoadQuestionType sets to the first loaded type.
        /// </summary>
        private void InitControls()
        {
            DisplayName = LanguageResource.GetLanguage("SurveyQuestion/AddQuestion/Title");
            LoadQuestionType();
        }
        public AddQuestionViewModel()
        {
            InitControls();
            CreateNew();
        }
        public AddQuestionViewModel(QuestionDTO pQuestionDTO)
        {
            InitControls();

            IsEdit = true;
            Question = pQuestionDTO;
            Responses = new BindableCollection<ResponseDTO>();
            foreach (var item in Question.ResponseDTOs)
            {
                Responses.Add(item);
            }
            // Only the last response carries the add button, as Add and Remove also keep it.
            Responses[Responses.Count-1].AddButton = true;

            // The stored numeric type is matched against the type codes as text, so 3 selects the
            // item with Code "3". FirstOrDefault gives null when no code matches.
            QuestionType = QuestionTypes.Where(p=>p.Code.Equals(pQuestionDTO.QuestionType.ToString())).FirstOrDefault();
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            IsLoaded = true;
        }
        #region IDataErrorInfo
        public string Error => string.Empty;
        /// <summary>
        /// Validation only runs once IsLoaded is true, so a newly opened or reset form shows no
        /// required-field error until the view has loaded. A blank description also sets IsError,
        /// which Validate reads.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (IsLoaded)
                {
                    if ((columnName == nameof(QuestionTxt)) && string.IsNullOrWhiteSpace(Question.Description))
                    {
                        IsError = true;
                        return LanguageResource.GetLanguage("ImportInvalidRequire");
                    }
                }
                return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// The response type comes from parsing the selected type's code as an integer, so the code
        /// must be numeric text, such as "2" giving 2.
        /// </summary>
        private ResponseDTO CreateResponse()
        {
            return new ResponseDTO
            {
                Description = string.Empty,
                InputFlag = false,
                AddButton = true,
                ResponseType = int.Parse(QuestionType.Code)
            };
        }
        private void CreateNew()
        {
            // Resets the form to a blank question of the currently selected type with three empty
            // responses, each showing the add button.
            Question = new QuestionDTO();
            Question.QuestionType = int.Parse(QuestionType.Code);
            NotifyOfPropertyChange(() => QuestionTxt);
            Responses = new BindableCollection<ResponseDTO>();
            Responses.Add(CreateResponse());
            Responses.Add(CreateResponse());
            Responses.Add(CreateResponse());
        }
        private bool Validate()
        {
            // IsError is cleared first, and the QuestionTxt notification then lets the bound view
            // run the indexer again, which sets IsError back to true if the description is still
            // blank.
            IsError = false;
            NotifyOfPropertyChange(() => QuestionTxt);
            BindableCollection<ResponseDTO> list = new BindableCollection<ResponseDTO>();
            // Each response is checked and moved into a new list. A response fails when its
            // description is blank and InputFlag is false.
            while (Responses.Count > 0)
            {
                var item = Responses[0];
                item.IsError = false;
                if (string.IsNullOrWhiteSpace(item.Description) && !item.InputFlag)
                {
                    item.IsError = true;
                    IsError = true;
                }
                Responses.Remove(item);
                list.Add(item);
            }
            // Assigning the rebuilt list through the setter raises a change for Responses, so the
            // view binds to it again and re-reads every item, including the IsError flags just
            // set.
            Responses = list;
            return !IsError;
        }
        private bool SaveQuestion()
        {
            bool isSuccess = Validate();
            if (isSuccess)
            {
                try
                {
                    // IsEdit decides between updating and adding, and the responses are copied
                    // into the question first so both calls send them.
                    Question.ResponseDTOs = Responses.ToList();
                    if (IsEdit)
                    {
                        _SurveyService.UpdateQuestion(Question);
                    }
                    else
                    {
                        _SurveyService.AddQuestion(Question);
                    }
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));

                    // Every successful save publishes a QuestionEvent with isUpdate set, so
                    // subscribers to the event aggregator can react to the change.
                    IEventAggregator events = IoC.Get<IEventAggregator>();

                    QuestionEvent log = new QuestionEvent();
                    log.isUpdate = true;

                    events.Publish(log);
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    // A failed save shows the failure message, hands the exception to the
                    // "General" policy and returns false, so Save and SaveNew keep the form open.
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                    ExceptionPolicy.HandleException(ex, "General");
                    isSuccess = false;
                }
            }
            return isSuccess;
        }
        #endregion


        #region Events
        public void OpenQuestionList()
        {
            ((MainWindowModel)this.MainView).DisplayMDIView<QuestionListViewModel>("SurveyQuestion/QuestionList/Title");
        }
        public void LoadQuestionType()
        {
            MasterItemDTO[] masterDatas = _MasterDataService.GetTypeByTypeClass(TypeClass.RESPONSE_TYPE);
            QuestionTypes.AddRange(masterDatas);
            QuestionType = QuestionTypes.FirstOrDefault();
        }
        /// <summary>
        /// Copies the newly selected type into the question and into every response, so all of them
        /// share one type.
        /// </summary>
        public void QuestionTypeChanged()
        {
            Question.QuestionType = int.Parse(QuestionType.Code);
            foreach (var item in Responses)
            {
                item.ResponseType = Question.QuestionType;
            }
        }
        public void Add()
        {
            // The current last response loses its add button. Removing it and adding it back
            // raises collection changes so its row is drawn again, and the appended response gets
            // the button.
            var ob = Responses.Last();
            ob.AddButton = false;
            Responses.Remove(ob);
            Responses.Add(ob);
            Responses.Add(CreateResponse());
            NotifyOfPropertyChange(() => Responses);
        }
        public void Remove(ResponseDTO item)
        {
            Responses.Remove(item);
            if (Responses.Count == 0)
            {
                // This placeholder takes the question's current response type.
                var ob = new ResponseDTO();
                ob.ResponseType = Question.QuestionType;
                ob.InputFlag = false;
                ob.AddButton = true;
                Responses.Add(ob);
            }
            else if (item.AddButton)
            {
                var ob = Responses.Last();
                Responses.Remove(ob);
                ob.AddButton = true;
                Responses.Add(ob);
            }
            NotifyOfPropertyChange(() => Responses);
        }
        public void Save()
        {
            if (SaveQuestion())
            {
                while (!this.IsCloseable)
                {
                }
                Close();
            }
        }
        /// <summary>
        /// After a successful save the form is cleared for another question while the tab stays
        /// open. IsLoaded is turned off during CreateNew so the blank question does not show an
        /// error at once.
        /// </summary>
        public void SaveNew()
        {
            if (SaveQuestion())
            {
                IsLoaded = false;
                CreateNew();
                IsLoaded = true;
            }
        }
        public void Close()
        {
            this.TryClose(false);
        }
        #endregion
    }
}
