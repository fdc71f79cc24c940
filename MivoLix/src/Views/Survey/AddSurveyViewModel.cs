/*
 * Builds or edits a survey as a name, a type and an ordered list of question rows. Each row is a
 * QuestionModel that offers the same pool of questions not flagged as deleted and is numbered from
 * 1 in order. Only the last row allows adding a row, and the first row cannot be deleted. The name
 * and type setters write straight into the held SurveyDTO. Save then adds the selected question
 * ids and sends the survey to the update call or the add call, depending on its surveyId.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer.MasterData;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfSurveyService;
using MivoLix.Views.Common;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SurveyServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.UserCtrls.DialogHelper;

namespace MivoLix.Views.Survey
{
    public class AddSurveyViewModel : MDITabViewBase<ISurveyService>
    {
        private SurveyDTO surveyDTO;
        /// <summary>
        /// Loaded once in init and shared as the choice list of every row.
        /// </summary>
        private QuestionDTO[] questions;
        private BindableCollection<QuestionModel> questionsSource;
        private BindableCollection<MasterItemDTO> surveyTypes;
        private MasterItemDTO selectedSurveyType;
        private string surveyName;
        /// <summary>
        /// The number the next added row receives. It stays one above the highest row number.
        /// </summary>
        private int questionCount = 1;

        public BindableCollection<QuestionModel> QuestionsSource
        {
            get { return questionsSource; }
            set
            {
                questionsSource = value;
                NotifyOfPropertyChange(() => QuestionsSource);
            }
        }
        public BindableCollection<MasterItemDTO> SurveyTypes
        {
            get { return surveyTypes; }
            set
            {
                surveyTypes = value;
                NotifyOfPropertyChange(() => SurveyTypes);
            }
        }
        public MasterItemDTO SelectedSurveyType
        {
            get { return selectedSurveyType; }
            set
            {
                selectedSurveyType = value;
                // Setting a type also writes its parsed code into the survey, so the DTO must
                // already exist before this setter runs.
                surveyDTO.surveyType = Convert.ToInt32(value.Code);
                NotifyOfPropertyChange(() => SelectedSurveyType);
            }
        }
        public string SurveyName
        {
            get { return surveyName; }
            set
            {
                surveyName = value;
                surveyDTO.description = value;
                NotifyOfPropertyChange(() => SurveyName);
            }
        }
        public AddSurveyViewModel()
        {
            init();
        }
        public AddSurveyViewModel(bool isEdit)
        {
            questionCount = 1;
            DisplayName = LanguageResource.GetLanguage("EditSurvey");
            init(isEdit);
        }
        /// <summary>
        /// With isEdit the first blank row is not created, because LoadSurveyData builds the rows
        /// from the existing survey.
        /// </summary>
        private void init(bool isEdit = false)
        {
            ISurveyService surveyService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();

            questionSCO questionSCO = new questionSCO();
            questionSCO.deleteFlag = false;
            // The Specified flag marks deleteFlag as set in the request, so the search is limited
            // to questions whose deleteFlag is false.
            questionSCO.deleteFlagSpecified = true;

            questions = surveyService.SearchQuestion(questionSCO);
            surveyDTO = new SurveyDTO();
            if (!isEdit)
            {
                QuestionsSource = new BindableCollection<QuestionModel>();
                QuestionsSource.Add(new QuestionModel
                {
                    DataSource = new BindableCollection<QuestionDTO>(questions),
                    Code = questionCount,
                    AllowAdd = true,
                    AllowDelete = false
                });
                questionCount++;
            }
            loadMasterData();
        }
        private void loadMasterData()
        {
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            // Master data is requested for the terminal's configured channel. SurveyTypes is left
            // unchanged when the result has none.
            inventorySCO sco = new inventorySCO()
            {
                channel = Config.GetInstance.Terminal.Channel
            };

            MasterDTO result = masterDataService.GetMasterData(sco);

            if (result.SurveyTypes != null)
            {
                SurveyTypes = new BindableCollection<MasterItemDTO>(result.SurveyTypes);
            }
        }
        public void AddQuestion()
        {
            // The previous last row loses its add button before the new row is appended. With one
            // row (code 1), questionCount is 2, so the new row gets code 2 and the counter moves
            // to 3.
            QuestionsSource.Last().AllowAdd = false;
            QuestionsSource.Add(new QuestionModel
            {
                DataSource = new BindableCollection<QuestionDTO>(questions),
                Code = questionCount,
                AllowAdd = true,
                AllowDelete = true
            });
            questionCount++;
        }
        public void DeleteQuestion(object obj)
        {
            if (obj != null)
            {
                QuestionsSource.Remove(obj as QuestionModel);
                questionCount--;
                // The remaining rows are renumbered from 1 so the codes stay continuous. Deleting
                // row 2 of 3 gives rows 1 and 2 and moves questionCount from 4 to 3.
                int i = 1;
                foreach (QuestionModel questionModel in QuestionsSource)
                {
                    questionModel.Code = i;
                    i++;
                }
                QuestionsSource.Last().AllowAdd = true;
            }
        }
        public void Publish()
        { }
        public void Save()
        {
            try
            {
                surveyDTO.questionVOs = new List<QuestionDTO>();
                if (QuestionsSource != null && QuestionsSource.Any())
                {
                    // Only each row's question id is sent, and the rows' order gives the question
                    // order.
                    surveyDTO.questionVOs.AddRange(QuestionsSource.Select(x => new QuestionDTO { QuestionId = x.QuestionDto.QuestionId }));
                }
                // A survey with a positive id is updated, and any other survey is added.
                if (surveyDTO.surveyId != null && surveyDTO.surveyId.Value > 0)
                {
                    dataService.UpdateSurvey(surveyDTO);
                }
                else
                {
                    dataService.AddSurvey(surveyDTO);
                }
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                return;
            }
            // The tab closes only after the save succeeded.
            this.TryClose(true);
        }

        public void LoadSurveyData(SurveyDTO surveyDTO)
        {
            if (surveyDTO == null)
                return;

            // The loaded survey is stored before the setters below run, so they write into it and
            // not into the blank one made by init.
            this.surveyDTO = surveyDTO;

            if (surveyDTO.surveyGroup != null)
            {
                // The survey's group value is matched against the type codes as text, and First
                // requires such a type to be present.
                SelectedSurveyType = SurveyTypes.Where(x => x.Code.Equals(surveyDTO.surveyGroup.Value.ToString())).First();
            }
            SurveyName = surveyDTO.description;
            if (surveyDTO.questionVOs != null && surveyDTO.questionVOs.Any())
            {
                QuestionsSource = new BindableCollection<QuestionModel>();

                foreach (QuestionDTO question in surveyDTO.questionVOs)
                {
                    // Rows continue numbering from questionCount, which is 1 after the isEdit
                    // constructor, so loaded rows are numbered 1 to n.
                    QuestionsSource.Add(new QuestionModel
                    {
                        DataSource = new BindableCollection<QuestionDTO>(questions),
                        Code = questionCount,
                        QuestionID = question.QuestionId.Value,
                        AllowAdd = false,
                        AllowDelete = true
                    });
                    questionCount++;
                }
                // Applies the same rules as a new survey: only the last row can add, and the first
                // row cannot be deleted.
                QuestionsSource.Last().AllowAdd = true;
                QuestionsSource.First().AllowDelete = false;
            }
        }
    }
}
