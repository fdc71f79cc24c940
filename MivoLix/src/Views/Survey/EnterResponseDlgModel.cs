/*
 * Backs the response-entry dialog: it holds the survey being answered, the response date and the
 * panel of Question controls. Save turns the answers in that panel into a survey result. It
 * requires at least one answered question, copies each control's responses onto the QuestionDTO
 * with the same QuestionId, and converts the survey to a surveyResultVO stamped with ResponseDate.
 * On Counter clients it first stores the result locally to get a result code. The result is then
 * queued for upload, the dialog closes and a SurveyEvent is published; questionPanel must already
 * have been set by the view.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.LocalService;
using BriviRen.Services.SurveyServices;
using BriviRen.Services.SyncUploadServices;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Survey;
using BriviRen.WSProxy.WcfSurveyService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Description: Providing the "Save" functionality for entering responses
    ///  of Survey. 
    /// </summary>
    public class EnterResponseDlgModel : MDITabViewBase<ISurveyService>
    {
        private DateTime _responseDate;
        private string _surveyName;
        private Visibility visPurchasingHistory;
        public bool ViewLoaded { get; set; }
        public SurveyDTO surveyDTO { get; set; }
        /// <summary>
        /// Passed unchanged to every Question control the view builds; this class only exposes it.
        /// </summary>
        public Dictionary<long, surveyResultDetailVO> surveyResults { get; set; }
        public StackPanel questionPanel { get; set; }

        public String SurveyName
        {
            get { return _surveyName; }
            set
            {
                _surveyName = value;
                NotifyOfPropertyChange(() => SurveyName);
            }
        }
        /// <summary>
        /// Gets or sets the vis purchasing history.
        /// </summary>
        /// <value>The vis purchasing history.</value>
        public Visibility VisPurchasingHistory
        {
            get { return visPurchasingHistory; }
            set
            {
                visPurchasingHistory = value;
                NotifyOfPropertyChange(() => VisPurchasingHistory);
            }
        }
        public DateTime ResponseDate
        {
            get { return _responseDate; }
            set
            {
                _responseDate = value;
                NotifyOfPropertyChange(() => ResponseDate);
            }
        }

        public EnterResponseDlgModel(SurveyDTO dto)
        {
            // Defaults to the moment the model is created; the user can change it before saving.
            _responseDate = DateTime.Now;
            DisplayName = Common.LanguageResource.GetLanguage("EnterResponse");
            surveyDTO = dto;
            SurveyName = dto.description;
        }
        public void Save()
        {
            try
            {
                UIElementCollection questionCollection = questionPanel.Children;

                if (validate(questionCollection))
                {
                    // Transform QuestionDTOs to SurveyDTO.
                    foreach (Control element in questionCollection)
                    {
                        if (element is Question)
                        {
                            Question question = element as Question;
                            List<ResponseDTO> responses = question.GetQuestionResponse();
                            // A control with no matching QuestionDTO is skipped, so its answers
                            // are not saved.
                            QuestionDTO qDTO = surveyDTO.questionVOs.FirstOrDefault(t => t.QuestionId == question.QuestionId);
                            if (qDTO != null)
                                qDTO.ResponseDTOs = responses;
                        }
                    }

                    // Transform SurveyDTO to surveyResultVO

                    surveyResultVO surveyResult = SurveyTranformer.TransformToSurveyResultVO(ObjectTransformManager<GenericTransformManager>.Instance, surveyDTO);
                    surveyResult.createdDate = ResponseDate;
                    // The Specified flags are set so the optional created and update dates are
                    // carried with the result; both take ResponseDate, not the time of saving.
                    surveyResult.createdDateSpecified = true;
                    surveyResult.updateDate = ResponseDate;
                    surveyResult.updateDateSpecified = true;
                    // Only Counter clients save locally first, and the code returned by the local
                    // store becomes surveyResultCode; other clients queue the result without a
                    // code.
                    if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType.CompareTo(BriviRen.Framework.ClientType.Counter) == 0)
                    {
                        surveyResult.storeCode = BriviRen.Framework.Config.GetInstance.Store.ID;
                        var surveyResultCode = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>().SaveSurvey(surveyResult);
                        surveyResult.surveyResultCode = surveyResultCode;
                    }
                    // Every client type queues the result for upload, including Counter clients
                    // that have just saved it locally.
                    BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>().AddSurveyResult(surveyResult);
                    DialogHelper.ShowInformationMessage(Common.LanguageResource.GetLanguage("MSG_DAT_002"));
                    TryClose();
                    // Listeners receive a SurveyEvent with isUpdate true after the dialog has been
                    // closed.
                    var eventAggregator = IoC.Get<IEventAggregator>();
                    var surveyEvent = new SurveyEvent();
                    surveyEvent.isUpdate = true;
                    eventAggregator.Publish(surveyEvent);

                }
                else
                {

                    DialogHelper.ShowErrorMessage(Common.LanguageResource.GetLanguage("ErrResponse"));
                }

            }
            catch (Exception ex)
            {
                // Any failure, from reading answers to queuing the upload, only shows its message;
                // steps finished before the exception are not undone.
                DialogHelper.ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Passes as soon as any one Question control returns at least one response, so a single
        /// answered question is enough. An empty panel, or one holding only unanswered questions,
        /// fails. Each child is cast to Control, so the panel is expected to hold only controls.
        /// </summary>
        bool validate(UIElementCollection lstQuestion)
        {
            foreach (Control element in lstQuestion)
            {
                if (element is Question)
                {
                    if ((element as Question).GetQuestionResponse().Count > 0)
                        return true;
                }
            }
            return false;
        }
    }
}
