using System.Collections.Generic;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;

namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Provides the community of services for the survey
    /// </summary>
    public interface ISurveyLocalService
    {
        /// <summary>
        /// Get the countCustomerCalling
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="customerCallingSCO"/></param>
        /// <returns> Count of the countCustomerCalling <see cref="customerCallingVO"/> </returns>
        long CountCustomerCalling(customerCallingSCO pSearchSCO);

        /// <summary>
        /// Get the SearchCustomerCalling
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="customerCallingSCO"/></param>
        /// <returns> List of the SearchCustomerCalling<see cref="customerCallingVO"/></returns>
        List<customerCallingVO> SearchCustomerCalling(customerCallingSCO pSearchSCO);

        /// <summary>
        /// Get the ListCustomerExport
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="customerCallingSCO"/></param>
        /// <returns> List of the ListCustomerExport<see cref="customerCallingExportSheetVO"/></returns>
        List<customerCallingExportSheetVO> GetListCustomerExport(customerCallingSCO pSearchSCO);

        /// <summary>
        /// Delete Customer Calling
        /// </summary>
        /// <param name="pSurveynumber"> Survey number </param>
        /// <param name="pCustomerCode"> Customer code </param>
        /// <param name="pProcessType"> Process type </param>
        /// <returns> True or False <see cref="bool"/></returns>
        bool DeleteCustomerCalling(string pSurveynumber, string pCustomerCode, int pProcessType);
        
        /// <summary>
        /// Save survey result
        /// </summary>
        /// <param name="dto"> survey result object</param>
        /// <returns>survey result number</returns>
        string SaveSurvey(surveyResultVO dto);

        /// <summary>
        /// Search Survey basic on condition  
        /// </summary>
        /// <param name="surveyCondition"> Survey search condition </param>
        /// <returns> List Survey  <see cref="SurveyDTO"/> </returns>
        List<SurveyDTO> SearchSurvey(surveySCO surveyCondition);
        /// <summary>
        /// Count number of Survey basic on condition  
        /// </summary>
        /// <param name="surveyCondition"> Survey search condition </param>
        /// <returns> Integer</returns>
        long CountSurvey(surveySCO surveyCondition);

        /// <summary>
        /// Get Survey by Survey Id
        /// </summary>
        /// <param name="surveyId"> Survey Identity</param>
        /// <returns> Survey<see cref="SurveyDTO"/></returns>
        SurveyDTO GetSurveyById(long surveyId);

        /// <summary>
        /// Get Survey by Survey Number
        /// </summary>
        /// <param name="surveyNumber"> Survey Number</param>
        /// <returns> Survey<see cref="SurveyDTO"/></returns>
        SurveyDTO GetSurveyByNumber(string surveyNumber);

        /// <summary>
        /// Get Survey information for the customer
        /// </summary>
        /// <param name="pSurveyNumber"> Survey Number</param>
        /// <param name="pCustomerCode"> Customer code</param>
        /// <param name="pCounterStart"> Counter start</param>
        /// <returns> Survey<see cref="surveyVO"/></returns>
        surveyVO GetSurveyInfomationForCustomer(string pSurveyNumber,string pCustomerCode ,string pCounterStart);
        /// <summary>
        /// Delete Survey
        /// </summary>
        /// <param name="pSurveyNumber"> Survey number</param>
        void DeleteSurvey(string pSurveyNumber);

        /// <summary>
        /// Get the GetListSurveyResultExport
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="surveySCO"/></param>
        /// <returns> List of the GetListSurveyResultExport<see cref="customerCallingExportSheetVO"/></returns>
        List<customerCallingExportSheetVO> GetListSurveyResultExport(surveySCO pSearchSCO);

        /// <summary>
        /// Get the SearchSurveyListResponseResult
        /// </summary>
        /// <param name="pSurveyNumber"> SurveyNumber condition <see cref="string"/></param>
        /// <param name="pCustomerCode"> CustomerCode condition <see cref="string"/></param>
        /// <returns> List of the SurveyResultDetailVO<see cref="surveyResultDetailVO"/></returns>
        surveyResultDetailVO[] GetSurveyListResponseResult(string pSurveyNumber, string pCustomerCode);

        /// <summary>
        /// Count number of Question basic on condition  
        /// </summary>
        /// <param name="questionCondition"> Question search condition </param>
        /// <returns> Integer</returns>
        long CountQuestion(questionSCO questionCondition);
        /// <summary>
        /// Search Question basic on condition  
        /// </summary>
        /// <param name="questionCondition"> Question search condition </param>
        /// <returns> List Question  <see cref="QuestionDTO"/> </returns>
        List<QuestionDTO> SearchQuestion(questionSCO questionCondition);
        /// <summary>
        /// Get Question information by Id  
        /// </summary>
        /// <param name="questionId"> Question Identity </param>
        /// <returns>  Question  <see cref="QuestionDTO"/> </returns>
        QuestionDTO GetQuestionById(long questionId);
        /// <summary>
        /// Get Question information by number  
        /// </summary>
        /// <param name="questionIdNumber"> Question number </param>
        /// <returns>  Question  <see cref="QuestionDTO"/> </returns>
        QuestionDTO GetQuestionIdByNumber(string questionIdNumber);
        /// <summary>
        /// Delete Question by Id  
        /// </summary>
        /// <param name="questionId"> Question Identity </param>
        /// <returns> The number of result success </returns>
        int DeleteQuestion(long questionId);
    }
}
