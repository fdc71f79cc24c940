/*
 * Wraps a survey web-service client so callers work with DTOs and lists. Each method calls one
 * operation on the single ws client built in the constructor, and survey and question objects pass
 * through the survey transformer classes using the GenericTransformManager singleton.
 * CountCustomerCalling and SearchCustomerCalling only log a failure and return 0 or null. Every
 * other method passes the exception to the Enterprise Library policy named General and then
 * rethrows it. Where the End log entry sits in a finally block it is written on failure too;
 * otherwise it is written only on success.
 */
using System;
using System.Collections.Generic;
using BriviRen.WSProxy.WcfSurveyService;
using BriviRen.Framework;
using BriviRen.WSProxy;
using BriviRen.Transformer.Survey;
using System.Diagnostics;
using BriviRen.Transformer;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using SurveyProxy = BriviRen.WSProxy.WcfSurveyService.SurveyWS;

namespace BriviRen.Services.SurveyServices
{
	public class CALDAVIOSurveyService : ISurveyService
	{

		/// <summary>
		/// Created once per instance in the constructor and shared by every method below.
		/// </summary>
		private SurveyWSClient ws;


		public CALDAVIOSurveyService()
		{
			// The cast throws InvalidCastException during construction if the proxy returned for
			// SurveyProxy is not a SurveyWSClient.
			ws = (SurveyWSClient)GetWsProxy<SurveyProxy>();
		}

		public override long CountCustomerCalling(customerCallingSCO pSearchSCO)
		{
			// Starts at 0, so a failed remote call returns 0 just as an empty match would, and the
			// caller sees no exception.
			long pCountResult = 0;
			try
			{
				pCountResult = ws.countCustomerCalling(pSearchSCO);
			}
			catch (Exception ex)
			{
				// The failure is logged at Error level with its message and stack trace, then
				// swallowed.
				BriviRen.Framework.LogUtil.WriteLog(string.Format("An Exception in CountCustomerCalling {0}\n{1}", ex.Message, ex.StackTrace)
						  , LogCategory.General, TraceEventType.Error);
			}
			return pCountResult;
		}

		public override List<customerCallingVO> SearchCustomerCalling(customerCallingSCO pSearchSCO)
		{

			// Stays null when the call throws or the service returns null, so callers must handle
			// null as well as an empty list.
			List<customerCallingVO> lstCustomerCalling = null;
			customerCallingVO[] arrCustomerCallingVO = null;
			try
			{
				arrCustomerCallingVO = ws.searchCustomerCalling(pSearchSCO);
			}
			catch (Exception ex)
			{
				BriviRen.Framework.LogUtil.WriteLog(string.Format("An Exception in CountCustomerCalling {0}\n{1}", ex.Message, ex.StackTrace)
						  , LogCategory.General, TraceEventType.Error);
			}
			if (arrCustomerCallingVO != null)
			{
				// An empty array from the service gives an empty list; only a null array leaves
				// the result null.
				lstCustomerCalling = new List<customerCallingVO>(arrCustomerCallingVO);
			}
			return lstCustomerCalling;

		}

		/// <summary>
		/// Unlike SearchCustomerCalling, this method lets failures reach the caller after the
		/// General policy has handled them.
		/// </summary>
		public override List<customerCallingExportSheetVO> GetListCustomerExport(customerCallingSCO pSearchSCO)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin GetListCustomerExport", LogCategory.General, TraceEventType.Information);
			List<customerCallingExportSheetVO> listCustomerExportSheetVO = null;
			try
			{
				customerCallingExportSheetVO[] arrCustomerCallingVO = ws.getExportCustomerCalling(pSearchSCO);
				// A null array from the service returns null, while a zero-length array returns an
				// empty list.
				if (arrCustomerCallingVO != null)
				{
					listCustomerExportSheetVO = new List<customerCallingExportSheetVO>();
					listCustomerExportSheetVO.AddRange(arrCustomerCallingVO);
				}
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			// Sits outside any finally block, so it is logged only when the call succeeds.
			BriviRen.Framework.LogUtil.WriteLog("Begin SearchSurvey", LogCategory.General, TraceEventType.Information);
			return listCustomerExportSheetVO;
		}

		public override SurveyDTO[] SearchSurvey(surveySCO sco)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin SearchSurvey", LogCategory.General, TraceEventType.Information);
			try
			{
				var wsResult = ws.searchSurvey(sco);
				SurveyDTO[] result = null;

				// Null and zero-length results both return null rather than an empty array.
				if (wsResult != null && wsResult.Length > 0)
				{
					result = new SurveyDTO[wsResult.Length];
					SurveyDTO dto = null;
					// Fetched once and reused for every element; for example, three VOs give a
					// three-element array in the same order.
					var transformer = ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance;

					for (int i = 0; i < wsResult.Length; i++)
					{
						dto = SurveyTransformer.TransformToSurveyDTO(transformer, wsResult[i]);
						result[i] = dto;
					}
				}

				return result;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				// Runs after both the return and the rethrow, so End is logged on either path.
				BriviRen.Framework.LogUtil.WriteLog("End SearchSurvey", LogCategory.General, TraceEventType.Information);
			}
		}

		public override long CountSurvey(surveySCO sco)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin CountSurvey", LogCategory.General, TraceEventType.Information);
			try
			{
				// The value is returned from inside try, and the finally block still logs End.
				return ws.countSurvey(sco);
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End CountSurvey", LogCategory.General, TraceEventType.Information);
			}
		}

		public override void SaveSurvey(surveyResultVO savedObj)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin SaveSurvey", LogCategory.General, TraceEventType.Information);
			try
			{
				ws.addSurveyResult(savedObj);
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End SaveSurvey", LogCategory.General, TraceEventType.Information);
			}
		}

		public override SurveyDTO GetSurvey(long surveyId)
		{
			BriviRen.Framework.LogUtil.WriteLog(string.Format("Begin GetSurvey {0}", surveyId), LogCategory.General, TraceEventType.Information);
			try
			{
				surveyVO surveyVO = ws.getSurvey(surveyId);
				// No null check is made here, so whatever getSurvey returns goes straight to
				// TransformToFullSurveyDTO.
				return SurveyTranformer.TransformToFullSurveyDTO(ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance, surveyVO);
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog(string.Format("End GetSurvey {0}", surveyId), LogCategory.General, TraceEventType.Information);
			}
		}

		public override SurveyDTO GetCallingSurvey(string surveyNumber, string customerCode)
		{
			BriviRen.Framework.LogUtil.WriteLog(string.Format("Begin GetCallingSurvey ({0}, {1})", surveyNumber, customerCode), LogCategory.General, TraceEventType.Information);
			try
			{
				SurveyDTO surveyDTO = null;
				surveyVO surveyVO = ws.getCallingSurvey(surveyNumber, customerCode);
				// A null VO means the service found no survey for this number and customer, and
				// the method returns null without transforming.
				if (surveyVO != null)
				{
					surveyDTO = SurveyTranformer.TransformToFullSurveyDTO(ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance, surveyVO);
				}
				return surveyDTO;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog(string.Format("End GetCallingSurvey ({0}, {1})", surveyNumber, customerCode), LogCategory.General, TraceEventType.Information);
			}
		}

		public override void DeleteSurvey(long surveyId)
		{
			BriviRen.Framework.LogUtil.WriteLog(string.Format("Begin DeleteSurvey {0}", surveyId), LogCategory.General, TraceEventType.Information);
			try
			{
				ws.deleteSurvey(surveyId);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog(string.Format("End DeleteSurvey {0}", surveyId), LogCategory.General, TraceEventType.Information);
			}
		}

		public override bool DeleteCustomerCalling(string pSurveynumber, string pCustomerCode, int pProcessType)
		{
			// Becomes true only once the remote call returns; every failure is rethrown, so the
			// method returns true or throws and never returns false.
			bool result = false;
			BriviRen.Framework.LogUtil.WriteLog("Begin DeleteCustomerCalling ", LogCategory.General, TraceEventType.Information);
			try
			{
				ws.deleteCustomerCalling(pCustomerCode, pSurveynumber, pProcessType);
				result = true;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;

			}
			// Logged only on success, because this method has no finally block.
			BriviRen.Framework.LogUtil.WriteLog("End DeleteCustomerCalling ", LogCategory.General, TraceEventType.Information);
			return result;
		}
		

		/// <summary>
		/// Follows the same steps as GetListCustomerExport but takes survey search criteria and
		/// calls getExportSurveyResult.
		/// </summary>
		public override List<customerCallingExportSheetVO> GetListSurveyResultExport(surveySCO pSearchSCO)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin GetListSurveyResultExport", LogCategory.General, TraceEventType.Information);
			List<customerCallingExportSheetVO> listCustomerExportSheetVO = null;
			try
			{
				customerCallingExportSheetVO[] arrCustomerCallingVO = ws.getExportSurveyResult(pSearchSCO);
				// A null array returns null and an empty array returns an empty list.
				if (arrCustomerCallingVO != null)
				{
					listCustomerExportSheetVO = new List<customerCallingExportSheetVO>();
					listCustomerExportSheetVO.AddRange(arrCustomerCallingVO);
				}
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			BriviRen.Framework.LogUtil.WriteLog("Begin GetListSurveyResultExport", LogCategory.General, TraceEventType.Information);
			return listCustomerExportSheetVO;
		}
		public override surveyResultDetailVO[] GetSurveyResultDetailList(string surveyNumber, string customerCode)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin GetSurveyResultDetailList", LogCategory.General, TraceEventType.Information);
			
			surveyResultDetailVO[] arrSurveyResultDetailList = null;
			try
			{
				// The array is returned exactly as the service gives it, null included, with no
				// conversion to DTOs.
				arrSurveyResultDetailList = ws.getSurveyResultDetailList(surveyNumber, customerCode);

			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			BriviRen.Framework.LogUtil.WriteLog("End GetSurveyResultDetailList", LogCategory.General, TraceEventType.Information);
				return arrSurveyResultDetailList;
		}
		public override void AddQuestion(QuestionDTO pQuestionDTO)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin AddQuestion", LogCategory.General, TraceEventType.Information);
			try
			{
				// Builds the VO through the shared transformer before sending it; UpdateQuestion
				// builds it the same way and differs only in the service operation it calls.
				var vo = SurveyTransformer.TransformToQuestonVO(
					BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance,
					pQuestionDTO, true);
				ws.addQuestion(vo);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End AddQuestion", LogCategory.General, TraceEventType.Information);
			}
		}

		public override void UpdateQuestion(QuestionDTO pQuestionDTO)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin UpdateQuestion", LogCategory.General, TraceEventType.Information);
			try
			{
				var vo = SurveyTransformer.TransformToQuestonVO(
					BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance,
					pQuestionDTO, true);
				ws.updateQuestion(vo);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End UpdateQuestion", LogCategory.General, TraceEventType.Information);
			}
		}

		public override void DeleteQuestion(long pQuestionId)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin DeleteQuestion", LogCategory.General, TraceEventType.Information);
			try
			{
				// Only the id is sent, and no local state changes.
				ws.deleteQuestion(pQuestionId);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End DeleteQuestion", LogCategory.General, TraceEventType.Information);
			}
		}

		public override long CountQuestion(questionSCO sco)
		{
			long pCountResult = 0;
			BriviRen.Framework.LogUtil.WriteLog("Begin CountQuestion", LogCategory.General, TraceEventType.Information);
			try
			{
				// The count is returned inside try, and the finally block logs End on both success
				// and failure.
				pCountResult = ws.countQuestion(sco);
				return pCountResult;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End CountQuestion", LogCategory.General, TraceEventType.Information);
			}
		}

		public override QuestionDTO[] SearchQuestion(questionSCO sco)
		{
			QuestionDTO[] questionDTO = null;
			BriviRen.Framework.LogUtil.WriteLog("Begin SearchQuestion", LogCategory.General, TraceEventType.Information);
			try
			{
				var wsResult = ws.searchQuestion(sco);
				// Null and zero-length results both return null, as SearchSurvey does.
				if (wsResult != null && wsResult.Length > 0)
				{
					questionDTO = new QuestionDTO[wsResult.Length];
					QuestionDTO dto = null;
					var transformer = BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance;

					for (int i = 0; i < wsResult.Length; i++)
					{
						// Each service element becomes the DTO at the same index, so order is
						// preserved.
						dto = SurveyTransformer.TransformToQuestionDTO(transformer, wsResult[i], true);
						questionDTO[i] = dto;
					}
				}
				return questionDTO;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End SearchQuestion", LogCategory.General, TraceEventType.Information);
			}
		}

		#region ISurveyService Members


		public override void AddSurvey(SurveyDTO survey)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin AddSurvey", LogCategory.General, TraceEventType.Information);
			try
			{
				// The DTO becomes a surveyVO before the call; UpdateSurvey converts it the same
				// way and then calls updateSurvey instead.
				surveyVO vo = SurveyTransformer.TransformToSurveyVO(
					BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance,
					survey);
				ws.addSurvey(vo);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End AddSurvey", LogCategory.General, TraceEventType.Information);
			}
		}

		public override void UpdateSurvey(SurveyDTO survey)
		{
			BriviRen.Framework.LogUtil.WriteLog("Begin UpdateSurvey", LogCategory.General, TraceEventType.Information);
			try
			{
				// Uses the same conversion as AddSurvey, so a change to the survey mapping affects
				// both methods.
				surveyVO vo = SurveyTransformer.TransformToSurveyVO(
					BriviRen.Transformer.ObjectTransformManager<BriviRen.Transformer.Procurement.Manager.GenericTransformManager>.Instance,
					survey);
				ws.updateSurvey(vo);
				return;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "General");
				throw ex;
			}
			finally
			{
				BriviRen.Framework.LogUtil.WriteLog("End UpdateSurvey", LogCategory.General, TraceEventType.Information);
			}
		}

		#endregion
	}
}
