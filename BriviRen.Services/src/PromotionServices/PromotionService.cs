/*
 * Wraps each promotion and voucher operation of the web service in a method that writes a begin
 * and an end entry to the "General" log category at priority 2 around one call on a fresh client.
 * The counts, searches and the lookup by code rethrow an unreachable endpoint at once, hand any
 * other failure to the policy, and fall back to their default result, still writing the end entry.
 * The adding, updating, deleting, submitting, generating and importing calls have no handler, so a
 * failure skips the end entry. DownloadAttachment bypasses the client and reads the bytes with an
 * HttpWebRequest.
 */
using System;
using System.ServiceModel;
using BriviRen.WSProxy.WcfPromotionService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Services.PromotionServices
{
    /// <summary>
    /// Promotion and voucher calls to the remote promotion web service. Searches and counts hand
    /// a failure to the "Server Policy" and return null or 0 when the policy absorbs it; calls that
    /// change data give every failure back to the caller, so a screen can show the server's
    /// BusinessException.
    /// </summary>
    public class PromotionService : IPromotionService
    {
        /// <summary>
        /// The log writer that every method uses for its begin and end entries.
        /// </summary>
        protected LogWriter logWriter;

        public PromotionService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// A fresh web service client for each call, addressed to the terminal's server and
        /// carrying the current user's credentials; its wrapper methods take and return the bare
        /// values.
        /// </summary>
        private PromotionWSClient Client
        {
            // The cast expects GetWsProxy to hand back the generated PromotionWSClient for the
            // PromotionWS contract; any other proxy type fails here with an InvalidCastException.
            get { return (PromotionWSClient)GetWsProxy<PromotionWS>(); }
        }

        #region Promotion

        /// <summary>
        /// If the policy absorbs a failure, result keeps its starting 0, so the caller gets the
        /// same answer as for a search with no matches.
        /// </summary>
        public override long countPromotion(promotionRuleSCO searchCriteria)
        {
            logWriter.Write("Begin count promotion...", "General", 2);
            long result = 0;
            try
            {
                result = Client.countPromotion(searchCriteria);
            }
            catch (EndpointNotFoundException)
            {
                // Caught ahead of the general handler so an unreachable server never goes through
                // the policy and always reaches the caller.
                throw;
            }
            catch (Exception ex)
            {
                // A true return from HandleException asks for a rethrow; the bare throw keeps the
                // original stack trace.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            // Also reached after an absorbed failure, so an end entry alone does not show that the
            // call succeeded.
            logWriter.Write("End count promotion", "General", 2);
            return result;
        }

        public override promotionRuleVO[] searchPromotion(promotionRuleSCO searchCriteria)
        {
            logWriter.Write("Begin search promotion...", "General", 2);
            // Stays null when the policy absorbs a failure.
            promotionRuleVO[] result = null;
            try
            {
                result = Client.searchPromotion(searchCriteria);
            }
            catch (EndpointNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End search promotion", "General", 2);
            return result;
        }

        public override long AddPromotion(promotionRuleVO addPromotion)
        {
            logWriter.Write("Begin add promotion...", "General", 2);
            // Returns the id the server sent back for the new promotion.
            long id = Client.addPromotion(addPromotion);
            logWriter.Write("End add promotion", "General", 2);
            return id;
        }

        public override void UpdatePromotion(promotionRuleVO updatePromotion)
        {
            logWriter.Write("Begin update promotion...", "General", 2);
            Client.updatePromotion(updatePromotion);
            logWriter.Write("End update promotion", "General", 2);
        }

        public override void DeletePromotions(long[] ids)
        {
            logWriter.Write("Begin delete promotions...", "General", 2);
            // All ids go to the server in one call.
            Client.deletePromotions(ids);
            logWriter.Write("End delete promotions", "General", 2);
        }

        /// <summary>
        /// Sends the allocation file of promotion id to the server.
        /// </summary>
        public override void UploadAllocatedData(long id, dataFile dataFile)
        {
            logWriter.Write("Begin upload allocated data...", "General", 2);
            // The upload goes through the service's updatePromotionAllocated operation.
            Client.updatePromotionAllocated(id, dataFile);
            logWriter.Write("End upload allocated data", "General", 2);
        }

        public override dataFile SubmitPromotion(promotionRuleVO submitPromotion)
        {
            logWriter.Write("Begin submit promotion...", "General", 2);
            dataFile result = Client.submitPromotion(submitPromotion);
            logWriter.Write("End submit promotion", "General", 2);
            return result;
        }

        public override promotionRuleVO getPromotionByCode(string couponCode)
        {
            logWriter.Write("Begin get promotion by code...", "General", 2);
            // Stays null when the policy absorbs a failure; the argument goes to the server as the
            // promotion's code.
            promotionRuleVO result = null;
            try
            {
                result = Client.getPromotionByCode(couponCode);
            }
            catch (EndpointNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End get promotion by code", "General", 2);
            return result;
        }

        /// <summary>
        /// Fetches an attachment from the server's resource path with Basic authentication, as the
        /// customer service does. Returns null when the request or the read fails.
        /// </summary>
        public override byte[] DownloadAttachment(long attachmentId)
        {
            System.Net.HttpWebResponse response = null;
            byte[] file = null;
            // ServicePointManager settings are process-wide, so this line and the next also apply
            // to every later connection the program opens.
            System.Net.ServicePointManager.Expect100Continue = true;
            // SystemDefault leaves the choice of TLS version to the operating system.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
            try
            {
                // For attachment id 42 this appends "/services/resource/getattachment/42" to the
                // terminal's server URL.
                String url = BriviRen.Framework.Config.GetInstance.Terminal.ServerURL + "/services/resource/getattachment/" + attachmentId.ToString();
                System.Net.CredentialCache cache = new System.Net.CredentialCache();
                // The Basic credentials come from fixed constants, not from the signed-in user,
                // and are registered for exactly this URL.
                cache.Add(new Uri(url), "Basic",
                    new System.Net.NetworkCredential(BriviRen.Framework.Constants._serverUser4Authorize, BriviRen.Framework.Constants._serverPass4Authorize));
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                request.Credentials = cache;
                request.PreAuthenticate = true;
                response = (System.Net.HttpWebResponse)request.GetResponse();
                // The whole attachment is copied into memory before it is returned.
                var streamRes = response.GetResponseStream();
                using (var ms = new System.IO.MemoryStream())
                {
                    streamRes.CopyTo(ms);
                    file = ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                // The result of HandleException is ignored, so no failure is rethrown; file stays
                // null whether the request or the copy failed, because ToArray is never reached.
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
            finally
            {
                // Closing the response in finally releases the connection on both the success and
                // the failure path.
                if (response != null)
                {
                    response.Close();
                }
            }
            return file;
        }

        #endregion

        #region Voucher

        public override void DeleteVoucher(long voucherId)
        {
            logWriter.Write("Begin delete voucher...", "General", 2);
            Client.deleteVoucher(voucherId);
            logWriter.Write("End delete voucher", "General", 2);
        }

        public override voucherGiftVO[] GenerateVoucher(voucherMasterVO sco)
        {
            logWriter.Write("Begin generate voucher...", "General", 2);
            // Returns the gifts the server generated for this voucher master.
            voucherGiftVO[] result = Client.generateVoucher(sco);
            logWriter.Write("End generate voucher", "General", 2);
            return result;
        }

        public override dataFile SubmitVoucher(voucherMasterVO submitVoucher)
        {
            logWriter.Write("Begin submit voucher...", "General", 2);
            dataFile result = Client.submitVoucher(submitVoucher);
            logWriter.Write("End submit voucher", "General", 2);
            return result;
        }

        public override voucherMasterVO[] SearchVoucher(voucherMasterSCO searchCriteria)
        {
            logWriter.Write("Begin search voucher...", "General", 2);
            // Stays null when the policy absorbs a failure.
            voucherMasterVO[] result = null;
            try
            {
                result = Client.searchVoucher(searchCriteria);
            }
            catch (EndpointNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End search voucher", "General", 2);
            return result;
        }

        public override long CountVoucher(voucherMasterSCO searchCriteria)
        {
            logWriter.Write("Begin count voucher...", "General", 2);
            // Stays 0 when the policy absorbs a failure.
            long result = 0;
            try
            {
                result = Client.countVoucher(searchCriteria);
            }
            catch (EndpointNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End count voucher", "General", 2);
            return result;
        }

        /// <summary>
        /// Asks the server to delete the master voucher with this code.
        /// </summary>
        public override void DeleteVoucherRequest(string voucherCode)
        {
            logWriter.Write("Begin delete voucher request...", "General", 2);
            Client.deleteVoucherRequest(voucherCode);
            logWriter.Write("End delete voucher request", "General", 2);
        }

        /// <summary>
        /// Imports voucher gifts and returns the rows the server rejected; null or an empty array
        /// when none was.
        /// </summary>
        public errorImportVO[] importVoucher(voucherGiftVO[] couponGifts)
        {
            // Declared without override, so a caller holding only an IPromotionService reference
            // does not reach this method.
            logWriter.Write("Begin import voucher...", "General", 2);
            errorImportVO[] result = Client.importVoucher(couponGifts);
            logWriter.Write("End import voucher", "General", 2);
            return result;
        }

        #endregion
    }
}
