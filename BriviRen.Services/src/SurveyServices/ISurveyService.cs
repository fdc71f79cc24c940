/*
 * Declares the contract for survey work as an abstract class over ISSMBussinessService:
 * customer-calling lists with count, search and export; survey search, save, fetch and delete;
 * survey-result export and detail lookup; and question maintenance. Every member is abstract, so a
 * concrete subclass supplies all of the behavior.
 */
using BriviRen.Security;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfSurveyService;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace BriviRen.Services.SurveyServices
{
    public abstract class ISurveyService : ISSMBussinessService
    {
        /// <summary>
        /// Each Count method takes the same search-object type as its matching Search method
        /// (customerCallingSCO, surveySCO or questionSCO), so one criteria object can be passed to
        /// both.
        /// </summary>
        public abstract long CountCustomerCalling(customerCallingSCO pSearchSCO);
        public abstract List<customerCallingVO> SearchCustomerCalling(customerCallingSCO pSearchSCO);
        public abstract List<customerCallingExportSheetVO> GetListCustomerExport(customerCallingSCO pSearchSCO);
        public abstract SurveyDTO[] SearchSurvey(surveySCO sco);
        public abstract long CountSurvey(surveySCO sco);
        public abstract void SaveSurvey(surveyResultVO savedObj);
        public abstract SurveyDTO GetSurvey(long surveyId);
        public abstract SurveyDTO GetCallingSurvey(string surveyName, string customerCode);
       
        public abstract void DeleteSurvey(long surveyId);       
        /// <summary>
        /// Unlike DeleteSurvey, this delete returns a bool and takes an int process type whose
        /// meaning is left to the implementation.
        /// </summary>
        public abstract bool DeleteCustomerCalling(string pSurveynumber, string pCustomerCode, int pProcessType);

        public abstract List<customerCallingExportSheetVO> GetListSurveyResultExport(surveySCO pSearchSCO);
        public abstract surveyResultDetailVO[] GetSurveyResultDetailList(string surveyNumber, string customerCode);

        public abstract void AddQuestion(QuestionDTO pQuestionDTO);
        public abstract void UpdateQuestion(QuestionDTO pQuestionDTO);
        
        public abstract void DeleteQuestion(long pQuestionId);

        public abstract long CountQuestion(questionSCO sco);
        public abstract QuestionDTO[] SearchQuestion(questionSCO sco);
        public abstract void AddSurvey(SurveyDTO survey);
        public abstract void UpdateSurvey(SurveyDTO survey);
    }
}
