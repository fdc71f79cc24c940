using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SurveyLocalService : ISurveyLocalService
    {
        /// <summary>
        /// Builds the customer's earliest sale, with all of its items, as one saleHistoryVO. Rows
        /// from the sales-and-items join are sorted by sale date, the first row's sale id is taken,
        /// and every row of that sale is folded in. Returns null when the customer has no sale with
        /// at least one item, or when that first id is not positive.
        /// </summary>
        private saleHistoryVO GetFirstBuyingOFCustomer(string pCustomerCode)
        {
            saleHistoryVO sale_vo = null;
            var appEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
            var sale_history = appEntities.sale_history_tbl;
            var sale_history_detail = appEntities.sale_history_item_tbl;

            // An inner join, so each row is one item of a sale, and a sale without items produces
            // no rows and cannot be chosen as the earliest. The query is not run here; each later
            // use of saleHistories sends it to the database again.
            var saleHistories = (from shi in appEntities.sale_history_tbl
                                 join shi_detail in appEntities.sale_history_item_tbl
                                     on shi.sale_history_id equals shi_detail.sale_history_id
                                 where shi.customer_code.Equals(pCustomerCode)
                                 orderby shi.created_date
                                 select new
                                 {
                                     shi.sale_history_id,
                                     shi.created_date,
                                     shi.customer_name,
                                     shi_detail.sale_history_item_id,
                                     shi_detail.description,
                                     shi_detail.sku
                                 });
            // Count() runs the query once, First() runs it again, and the foreach below runs it a
            // third time.
            if (saleHistories != null && saleHistories.Count() > 0)
            {
                // When two sales share the same created_date, the database decides their order, so
                // which of them counts as first is not fixed by this code.
                long historyID = saleHistories.First().sale_history_id;
                if (historyID > 0)
                {
                    sale_vo = new saleHistoryVO();
                    // Rows of other sales are skipped. For example, rows for sales 7, 7, 9 with
                    // sale 7 first give a VO for sale 7 holding its two items, and sale 9 is left
                    // out.
                    foreach (var index in saleHistories)
                    {
                        if (index.sale_history_id == historyID)
                        {
                            // The id is set once, from the first row of the chosen sale. It starts
                            // at zero or below on a new VO, which is what the test relies on.
                            if (sale_vo.saleHistoryId <= 0)
                            {
                                sale_vo.saleHistoryId = index.sale_history_id;
                            }
                            // saleHistoryItemVOs starts as null, so the first matching row
                            // creates the array holding its item. Items of later rows are
                            // appended.
                            if (sale_vo.saleHistoryItemVOs != null)
                                sale_vo.saleHistoryItemVOs = sale_vo.saleHistoryItemVOs.Concat(new saleHistoryItemVO[]
                                                                             {
                                                                                 new saleHistoryItemVO()
                                                                                     {
                                                                                         saleHistoryItemId =
                                                                                             index.
                                                                                             sale_history_item_id,
                                                                                         sku = index.sku,
                                                                                         description =
                                                                                             index.description
                                                                                     }
                                                                             }).ToArray();
                            else
                            {
                                sale_vo.saleHistoryItemVOs = new saleHistoryItemVO[]
                                                                 {
                                                                     new saleHistoryItemVO()
                                                                         {
                                                                             saleHistoryItemId = index.sale_history_item_id,
                                                                             sku = index.sku,
                                                                             description = index.description
                                                                         }
                                                                 };
                            }

                            // The customer name comes from the first row of the chosen sale that
                            // has a non-empty name, and later rows do not overwrite it.
                            if (String.IsNullOrEmpty(sale_vo.customerName))
                            {
                                sale_vo.customerName = index.customer_name;
                            }
                        }
                    }
                }
            }
            return sale_vo;
        }

        /// <summary>
        /// Returns the customer's earliest sale that is not deleted and was made at the given
        /// counter, with only its id, date and customer name and no items. Returns null when no
        /// sale matches. GetSurveyInfomationForCustomer uses it to fill the survey's first-buying
        /// date and customer name.
        /// </summary>
        private saleHistoryVO GetSaleHistoryVO_OldestOfCustomer(string pCustomerCode, string pCounterStart)
        {
            // Sorting by created_date puts the oldest sale first. The projection into
            // saleHistoryVO is done inside the query, so only these three columns are read.
            var lstSaleHistory = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.sale_history_tbl.Where(shi => shi.customer_code.Equals(pCustomerCode) && shi.counter_code.Equals(pCounterStart) && shi.delete_flag == false).OrderBy(shi => shi.created_date).Select(shi => new saleHistoryVO
                                                                                                         {
                                                                                                             saleHistoryId
                                                                                                                 =
                                                                                                                 shi.
                                                                                                                 sale_history_id,
                                                                                                             createdDate
                                                                                                                 =
                                                                                                                 shi.
                                                                                                                 created_date,
                                                                                                             customerName
                                                                                                                 =
                                                                                                                 shi.
                                                                                                                 customer_name
                                                                                                         });
            // Count() and FirstOrDefault() each send the query to the database.
            if (lstSaleHistory != null && lstSaleHistory.Count() > 0)
            {
                return lstSaleHistory.FirstOrDefault(); ;
            }
            return null;
        }

        /// <summary>
        /// Fills the given sale's saleHistoryItemVOs with the sku and description of its stored
        /// items. Item ids are not set. Nothing changes when the VO is null, its id is zero or
        /// less, or it has no items, so an array that was already there is kept.
        /// </summary>
        private void GetSaleHistoryDetail(ref saleHistoryVO saleHistoryVO)
        {
            if (saleHistoryVO != null)
            {
                // The id is copied to a local so the query lambda captures a plain long instead of
                // reading through the VO.
                long saleID = saleHistoryVO.saleHistoryId;
                if (saleHistoryVO.saleHistoryId > 0)
                {
                    var lstSaleHistoryItem =
                        CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.sale_history_item_tbl.Where(
                            shi => shi.sale_history_id == saleID).Select(shi => new saleHistoryItemVO
                                                                                    {
                                                                                        sku = shi.sku,
                                                                                        description = shi.description
                                                                                    });
                    if (lstSaleHistoryItem != null && lstSaleHistoryItem.Count() > 0)
                    {
                        saleHistoryVO.saleHistoryItemVOs = lstSaleHistoryItem.ToArray<saleHistoryItemVO>();
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the ref overload for callingVO.saleHistoryVO and returns the same
        /// callingVO object it was given, changed in place. A null callingVO is returned as null.
        /// </summary>
        private customerCallingVO GetSaleHistoryDetail(customerCallingVO callingVO)
        {
            if (callingVO != null && callingVO.saleHistoryVO != null)
            {
                long saleID = callingVO.saleHistoryVO.saleHistoryId;
                if (callingVO.saleHistoryVO.saleHistoryId > 0)
                {
                    var lstSaleHistoryItem =
                        CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.sale_history_item_tbl.Where(
                            shi => shi.sale_history_id == saleID).Select(shi => new saleHistoryItemVO
                                                                                    {
                                                                                        sku = shi.sku,
                                                                                        description = shi.description
                                                                                    });
                    if (lstSaleHistoryItem != null && lstSaleHistoryItem.Count() > 0)
                    {
                        callingVO.saleHistoryVO.saleHistoryItemVOs = lstSaleHistoryItem.ToArray<saleHistoryItemVO>();
                    }
                }
            }
            return callingVO;
        }

        /// <summary>
        /// Adds the customer's first sale to each call of a page and removes calls that do not
        /// qualify, working on the list passed in. A call stays only when its customer has a first
        /// sale with items, that sale's counter equals the call's storeCode, and the item text is
        /// not empty. SearchCustomerCalling applies this after paging, so a page can come back
        /// shorter than maxResult, and CountCustomerCalling does not count these removals.
        /// </summary>
        private void GetSaleHistoryForCustomerCalling(ref List<customerCallingVO> pListCallling)
        {
            if (pListCallling != null && pListCallling.Any())
            {
                List<string> ListCustomerCode = new List<string>();
                // Distinct customer codes let one query cover every call of the page, however many
                // calls share a customer.
                ListCustomerCode = pListCallling.Select(x => x.customerCode).Distinct().ToList();
                if (!ListCustomerCode.Any())
                {
                    return;
                }
                var appEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
                var shi = appEntities.sale_history_tbl;
                var shi_item = appEntities.sale_history_item_tbl;

                // Sorting by customer code and then by sale id keeps each customer's rows
                // together, and puts the rows of the customer's lowest sale id first. That lowest
                // id is what counts as the first sale here, not the earliest date.
                var resultQuery = from shi_e in shi
                                  join shi_item_e in shi_item
                                      on shi_e.sale_history_id equals shi_item_e.sale_history_id
                                  where (ListCustomerCode.Contains(shi_e.customer_code) && shi_e.delete_flag == false)
                                  orderby shi_e.customer_code, shi_e.sale_history_id
                                  select
                                      new
                                          {
                                              storeOrigin = shi_e.counter_code,
                                              customerCode = shi_e.customer_code,
                                              saleHistoryId = shi_e.sale_history_id,
                                              createdDate = shi_e.created_date,
                                              sku = shi_item_e.sku + " - " + shi_item_e.description
                                          };
                try
                {
                    if (resultQuery != null)
                    {
                        string oldCustomerCode = "";
                        string currentCustomerCode;
                        long oldSaleHistoryId = 0;
                        long currentSaleHistoryId;

                        Dictionary<string, customerCallingVO> dictionarySaleHistory =
                            new Dictionary<string, customerCallingVO>();
                        // Walks the sorted rows. The first row of a new customer code starts that
                        // customer's record with its date, counter and product. Later rows of the
                        // same customer add their product on a new line only while they belong to
                        // that same first sale. For example, rows (A, sale 5, x), (A, 5, y), (A,
                        // 8, z) give A firstProduct "x\ny" and the date of sale 5.
                        foreach (var index in resultQuery)
                        {
                            currentCustomerCode = index.customerCode;
                            currentSaleHistoryId = index.saleHistoryId;
                            if (!string.Equals(currentCustomerCode, oldCustomerCode))
                            {
                                customerCallingVO callingVO = null;
                                // This branch is taken only when a code shows up again after
                                // another customer's rows. It then overwrites the earlier record
                                // with this row's sale date, counter and product.
                                if (dictionarySaleHistory.ContainsKey(currentCustomerCode))
                                {
                                    callingVO = dictionarySaleHistory[currentCustomerCode];
                                    callingVO.firstBuyingDate = index.createdDate;
                                    callingVO.storeCode = index.storeOrigin;
                                    if (!string.IsNullOrEmpty(index.sku))
                                    {
                                        callingVO.firstProduct = index.sku;
                                    }
                                }
                                else
                                {
                                    callingVO = new customerCallingVO();
                                    callingVO.firstBuyingDate = index.createdDate;
                                    callingVO.storeCode = index.storeOrigin;
                                    if (!string.IsNullOrEmpty(index.sku))
                                    {
                                        callingVO.firstProduct = index.sku;
                                    }
                                    // The record is keyed by customer code, so every call of that
                                    // customer later reads the same first-sale data.
                                    dictionarySaleHistory[currentCustomerCode] = callingVO;
                                }
                                // Remembers the first sale's id so later rows of this customer can
                                // be checked against it.
                                oldSaleHistoryId = currentSaleHistoryId;
                            }
                            else
                            {
                                // Rows from the customer's later sales fail the id test and are
                                // ignored, so firstProduct lists only the first sale's items.
                                if (currentSaleHistoryId == oldSaleHistoryId && !string.IsNullOrEmpty(index.sku))
                                {
                                    dictionarySaleHistory[currentCustomerCode].firstProduct += "\n" + index.sku;
                                }
                            }
                            oldCustomerCode = currentCustomerCode;
                        }
                        // Second pass over the calls. After each Remove, i is decreased so the
                        // element that moved into slot i is checked next and none is skipped.
                        for (int i = 0; i < pListCallling.Count; i++)
                        {
                            if (dictionarySaleHistory.ContainsKey(pListCallling[i].customerCode))
                            {
                                // The first sale's counter_code, stored as storeCode in the
                                // record, must equal the call's store code. Otherwise the call is
                                // dropped even though the customer has purchases.
                                if (dictionarySaleHistory[pListCallling[i].customerCode].storeCode.Equals(pListCallling[i].storeCode))
                                {
                                    // A first sale whose product text is empty does not qualify,
                                    // so the call is removed.
                                    if (string.IsNullOrEmpty(dictionarySaleHistory[pListCallling[i].customerCode].firstProduct))
                                    {
                                        pListCallling.Remove(pListCallling[i]);
                                        i--;
                                        continue;
                                    }
                                    // The date is marked as specified so that it is sent along
                                    // with the VO.
                                    pListCallling[i].firstBuyingDate = dictionarySaleHistory[pListCallling[i].customerCode].firstBuyingDate;
                                    pListCallling[i].firstBuyingDateSpecified = true;
                                    pListCallling[i].firstProduct = dictionarySaleHistory[pListCallling[i].customerCode].firstProduct;
                                }
                                else
                                {
                                    pListCallling.Remove(pListCallling[i]);
                                    i--;
                                    continue;
                                }
                            }
                            else
                            {
                                pListCallling.Remove(pListCallling[i]);
                                i--;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not thrown again. Calls removed before the failure
                    // stay removed, so the caller can receive a partly filtered list.
                    LogUtil.WriteLog("An exception in GetSaleHistoryForCustomerCalling " + ex.Message + "\n" + ex.StackTrace,
                                 LogCategory.General,
                                 System.Diagnostics.TraceEventType.Error);
                }
            }
        }

        /// <summary>
        /// Loads every stored answer of the question into its responseVOs, with id, text, type and
        /// input flag. When the question has no answers, responseVOs is left as it was, null on a
        /// new VO. A null question is ignored, and any error is logged and not thrown.
        /// </summary>
        private void GetResponseForQuestion(questionVO pQuestionVO)
        {
            try
            {
                if (pQuestionVO != null)
                {
                    var appEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
                    var responses = appEntities.response_tbl.Where(r => r.question_id == pQuestionVO.questionId);
                    if (responses != null)
                    {
                        List<responseVO> lstResponseVOs = new List<responseVO>();
                        // Count() and the foreach each send the query to the database, so one
                        // question costs two round trips.
                        if (responses.Count() > 0)
                        {
                            foreach (var question in responses)
                            {
                                responseVO respVO = new responseVO();
                                respVO.responseId = question.response_id;
                                // The ...Specified flags follow the XML-serialization convention
                                // of marking an optional value as present, so without it
                                // responseId would not be sent.
                                respVO.responseIdSpecified = true;
                                respVO.description = question.description;
                                respVO.responseType = question.response_type;
                                respVO.inputFlag = question.input_flag;
                                lstResponseVOs.Add(respVO);
                            }
                            pQuestionVO.responseVOs = lstResponseVOs.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An exception in GetQuestionDetail " + ex.Message + "\n" + ex.StackTrace,
                             LogCategory.General,
                             System.Diagnostics.TraceEventType.Error);
            }
        }

        /// <summary>
        /// Adds answers to every question of the survey in place through GetResponseForQuestion,
        /// one lookup per question. A null survey or null question array leaves everything
        /// unchanged. The ref parameter is never reassigned, so callers see only changes made to
        /// the objects.
        /// </summary>
        private void GetSurveyQuestionDetail(ref surveyVO pSurveyVO)
        {
            if (pSurveyVO != null && pSurveyVO.questionVOs != null)
            {
                int lenghQuestion = pSurveyVO.questionVOs.Count();
                for (int i = 0; i < lenghQuestion; i++)
                {
                    GetResponseForQuestion(pSurveyVO.questionVOs[i]);
                }
            }
        }

        /// <summary>
        /// Returns the answers given in the newest result of the survey for this customer, as
        /// detail VOs. Returns null when the survey number is null or no result matches, and an
        /// empty array when the result has no detail rows.
        /// CreateCriterialCustomerCalling4SurveyResult's export uses the overload taking a result
        /// id instead.
        /// </summary>
        public surveyResultDetailVO[] GetSurveyListResponseResult(string pSurveyNumber, string pCustomerCode)
        {
            surveyResultDetailVO[] surDetailresultVO = null;
            if (pSurveyNumber == null)
            {
                return surDetailresultVO;
            }

            var surveyResultTbl = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.survey_result_tbl;
            IQueryable<survey_result_tbl> queryResult = null;
            // An empty or null customer code selects results stored with no customer code, so
            // anonymous answers can be read back under the survey number alone.
            if (String.IsNullOrEmpty(pCustomerCode))
            {
                queryResult =
                    surveyResultTbl.Where(s => string.IsNullOrEmpty(s.customer_code) && s.survey_number.Equals(pSurveyNumber)).OrderByDescending(s => s.created_date);
            }
            else
            {
                queryResult =
                    surveyResultTbl.Where(s => s.customer_code.Equals(pCustomerCode) && s.survey_number.Equals(pSurveyNumber)).OrderByDescending(s => s.created_date);
            }

            // OrderByDescending put the newest result first, so First() picks it. Count() runs an
            // extra query before that.
            if (queryResult != null && queryResult.Count() > 0)
            {
                var surveyResult = queryResult.First();
                if (surveyResult != null)
                {
                    // The detail rows are read through the result's navigation collection, in
                    // whatever order it yields them.
                    var lstDetailResult = surveyResult.survey_result_detail_tbl;
                    List<surveyResultDetailVO> lstDetailResultVOs = new List<surveyResultDetailVO>();
                    foreach (var surveyDetail in lstDetailResult)
                    {
                        surveyResultDetailVO detailResultVO = new surveyResultDetailVO();
                        detailResultVO.description = surveyDetail.description;
                        detailResultVO.responseId = surveyDetail.response_id;
                        detailResultVO.responseIdSpecified = true;
                        detailResultVO.surveyResultId = surveyDetail.survey_result_id;
                        detailResultVO.surveyResultDetailId = surveyDetail.survey_result_detail_id;
                        lstDetailResultVOs.Add(detailResultVO);
                    }
                    surDetailresultVO = lstDetailResultVOs.ToArray();
                }
            }
            return surDetailresultVO;
        }

        /// <summary>
        /// Returns the survey's questions with their answers. When a counter is given and the
        /// customer has a sale there, it also fills the first-buying date and customer name from
        /// the oldest such sale, and sets customerCode and surveyNumber on the result. Without a
        /// counter, or with no sale found, those fields are left as ConvertToSurveyVO set them.
        /// </summary>
        public surveyVO GetSurveyInfomationForCustomer(string pSurveyNumber, string pCustomerCode,
                                                       string pCounterStart)
        {
            var surVO = GetQuestionsForSurveyNumber(pSurveyNumber);
            GetSurveyQuestionDetail(ref surVO);
            if (!string.IsNullOrEmpty(pCounterStart))
            {
                saleHistoryVO his_vo = GetSaleHistoryVO_OldestOfCustomer(pCustomerCode, pCounterStart);
                if (his_vo != null)
                {
                    surVO.firstBuyingDate = his_vo.createdDate;
                    surVO.firstBuyingDateSpecified = true;
                    surVO.customerName = his_vo.customerName;
                    surVO.customerCode = pCustomerCode;
                    surVO.surveyNumber = pSurveyNumber;
                }
            }
            return surVO;
        }

        /// <summary>
        /// Marks a call as deleted without removing the row. The call is matched by survey number,
        /// customer and process type. Only the first matching row is flagged, and true is returned
        /// only when a row was found and saved. Errors are logged and give false.
        /// </summary>
        public bool DeleteCustomerCalling(string pSurveynumber, string pCustomerCode, int pProcessType)
        {
            bool result = false;

            try
            {
                IQueryable<customer_calling_tbl> customerCallingTbl = null;
                // The context is disposed when this block ends, after SaveChanges has written the
                // flag.
                using (var appEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    customerCallingTbl =
                        appEntities.customer_calling_tbl.Where(
                            c =>
                            c.survey_number.Equals(pSurveynumber) && c.customer_code.Equals(pCustomerCode) &&
                            c.process_type == pProcessType);
                    if (customerCallingTbl != null && customerCallingTbl.Count() > 0)
                    {
                        var customerCall = customerCallingTbl.FirstOrDefault();
                        if (customerCall != null)
                        {
                            customerCall.delete_flag = true;
                            appEntities.SaveChanges();
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(
                    "An exception in DeleteCustomerCallingList " + ex.Message + "\n" + ex.StackTrace,
                    LogCategory.General,
                    System.Diagnostics.TraceEventType.Error);
            }

            return result;
        }

        /// <summary>
        /// Stores one customer's answers to a survey and returns the result code. A result that
        /// already exists for the survey number and customer keeps its code and only gets a new
        /// update_date. Otherwise a new result is inserted with a code from GenerateID. Either way,
        /// all stored detail rows are replaced with the dto's, and the customer's call for the
        /// survey is given status 1.
        /// </summary>
        public string SaveSurvey(surveyResultVO dto)
        {

            var result = "";
            LogUtil.WriteLog("Begin SaveSurvey",
                     LogCategory.General,
                     System.Diagnostics.TraceEventType.Information);

            try
            {
                using (RmsEntities _entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {

                    var surveyResults = _entities.survey_result_tbl;
                    var surveyResultDetails = _entities.survey_result_detail_tbl;
                    // The existing result is found by survey number and customer code alone, not
                    // store, so a customer answering the same survey again overwrites the details
                    // of the first result.
                    survey_result_tbl tbl = surveyResults.FirstOrDefault(x => x.survey_number.Equals(dto.surveyNumber) && x.customer_code.Equals(dto.customerCode));

                    if (tbl != null)
                    {
                        result = tbl.survey_result_code;
                        // Name, email, tel and store of an existing result keep the values from
                        // the first save.
                        tbl.update_date = dto.updateDate;
                        _entities.SaveChanges();
                    }
                    else
                    {
                        // The store's DBCode goes into the generated code, while GetSurveyResponse
                        // counts results by the store's ID.
                        var storeId = Config.GetInstance.Store.DBCode;
                        result = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GenerateID("SRE", storeId, 20);
                        tbl = surveyResults.Create();
                        tbl.created_date = dto.createdDate;
                        tbl.customer_code = dto.customerCode;
                        tbl.customer_name = dto.customerName;
                        tbl.email = dto.email;
                        tbl.survey_number = dto.surveyNumber;
                        tbl.tel = dto.tel;
                        tbl.update_date = dto.updateDate;
                        tbl.store_code = dto.storeCode;
                        tbl.survey_result_code = result;
                        surveyResults.Add(tbl);
                        // Saving here, before the detail rows refer to tbl.survey_result_id, lets
                        // a key set by the database on insert reach tbl.
                        _entities.SaveChanges();
                    }

                    // All previous answers of this result are marked for removal and saved first,
                    // so the new set fully replaces them and does not mix with them.
                    IQueryable<survey_result_detail_tbl> details = surveyResultDetails.Where(x => x.survey_result_id == tbl.survey_result_id);
                    if (details != null)
                    {
                        foreach (var index in details)
                        {
                            surveyResultDetails.Remove(index);
                        }
                        _entities.SaveChanges();
                    }
                    if (dto.surveyResultDetailVOs != null)
                    {
                        survey_result_detail_tbl detail = null;
                        // Each detail row is saved as soon as it is added. A failure partway
                        // leaves the rows already saved in place, and the old answers are already
                        // gone.
                        foreach (var index in dto.surveyResultDetailVOs)
                        {
                            detail = new survey_result_detail_tbl();
                            detail.description = index.description;
                            detail.response_id = index.responseId;
                            detail.survey_result_id = tbl.survey_result_id;
                            surveyResultDetails.Add(detail);
                            _entities.SaveChanges();
                        }
                    }
                    // Runs on the same context before the using block disposes it.
                    updateCustomerCallingStatus(_entities, dto.surveyNumber, dto.customerCode);

                }
                LogUtil.WriteLog("End SaveSurvey",
                     LogCategory.General,
                     System.Diagnostics.TraceEventType.Information);
            }
            catch (Exception ex)
            {
                // The exception goes through the "General" policy and is thrown again, so no
                // result code is returned.
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Sets status 1 on the first call matching the survey number and customer. That is the
        /// status the calling search and count filter on, so a call that has been answered moves to
        /// the status-1 view. delete_flag is not checked, so a soft-deleted call can be the one
        /// updated.
        /// </summary>
        private void updateCustomerCallingStatus(RmsEntities dbContext, string surveyNumber, string customerCode)
        {
            customer_calling_tbl callingTbl = dbContext.customer_calling_tbl.FirstOrDefault(x => x.survey_number.Equals(surveyNumber) && x.customer_code.Equals(customerCode));
            if (callingTbl != null)
            {
                callingTbl.status = 1;
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns one page of live surveys from group 1, sorted by survey number in descending
        /// string order, each with the number of results stored at this store. Pages are numbered
        /// from 1: currentPage 2 with maxResult 10 skips 10 and takes 10. CountSurvey uses the same
        /// criteria, so page counts match.
        /// </summary>
        public List<SurveyDTO> SearchSurvey(surveySCO surveyCondition)
        {
            List<SurveyDTO> listSurvey = new List<SurveyDTO>();
            try
            {
                using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var queryResult = CreateCriteriaSurveyList(surveyCondition);

                    var surveyResult = dbContext.survey_result_tbl;

                    int skipColumn = (surveyCondition.currentPage - 1) * surveyCondition.maxResult;
                    int takeColumn = surveyCondition.maxResult;
                    var lstSurvey = queryResult.OrderByDescending(c => c.survey_number).Skip(skipColumn).Take(takeColumn).ToList();
                    if (lstSurvey != null && lstSurvey.Count > 0)
                    {
                        SurveyDTO surveyVO = null;
                        foreach (var survey in lstSurvey)
                        {
                            surveyVO = new SurveyDTO();
                            surveyVO.surveyNumber = survey.survey_number;
                            surveyVO.updateDate = survey.update_date;
                            surveyVO.description = survey.description;
                            // GetSurveyResponse opens its own context and runs one count query for
                            // each survey on the page.
                            surveyVO.totalResponse = GetSurveyResponse(survey.survey_number);
                            surveyVO.surveyGroup = survey.survey_group.HasValue ? survey.survey_group.Value : -1;
                            surveyVO.surveyType = survey.survey_type;

                            listSurvey.Add(surveyVO);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return listSurvey;
        }

        /// <summary>
        /// Counts the survey's results whose store_code equals the configured store's ID, without
        /// looking at delete_flag. Each call opens its own context in a using block.
        /// </summary>
        private int GetSurveyResponse(string surveyNumber)
        {
            string storeCode;
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                storeCode = Config.GetInstance.Store.ID;
                var surveyResult = dbContext.survey_result_tbl.Where(x => x.survey_number.Equals(surveyNumber) && x.store_code.Equals(storeCode));
                if (surveyResult != null)
                {
                    return surveyResult.Count();
                }
                return 0;
            }
        }
        /// <summary>
        /// Builds, without running it, the query for live surveys in group 1, optionally narrowed
        /// by a substring of the description and by a calendar day. SearchSurvey, CountSurvey and
        /// the survey-result export all start from this query, so they select the same surveys.
        /// </summary>
        private IQueryable<survey_tbl> CreateCriteriaSurveyList(surveySCO surveyCondition)
        {
            var lstSurvey = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.survey_tbl.Where(s => s.delete_flag == false && s.survey_group == 1);

            if (surveyCondition.surveyName != null)
            {
                // The name filter is a plain substring match, translated to SQL LIKE by Contains.
                // An empty or null value applies no filter.
                var surveyName = surveyCondition.surveyName.like;
                if (!string.IsNullOrEmpty(surveyName))
                {
                    lstSurvey = lstSurvey.Where(s => s.description.Contains(surveyName));
                }
            }
            if (surveyCondition.createdDate != null)
            {
                // Despite the criterion's name, the day is compared with update_date. Matching
                // year, month and day ignores the time, so a survey updated at any time on that
                // day is selected.
                var createdDate = surveyCondition.createdDate.eq;
                lstSurvey = lstSurvey.Where(s => s.update_date.Day == createdDate.Day && s.update_date.Month == createdDate.Month && s.update_date.Year == createdDate.Year);
            }
            return lstSurvey;
        }

        /// <summary>
        /// Counts the surveys SearchSurvey pages through, using the same filter.
        /// </summary>
        public long CountSurvey(surveySCO surveyCondition)
        {
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                return CreateCriteriaSurveyList(surveyCondition).Count();
            }
        }

        /// <summary>
        /// Marks the survey with this number as deleted and leaves the row in place. An unknown
        /// number changes nothing. SingleOrDefault throws when two rows share the number.
        /// </summary>
        public void DeleteSurvey(string pSurveyNumber)
        {
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var survey = dbContext.survey_tbl.Where(s => pSurveyNumber.Equals(s.survey_number)).SingleOrDefault();
                if (survey != null)
                {
                    survey.delete_flag = true;
                    dbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Builds one export sheet per calendar day of the survey results selected by the survey
        /// search. Each sheet holds that day's results, each result's survey with questions and
        /// answers plus the answers given in it, and the surveys of the day listed once each.
        /// First-purchase data is added by GetSaleHistoryForCustomerCalling_N, which removes
        /// nothing. Errors are logged, and the sheets built up to that point are returned.
        /// </summary>
        public List<customerCallingExportSheetVO> GetListSurveyResultExport(surveySCO pSearchSCO)
        {
            LogUtil.WriteLog("Begin GetListSurveyResultExport",
                 LogCategory.General,
                 System.Diagnostics.TraceEventType.Information);
            IQueryable<customerCallingVO> customerCallingTbl = null;
            List<customerCallingVO> SearchCallingVOs = new List<customerCallingVO>();

            List<customerCallingExportSheetVO> SheetVOs = new List<customerCallingExportSheetVO>();
            try
            {
                customerCallingTbl = CreateCriterialCustomerCalling4SurveyResult(pSearchSCO);

                if (customerCallingTbl != null && customerCallingTbl.Count() > 0)
                {
                    // The result query runs once here, and everything after this works on the
                    // loaded list.
                    SearchCallingVOs.AddRange(customerCallingTbl.ToList());
                    // Distinct dates are collected from the sorted list, so sheets follow
                    // ascending date order.
                    var lstDate = SearchCallingVOs.OrderBy(x => x.createdDate).Select(x => x.createdDate.Date).Distinct().ToList();
                    // The sale data is written into the same objects that the per-day lists below
                    // select, so every sheet shows it.
                    GetSaleHistoryForCustomerCalling_N(SearchCallingVOs);
                    foreach (var date in lstDate)
                    {
                        List<customerCallingVO> currentDateListByHour = SearchCallingVOs.Where(x => date.Equals(x.createdDate.Date)).ToList();
                        List<surveyVO> lstSurveyVOs = new List<surveyVO>();
                        customerCallingExportSheetVO sheetVO = new customerCallingExportSheetVO();

                        foreach (var tempCallingVO in currentDateListByHour)
                        {
                            surveyVO surVO;
                            // The survey and its questions and answers are loaded again for every
                            // result, even when results share a survey.
                            surVO = GetQuestionsForSurveyNumber(tempCallingVO.surveyNumber);
                            GetSurveyQuestionDetail(ref surVO);
                            tempCallingVO.surveyVO = surVO;
                            // Uses the id overload, so these are the answers of this exact result
                            // and not the customer's newest result.
                            tempCallingVO.surveyResultDetailVOs = GetSurveyListResponseResult(tempCallingVO.SurveyResultId);

                            // A survey is listed on the day's sheet once per survey number,
                            // however many results use it.
                            if (lstSurveyVOs.Count(x => x.surveyNumber == tempCallingVO.surveyVO.surveyNumber) == 0)
                            {
                                lstSurveyVOs.Add(tempCallingVO.surveyVO);
                            }

                        }
                        sheetVO.customerCallingVOs = currentDateListByHour.ToArray();
                        sheetVO.exportDate = date;
                        sheetVO.surveyVOs = lstSurveyVOs.ToArray();
                        SheetVOs.Add(sheetVO);
                    }
                }
                LogUtil.WriteLog("End GetListSurveyResultExport",
                     LogCategory.General,
                     System.Diagnostics.TraceEventType.Information);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An exception in GetListSurveyResultExport " + ex.Message + "\n" + ex.StackTrace,
                             LogCategory.General,
                             System.Diagnostics.TraceEventType.Error);
            }

            return SheetVOs;
        }

        #region Customer Calling

        /// <summary>
        /// The calling rows of the search, without the status criterion (CountCustomerCalling
        /// narrows by status itself): rows not deleted, created within the date range, whose
        /// process type is one of processDays, made at one of the counters, and whose customer
        /// has one of the responsible BAs. The query runs on the given context.
        /// </summary>
        private IQueryable<customer_calling_tbl> CreateCriterialCustomerCalling(RmsEntities dbContext, customerCallingSCO pSearchSCO)
        {
            // Deleted calls are left out first. The helper calls then add the date range and the
            // counter filter through the named columns.
            IQueryable<customer_calling_tbl> query = dbContext.customer_calling_tbl.Where(c => c.delete_flag == false);
            query = LocalQueryHelper.WhereDate(query, pSearchSCO.date, "created_date");
            if (pSearchSCO.processDays != null && pSearchSCO.processDays.@in != null)
            {
                // Null entries in processDays are dropped. When none remain, no process-type
                // filter is added and every type matches.
                List<int> processTypes = pSearchSCO.processDays.@in.Where(x => x.HasValue).Select(x => (int)x.Value).ToList();
                if (processTypes.Count > 0)
                {
                    query = query.Where(c => processTypes.Contains(c.process_type));
                }
            }
            query = LocalQueryHelper.WhereText(query, pSearchSCO.counterCode, "store_code");
            IQueryable<customer_tbl> allCustomers = dbContext.customer_tbl;
            IQueryable<customer_tbl> baCustomers = LocalQueryHelper.WhereText(allCustomers, pSearchSCO.baCode, "ba_code");
            // Compares references: when WhereText hands back the same query it was given, no BA
            // criterion was applied and the customer join is skipped.
            if (baCustomers != allCustomers)
            {
                // With a BA filter active, a call is kept only when its customer exists in
                // customer_tbl with a matching BA, so calls without a customer row drop out.
                query = query.Where(c => baCustomers.Any(x => x.customer_code == c.customer_code));
            }
            return query;
        }

        /// <summary>
        /// The calls of the search as calling objects, not yet run: the calling row joined with
        /// its customer (address, email, BA, membership level and points), the BA's and the
        /// store's names, the survey's name and date, and the latest result the customer gave to
        /// the survey. Status 0 or 1 narrows the calls as in CountCustomerCalling, so the pages
        /// and the count agree.
        /// </summary>
        private IQueryable<customerCallingVO> FillDataForSearchCustomerCalling(customerCallingSCO pSearchSCO)
        {
            // Unspecified status, or any value other than 0 or 1, leaves calls of every status.
            // Calls with a null status match neither 0 nor 1, so they appear only in that case.
            var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
            var callings = CreateCriterialCustomerCalling(dbContext, pSearchSCO);
            DateTime noDate = DateTime.MinValue;
            if (pSearchSCO.statusSpecified && (pSearchSCO.status == 0 || pSearchSCO.status == 1))
            {
                int status = pSearchSCO.status;
                callings = callings.Where(c => c.status == status);
            }

            // DefaultIfEmpty makes the customer a left join, so a call with no customer row is
            // still returned, with null address fields and with name and tel taken from the call
            // alone. The lookups of store, BA and survey names, survey date and result id become
            // subqueries in the same SQL statement. Missing values become 0 or DateTime.MinValue.
            return from c in callings
                   from cus in dbContext.customer_tbl.Where(x => x.customer_code == c.customer_code).DefaultIfEmpty()
                   select new customerCallingVO
                   {
                       customerCallingId = c.customer_calling_id,
                       customerCallingIdSpecified = true,
                       surveyNumber = c.survey_number,
                       processType = c.process_type,
                       customerCode = c.customer_code,
                       customerName = c.customer_name ?? cus.full_name,
                       tel = c.tel ?? cus.tel_2,
                       status = c.status ?? 0,
                       storeCode = c.store_code,
                       storeName = dbContext.inventory_tbl.Where(i => i.inventory_code == c.store_code).Select(i => i.inventory_name).FirstOrDefault(),
                       note = c.note,
                       createdDate = c.created_date,
                       createdDateSpecified = true,
                       updateDate = c.update_date,
                       updateDateSpecified = true,
                       address = cus.address_1,
                       Street = cus.street,
                       Ward = cus.ward,
                       District = cus.district,
                       Province = cus.province,
                       Country = cus.country,
                       email = cus.email,
                       baCode = cus.ba_code,
                       baName = dbContext.staff_tbl.Where(s => s.staff_code == cus.ba_code).Select(s => s.last_name + " " + s.first_name).FirstOrDefault(),
                       levelCode = cus.level_code,
                       levelName = cus.level_name,
                       membershipCode = cus.membership_code,
                       membershipName = cus.membership_name,
                       points = cus.remain_points ?? 0,
                       pointsSpecified = cus.remain_points.HasValue,
                       SurveyName = dbContext.survey_tbl.Where(s => s.survey_number == c.survey_number).Select(s => s.description).FirstOrDefault(),
                       SurveyCreateDate = dbContext.survey_tbl.Where(s => s.survey_number == c.survey_number).Select(s => (DateTime?)s.update_date).FirstOrDefault() ?? noDate,
                       SurveyResultId = dbContext.survey_result_tbl.Where(r => r.survey_number == c.survey_number && r.customer_code == c.customer_code)
                                                                   .OrderByDescending(r => r.created_date).Select(r => (long?)r.survey_result_id).FirstOrDefault() ?? 0
                   };
        }

        /// <summary>
        /// The answers kept at this store for the surveys of the survey search (the surveys
        /// SearchSurvey lists), as calling objects, not yet run: each result carries its id, the
        /// survey, the customer details it was given with (completed from the customer record),
        /// its date, and the process type of the customer's call for that survey, if any.
        /// </summary>
        private IQueryable<customerCallingVO> CreateCriterialCustomerCalling4SurveyResult(surveySCO pSearchSCO)
        {
            // The survey numbers are loaded as a list first, so the result query below can send
            // them as an IN list.
            List<string> surveyNumbers = CreateCriteriaSurveyList(pSearchSCO).Select(s => s.survey_number).ToList();
            string storeCode = Config.GetInstance.Store.ID;
            var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;

            // Only results stored at this store and not deleted are selected. Every row gets
            // status 1, and its processType comes from the first call for the same survey and
            // customer, or 0 when there is no call. Name, tel and email fall back to the customer
            // record when the result has none.
            return from r in dbContext.survey_result_tbl
                   where r.delete_flag == false && r.store_code == storeCode && surveyNumbers.Contains(r.survey_number)
                   from cus in dbContext.customer_tbl.Where(x => x.customer_code == r.customer_code).DefaultIfEmpty()
                   select new customerCallingVO
                   {
                       SurveyResultId = r.survey_result_id,
                       surveyNumber = r.survey_number,
                       processType = dbContext.customer_calling_tbl.Where(c => c.survey_number == r.survey_number && c.customer_code == r.customer_code)
                                                                   .Select(c => (int?)c.process_type).FirstOrDefault() ?? 0,
                       customerCode = r.customer_code,
                       customerName = r.customer_name ?? cus.full_name,
                       tel = r.tel ?? cus.tel_2,
                       email = r.email ?? cus.email,
                       status = 1,
                       storeCode = r.store_code,
                       createdDate = r.created_date,
                       createdDateSpecified = true,
                       updateDate = r.update_date,
                       updateDateSpecified = true,
                       address = cus.address_1,
                       Street = cus.street,
                       Ward = cus.ward,
                       District = cus.district,
                       Province = cus.province,
                       Country = cus.country,
                       baCode = cus.ba_code,
                       baName = dbContext.staff_tbl.Where(s => s.staff_code == cus.ba_code).Select(s => s.last_name + " " + s.first_name).FirstOrDefault(),
                       levelCode = cus.level_code,
                       levelName = cus.level_name,
                       membershipCode = cus.membership_code,
                       membershipName = cus.membership_name,
                       SurveyName = dbContext.survey_tbl.Where(s => s.survey_number == r.survey_number).Select(s => s.description).FirstOrDefault()
                   };
        }

        /// <summary>
        /// Returns every answer row of one result as detail VOs. A result without answers gives an
        /// empty array, never null.
        /// </summary>
        private surveyResultDetailVO[] GetSurveyListResponseResult(long surveyResultId)
        {
            return
                CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.survey_result_detail_tbl.Where(
                    sr => sr.survey_result_id.Equals(surveyResultId)).Select(
                        sr => new surveyResultDetailVO
                                  {
                                      description = sr.description,
                                      responseId = sr.response_id,
                                      responseIdSpecified = true,
                                      surveyResultId = sr.survey_result_id,
                                      surveyResultDetailId = sr.survey_result_detail_id
                                  }).ToArray();
        }

        /// <summary>
        /// Returns one page of calls, newest created first and, within the same time, higher
        /// process type first, and then runs the first-sale filter on that page. A currentPage of 0
        /// or less returns an empty list. Page 3 with maxResult 20 skips 40 rows and takes 20
        /// before calls are removed.
        /// </summary>
        public List<customerCallingVO> SearchCustomerCalling(customerCallingSCO searchSCO)
        {
            IQueryable<customerCallingVO> customerCallingTbl = null;
            List<customerCallingVO> lstVOs = new List<customerCallingVO>();
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // FillDataForSearchCustomerCalling gets its context from the provider itself, not
                // from the dbContext of this using block.
                customerCallingTbl = FillDataForSearchCustomerCalling(searchSCO);
                if (customerCallingTbl != null && searchSCO.currentPage > 0)
                {
                    int skipColumn = (searchSCO.currentPage - 1) * searchSCO.maxResult;
                    int takeColumn = (searchSCO.maxResult);
                    lstVOs.AddRange(
                        customerCallingTbl.OrderByDescending(x => x.createdDate).ThenByDescending(y => y.processType).
                            Skip(skipColumn).Take(takeColumn).ToList());

                    // Calls whose customer has no qualifying first sale at the call's store are
                    // removed here, after paging, so the returned list can be shorter than
                    // maxResult.
                    GetSaleHistoryForCustomerCalling(ref lstVOs);
                    return lstVOs;
                }
            }
            return lstVOs;
        }

        /// <summary>
        /// Counts the calls matched by the search criteria. Status 0 or 1 narrows the count the
        /// same way FillDataForSearchCustomerCalling narrows the rows. The count is taken before
        /// the sale-history filter SearchCustomerCalling applies, so it can be larger than the rows
        /// actually shown.
        /// </summary>
        public long CountCustomerCalling(customerCallingSCO pSearchSCO)
        {
            long returnValue = 0;
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var customerCallingTbl = CreateCriterialCustomerCalling(dbContext, pSearchSCO);
                if (customerCallingTbl != null)
                {
                    // The total is always queried, even when a status case below replaces it with
                    // its own count.
                    long totalCount = customerCallingTbl.Count();
                    if (pSearchSCO.statusSpecified)
                    {
                        switch (pSearchSCO.status)
                        {
                            case 0:
                                // Calls with a null status are not counted under 0, matching the
                                // search, which skips them when filtering by status.
                                returnValue = customerCallingTbl.Count(x => x.status == 0);
                                break;
                            case 1:
                                returnValue = customerCallingTbl.Count(x => x.status == 1);
                                break;
                            default:
                                returnValue = totalCount;
                                break;
                        }
                    }
                    else
                    {
                        returnValue = totalCount;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Exports every matching call, not one page, grouped into one sheet per calendar day of
        /// the call's creation in the order days are first seen. Rows go newest call id first,
        /// after the first-sale filter removes calls. Each call carries its survey with questions
        /// and answers and the customer's newest given answers. currentPage must be positive, but
        /// it only gates the export and does not page it.
        /// </summary>
        public List<customerCallingExportSheetVO> GetListCustomerExport(customerCallingSCO pSearchSCO)
        {
            LogUtil.WriteLog("Begin GetListCustomerExport",
                       LogCategory.General,
                       System.Diagnostics.TraceEventType.Information);
            IQueryable<customerCallingVO> customerCallingTbl = null;
            List<customerCallingVO> SearchCallingVOs = new List<customerCallingVO>();

            List<customerCallingExportSheetVO> SheetVOs = new List<customerCallingExportSheetVO>();
            try
            {
                customerCallingTbl = FillDataForSearchCustomerCalling(pSearchSCO);
                if (customerCallingTbl != null && customerCallingTbl.Count() > 0 && pSearchSCO.currentPage > 0)
                {
                    // AddRange runs the whole query once, with no Skip or Take.
                    SearchCallingVOs.AddRange(customerCallingTbl.OrderByDescending(x => x.customerCallingId));
                    // Calls that fail the first-sale check at their store are removed before any
                    // sheet is built.
                    GetSaleHistoryForCustomerCalling(ref SearchCallingVOs);
                    for (int i = 0; i < SearchCallingVOs.Count; i++)
                    {
                        customerCallingVO callingVO = SearchCallingVOs[i];
                        var surVO = GetQuestionsForSurveyNumber(callingVO.surveyNumber);
                        GetSurveyQuestionDetail(ref surVO);

                        callingVO.surveyVO = surVO;
                        // The call's process type is copied onto its survey, because a sheet keeps
                        // one survey per process type, as checked below.
                        callingVO.surveyVO.processType = SearchCallingVOs[i].processType;

                        // The string overload returns the customer's newest result for the survey,
                        // which can be null.
                        callingVO.surveyResultDetailVOs = GetSurveyListResponseResult(callingVO.surveyNumber, callingVO.customerCode);

                        SearchCallingVOs[i] = callingVO;
                        bool bIsContinue = false;
                        // Finds an existing sheet whose exportDate falls on the same calendar day
                        // as the call, comparing year, month and day only.
                        for (int j = 0; j < SheetVOs.Count; j++)
                        {
                            if (SheetVOs[j].customerCallingVOs != null)
                            {
                                if (callingVO.createdDate.Year == SheetVOs[j].exportDate.Year)
                                {
                                    if (callingVO.createdDate.Month == SheetVOs[j].exportDate.Month)
                                    {
                                        if (callingVO.createdDate.Day == SheetVOs[j].exportDate.Day)
                                        {

                                            if (SheetVOs[j].customerCallingVOs != null)
                                            {
                                                bool IsExist = false;
                                                // Within that sheet, the survey slot for the call's
                                                // process type is replaced when it has no questions
                                                // or fewer questions than the call's survey. For
                                                // example, a slot holding 3 questions is replaced by
                                                // a survey with 5. Slots are matched by process
                                                // type, not survey number, so different surveys of
                                                // the same type share one slot.
                                                for (int k = 0; k < SheetVOs[j].surveyVOs.Count(); k++)
                                                {
                                                    if (callingVO.processType == SheetVOs[j].surveyVOs[k].processType)
                                                    {
                                                        if (callingVO.surveyVO != null &&
                                                            callingVO.surveyVO.questionVOs != null)
                                                        {
                                                            if (SheetVOs[j].surveyVOs[k].questionVOs == null)
                                                            {
                                                                SheetVOs[j].surveyVOs[k] = callingVO.surveyVO;
                                                            }
                                                            else
                                                            {
                                                                if (callingVO.surveyVO.questionVOs.Count() >
                                                                    SheetVOs[j].surveyVOs[k].questionVOs.Count())
                                                                {
                                                                    SheetVOs[j].surveyVOs[k] = callingVO.surveyVO;
                                                                }
                                                            }
                                                        }
                                                        IsExist = true;
                                                        break;
                                                    }
                                                }
                                                // A process type not yet on the sheet gets its own
                                                // survey slot.
                                                if (!IsExist)
                                                {
                                                    surveyVO sVO = new surveyVO();
                                                    sVO = callingVO.surveyVO;
                                                    SheetVOs[j].surveyVOs =
                                                        SheetVOs[j].surveyVOs.Concat(new surveyVO[]
                                                                                    {
                                                                                        sVO
                                                                                    }).ToArray();
                                                }

                                            }
                                            // The call is appended to the day's sheet whichever
                                            // survey slot was chosen.
                                            SheetVOs[j].customerCallingVOs =
                                                SheetVOs[j].customerCallingVOs.Concat(new customerCallingVO[]
                                                                                        {
                                                                                            callingVO
                                                                                        }).ToArray();
                                            bIsContinue = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // No sheet exists for this day yet. A new sheet is started with the call's
                        // full createdDate as exportDate, including the time, which later matches
                        // ignore.
                        if (!bIsContinue)
                        {
                            customerCallingExportSheetVO shVO = new customerCallingExportSheetVO();
                            shVO.customerCallingVOs = new customerCallingVO[]
                                                          {
                                                              callingVO
                                                          };
                            shVO.exportDate = callingVO.createdDate;
                            List<surveyVO> lstSurveyVOs = new List<surveyVO>();
                            lstSurveyVOs.Add(callingVO.surveyVO);
                            shVO.surveyVOs = lstSurveyVOs.ToArray();
                            SheetVOs.Add(shVO);
                        }
                    }
                }
                LogUtil.WriteLog("End GetListCustomerExport",
                       LogCategory.General,
                       System.Diagnostics.TraceEventType.Information);
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An exception in GetListCustomerExport " + ex.Message + "\n" + ex.StackTrace,
                             LogCategory.General,
                             System.Diagnostics.TraceEventType.Error);
            }
            return SheetVOs;
        }

        /// <summary>
        /// Adds each customer's first sale to the calls in place, like
        /// GetSaleHistoryForCustomerCalling, but removes no call and does not compare counters.
        /// Calls of customers without sales are left unchanged. Used by the survey-result export.
        /// </summary>
        private void GetSaleHistoryForCustomerCalling_N(List<customerCallingVO> pListCallling)
        {
            if (pListCallling != null && pListCallling.Count > 0)
            {
                List<string> ListCustomerCode = new List<string>();
                ListCustomerCode = pListCallling.Select(x => x.customerCode).Distinct().ToList();
                if (ListCustomerCode.Count <= 0)
                {
                    return;
                }
                var appEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
                var shi = appEntities.sale_history_tbl;
                var shi_item = appEntities.sale_history_item_tbl;

                // Sorting by created_date before the sale id makes the first sale the earliest by
                // date, with ties broken by the lower id. The calling search instead uses the
                // lowest id.
                var resultQuery = from shi_e in shi
                                  join shi_item_e in shi_item
                                      on shi_e.sale_history_id equals shi_item_e.sale_history_id
                                  where (ListCustomerCode.Contains(shi_e.customer_code) && shi_e.delete_flag == false)
                                  orderby shi_e.customer_code, shi_e.created_date,
                                          shi_e.sale_history_id
                                  select
                                      new
                                          {
                                              storeOrigin = shi_e.counter_code,
                                              customerCode = shi_e.customer_code,
                                              saleHistoryId = shi_e.sale_history_id,
                                              createdDate = shi_e.created_date,
                                              sku = shi_item_e.sku + " - " + shi_item_e.description
                                          };

                try
                {
                    if (resultQuery != null)
                    {
                        string oldCustomerCode = "";
                        string currentCustomerCode;
                        long oldSaleHistoryId = 0;
                        long currentSaleHistoryId;

                        Dictionary<string, customerCallingVO> dictionarySaleHistory =
                            new Dictionary<string, customerCallingVO>();
                        // Same walk as in GetSaleHistoryForCustomerCalling: the first row of each
                        // customer starts its record, and only rows of that first sale add
                        // products on new lines.
                        foreach (var index in resultQuery)
                        {
                            currentCustomerCode = index.customerCode;
                            currentSaleHistoryId = index.saleHistoryId;
                            if (!string.Equals(currentCustomerCode, oldCustomerCode))
                            {
                                customerCallingVO callingVO = null;
                                if (dictionarySaleHistory.ContainsKey(currentCustomerCode))
                                {
                                    callingVO = dictionarySaleHistory[currentCustomerCode];
                                    callingVO.firstBuyingDate = index.createdDate;
                                    callingVO.storeCode = index.storeOrigin;
                                    if (!string.IsNullOrEmpty(index.sku))
                                    {
                                        callingVO.firstProduct = index.sku;
                                    }
                                }
                                else
                                {
                                    callingVO = new customerCallingVO();
                                    callingVO.firstBuyingDate = index.createdDate;
                                    callingVO.storeCode = index.storeOrigin;
                                    if (!string.IsNullOrEmpty(index.sku))
                                    {
                                        callingVO.firstProduct = index.sku;
                                    }
                                    dictionarySaleHistory[currentCustomerCode] = callingVO;
                                }
                                oldSaleHistoryId = currentSaleHistoryId;
                            }
                            else
                            {
                                if (currentSaleHistoryId == oldSaleHistoryId && !string.IsNullOrEmpty(index.sku))
                                {
                                    dictionarySaleHistory[currentCustomerCode].firstProduct += "\n" + index.sku;
                                }
                            }
                            oldCustomerCode = currentCustomerCode;
                        }
                        // Every call whose customer has a record gets its date and products.
                        // Nothing is removed, so the export keeps all results.
                        for (int i = 0; i < pListCallling.Count; i++)
                        {
                            if (dictionarySaleHistory.ContainsKey(pListCallling[i].customerCode))
                            {
                                pListCallling[i].firstBuyingDate = dictionarySaleHistory[pListCallling[i].customerCode].firstBuyingDate;
                                pListCallling[i].firstBuyingDateSpecified = true;
                                pListCallling[i].firstProduct = dictionarySaleHistory[pListCallling[i].customerCode].firstProduct;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the name GetSaleHistoryForCustomerCalling, so log
                    // entries from this method and that one read alike.
                    LogUtil.WriteLog("An exception in GetSaleHistoryForCustomerCalling " + ex.Message + "\n" + ex.StackTrace,
                                 LogCategory.General,
                                 System.Diagnostics.TraceEventType.Error);
                }
            }
        }

        #endregion

        #region Survey and question lookups

        /// <summary>
        /// The survey with this number and its questions, in question id order, each carrying the
        /// response type of its answers; the answers themselves are added by
        /// GetSurveyQuestionDetail. A live survey is preferred to a deleted one with the same
        /// number. Null when no survey has the number.
        /// </summary>
        private surveyVO GetQuestionsForSurveyNumber(string pSurveyNumber)
        {
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var survey = dbContext.survey_tbl.Where(s => s.survey_number == pSurveyNumber).OrderBy(s => s.delete_flag).FirstOrDefault();
                // The conversion runs inside the using block because ConvertToSurveyVO queries the
                // same context, which is disposed when the block ends.
                return survey == null ? null : ConvertToSurveyVO(dbContext, survey);
            }
        }

        /// <summary>
        /// Copies the survey's fields onto a new surveyVO and adds its questions, sorted by
        /// question id. Each question's responseType is taken from the first answer row found for
        /// it, and is the type's default when the question has no answers. Answers themselves are
        /// not attached here. The context passed in must still be open.
        /// </summary>
        private surveyVO ConvertToSurveyVO(RmsEntities dbContext, survey_tbl survey)
        {
            surveyVO surVO = new surveyVO();
            surVO.surveyId = survey.survey_id;
            surVO.surveyIdSpecified = true;
            surVO.surveyNumber = survey.survey_number;
            surVO.description = survey.description;
            // surveyGroupSpecified stays false when the survey has no group, so no group value is
            // sent.
            if (survey.survey_group.HasValue)
            {
                surVO.surveyGroup = survey.survey_group.Value;
                surVO.surveyGroupSpecified = true;
            }
            surVO.surveyType = survey.survey_type;
            surVO.updateDate = survey.update_date;
            surVO.updateDateSpecified = true;
            surVO.deleteFlag = survey.delete_flag;

            long surveyId = survey.survey_id;
            // Questions come through the survey_question_tbl link rows, and ToList runs the query
            // while the context is open. A question linked twice to the survey appears twice.
            var questions = (from sq in dbContext.survey_question_tbl
                             join q in dbContext.question_tbl on sq.question_id equals q.question_id
                             where sq.survey_id == surveyId
                             orderby q.question_id
                             select q).ToList();
            List<long> questionIds = questions.Select(q => q.question_id).ToList();
            // A question's type is the type of its answers, which all carry the same one.
            var responseTypes = dbContext.response_tbl.Where(r => questionIds.Contains(r.question_id))
                                                      .Select(r => new { r.question_id, r.response_type })
                                                      .ToList();
            // questionIds follows the same order as questionVOs. ToSurveyDTO reads it back into
            // surveyQuestions.
            surVO.questionIds = questionIds.Select(id => (long?)id).ToArray();
            surVO.questionVOs = questions.Select(q => new questionVO
            {
                questionId = q.question_id,
                questionIdSpecified = true,
                description = q.description,
                imagePath = q.image_path,
                questionGroup = q.question_group,
                responseType = responseTypes.Where(r => r.question_id == q.question_id).Select(r => r.response_type).FirstOrDefault(),
                updateDate = q.update_date,
                updateDateSpecified = true
            }).ToArray();
            return surVO;
        }

        /// <summary>
        /// The survey with its questions and their answers, and the number of results kept at
        /// this store. Null when the survey does not exist.
        /// </summary>
        public SurveyDTO GetSurveyById(long surveyId)
        {
            surveyVO surVO = null;
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var survey = dbContext.survey_tbl.Where(s => s.survey_id == surveyId).FirstOrDefault();
                if (survey != null)
                {
                    // Converted inside the using block because ConvertToSurveyVO reads questions
                    // and answer types through this context.
                    surVO = ConvertToSurveyVO(dbContext, survey);
                }
            }
            return ToSurveyDTO(surVO);
        }

        /// <summary>
        /// Same as GetSurveyById, for the survey number.
        /// </summary>
        public SurveyDTO GetSurveyByNumber(string surveyNumber)
        {
            return ToSurveyDTO(GetQuestionsForSurveyNumber(surveyNumber));
        }

        /// <summary>
        /// Completes a surveyVO and turns it into a SurveyDTO: it adds answers to every question,
        /// counts the results stored at this store, transforms the VO, and sets the question id
        /// list. A null VO gives null, so unknown surveys pass through GetSurveyById and
        /// GetSurveyByNumber as null.
        /// </summary>
        private SurveyDTO ToSurveyDTO(surveyVO surVO)
        {
            if (surVO == null)
            {
                return null;
            }
            GetSurveyQuestionDetail(ref surVO);
            surVO.totalResponse = GetSurveyResponse(surVO.surveyNumber);
            surVO.totalResponseSpecified = true;
            SurveyDTO surveyDTO = SurveyTranformer.TransformToFullSurveyDTO(BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance, surVO);
            // Null ids are dropped. ConvertToSurveyVO always sets questionIds, so the array is
            // present here.
            surveyDTO.surveyQuestions = surVO.questionIds.Where(id => id.HasValue).Select(id => id.Value).ToList();
            return surveyDTO;
        }

        /// <summary>
        /// The question with its answers and the surveys that use it. Null when it does not exist.
        /// </summary>
        public QuestionDTO GetQuestionById(long questionId)
        {
            // The question and the ids of the surveys linking to it are read inside the context.
            // Its answers are loaded afterwards through GetResponseForQuestion, which gets its own
            // context from the provider.
            questionVO questVO = null;
            List<SurveyQuestionDTO> surveyQuestions = null;
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var question = dbContext.question_tbl.Where(q => q.question_id == questionId).FirstOrDefault();
                if (question == null)
                {
                    // Returning inside the using block still disposes the context.
                    return null;
                }
                questVO = new questionVO();
                questVO.questionId = question.question_id;
                questVO.questionIdSpecified = true;
                questVO.description = question.description;
                questVO.imagePath = question.image_path;
                questVO.questionGroup = question.question_group;
                questVO.updateDate = question.update_date;
                questVO.updateDateSpecified = true;
                surveyQuestions = dbContext.survey_question_tbl.Where(sq => sq.question_id == questionId)
                                           .Select(sq => new SurveyQuestionDTO { surveyId = sq.survey_id, questionId = sq.question_id })
                                           .ToList();
            }
            GetResponseForQuestion(questVO);
            // The question's responseType is taken from its first answer. With no answers it stays
            // unset.
            if (questVO.responseVOs != null && questVO.responseVOs.Length > 0)
            {
                questVO.responseType = questVO.responseVOs[0].responseType;
            }
            QuestionDTO questionDTO = SurveyTransformer.TransformToQuestionDTO(BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance, questVO, true);
            questionDTO.SurveyQuestionDTOs = surveyQuestions;
            return questionDTO;
        }

        /// <summary>
        /// Questions are numbered by their id, so the number is the id written out; a number that
        /// is not one gives null.
        /// </summary>
        public QuestionDTO GetQuestionIdByNumber(string questionIdNumber)
        {
            long questionId;
            // The number is trimmed before parsing, so " 0042 " gives 42. Text that is not an
            // integer, or is too large for a long, gives null before any query runs.
            if (string.IsNullOrWhiteSpace(questionIdNumber) || !long.TryParse(questionIdNumber.Trim(), out questionId))
            {
                return null;
            }
            return GetQuestionById(questionId);
        }

        #endregion

        #region Question

        /// <summary>
        /// Builds, without running it, the query for all questions, optionally narrowed by a
        /// substring of the description and by question group. A null channel or "-1" means every
        /// group. CountQuestion and SearchQuestion share it, so the count matches the pages.
        /// </summary>
        private IQueryable<question_tbl> CreateCriteriaQuestionList(questionSCO questionCondition)
        {
            var listQuestion = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.question_tbl.Select(s => s);

            if (!string.IsNullOrWhiteSpace(questionCondition.advancedSearchText))
            {
                // Contains becomes SQL LIKE on the description. Whitespace-only text applies no
                // filter.
                listQuestion = listQuestion.Where(s => s.description.Contains(questionCondition.advancedSearchText));
            }
            if (questionCondition.channel != null && !questionCondition.channel.Equals("-1"))
            {
                listQuestion = listQuestion.Where(s => s.question_group.Equals(questionCondition.channel));
            }
            return listQuestion;
        }
        /// <summary>
        /// Counts the questions SearchQuestion pages through, using the same criteria.
        /// </summary>
        public long CountQuestion(questionSCO questionCondition)
        {
            using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                return CreateCriteriaQuestionList(questionCondition).Count();
            }
        }
        /// <summary>
        /// Returns one page of questions, most recently updated first. CreateDate is filled from
        /// update_date. Errors go through the "General" policy and are thrown again.
        /// </summary>
        public List<QuestionDTO> SearchQuestion(questionSCO questionCondition)
        {
            List<QuestionDTO> listQuestion = new List<QuestionDTO>();
            try
            {
                using (RmsEntities dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var queryResult = CreateCriteriaQuestionList(questionCondition);

                    // Pages are numbered from 1: currentPage 3 with maxResult 25 skips 50 rows and
                    // takes 25.
                    int skipColumn = (questionCondition.currentPage - 1) * questionCondition.maxResult;
                    int takeColumn = questionCondition.maxResult;

                    var lstQuestion = queryResult.OrderByDescending(c => c.update_date).Skip(skipColumn).Take(takeColumn).ToList();
                    if (lstQuestion != null && lstQuestion.Count > 0)
                    {
                        QuestionDTO questionVO = null;
                        foreach (var question in lstQuestion)
                        {
                            questionVO = new QuestionDTO();
                            questionVO.Description = question.description;
                            questionVO.ImagePath = question.image_path;
                            questionVO.QuestionGroup = question.question_group;
                            questionVO.QuestionId = question.question_id;
                            questionVO.CreateDate = question.update_date;
                            listQuestion.Add(questionVO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return listQuestion;
        }

        /// <summary>
        /// Deletes a question row outright, unlike surveys, which are only flagged. Returns 0 when
        /// no question has the id, 1 when a survey still links to it (nothing is deleted), and 2
        /// after the row has been removed and saved.
        /// </summary>
        public int DeleteQuestion(long questionId)
        {
            // This uses its own new context instead of the shared CALDAVIOEntities.
            using (RmsEntities _entities = new RmsEntities())
            {
                var question = _entities.question_tbl.Where(p => p.question_id == questionId).FirstOrDefault();
                if (question != null)
                {
                    // Any link row blocks deletion, including links from surveys that are flagged
                    // as deleted.
                    var countResult = _entities.survey_question_tbl.Where(p => p.question_id == questionId).LongCount();
                    if (countResult > 0)
                    {
                        return 1;
                    }
                    _entities.question_tbl.Remove(question);
                    _entities.SaveChanges();
                    return 2;
                }
            }
            return 0;
        }

        #endregion
    }
}
