/*
 * Forwards customer, feedback, member card, earning point, gift and purchase history requests to a
 * remote customer web service. Most methods follow one shape: write a "Begin" trace, fetch and
 * cast a service proxy into the shared `ws` field, make one remote call, write an "End" trace and
 * return what the service sent back. Error handling takes a few forms. Some methods rethrow only
 * typed failures, some pass failures to the "Server Policy" exception policy, and some log at
 * priority 4 and rethrow everything. Two methods skip the service proxy: `exportCustomers` posts a
 * report request and parses JSON, and `DownloadAttachment` fetches bytes over HTTP with Basic
 * credentials. `GetAddress` and `addOnetimeCustomerDefault` do their work locally before or
 * without any remote call.
 */
using System;
using System.Net.Mime;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCustomerService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;
using RestSharp.Extensions;
using WcfCustomerService = BriviRen.WSProxy.WcfCustomerService;
using WcfCatalogService = BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.Services.CustomerServices
{
    /// <summary>
    /// The only state is the log writer and the last proxy fetched. Each override builds no data of
    /// its own and returns the remote result unchanged, or a default when an exception is
    /// swallowed.
    /// </summary>
    public class CALDAVIOCustomerService : ISSMCustomerService
    {
        /// <summary>
        /// Resolved once per instance in the constructor. Every progress trace uses category
        /// "General" at priority 2, and the caught-exception traces in the rethrow-all methods use
        /// priority 4.
        /// </summary>
        protected LogWriter logWriter;
        /// <summary>
        /// Reassigned at the start of nearly every remote method and read right after, so at any
        /// moment it holds the proxy from the most recent call on this instance.
        /// `searchCustomerForClosing` is the one remote method that does not set it.
        /// </summary>
        private WcfCustomerService.CustomerWSClient ws;

        public CALDAVIOCustomerService()
        {
            // The writer is looked up in the Enterprise Library container here, so later methods
            // can log without resolving it again.
            logWriter = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }
        public override customerVO[] searchCustomers(String p_fieldName, String p_value)
        {
            var proxy = GetWsProxy<WcfCustomerService.CustomerWS>();
            return null;
        }

        public override customer_tbl getCustomer(Int64 id)
        {
            return null;
        }

        public override bool deleteCustomer(Int64 id)
        {
            return false;
        }

        public override bool saveCustomer(customer_tbl p_customer)
        {
            return false;
        }

        /// <summary>
        /// Sends the customer to the service and returns the object the service sends back, not the
        /// argument passed in.
        /// </summary>
        public override customerVO addCustomer(customerVO customer)
        {
            string message = "Begin add customer...";
            logWriter.Write(message, "General", 2);

            // `GetWsProxy` is asked for the `CustomerWS` contract, and the result is cast to
            // `CustomerWSClient` so it fits the field's type. A proxy of any other concrete type
            // would fail here with an `InvalidCastException`, before the try block.
            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            customerVO ret = null;
            try
            {
                // Only this call is guarded. A failure to get or cast the proxy escapes without
                // passing through the filter below.
                ret = ws.addCustomer(customer);
            }
            catch (Exception ex)
            {
                // Business faults and missing-endpoint errors are rethrown with their own types.
                // Any other exception ends the catch without a throw, so execution reaches the
                // "End" trace and `null` is returned.
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
            }



            message = "End add customer";
            logWriter.Write(message, "General", 2);
            return ret;

        }

        /// <summary>
        /// Returns the number of customers matching the criteria, as computed by the service.
        /// </summary>
        public override long countCustomers(WcfCustomerService.customerSCO searchCriteria)
        {
            string message = "Begin count customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();          
            // Starts at 0 so a swallowed exception yields a count of 0 rather than an unassigned
            // value.
            long ret = 0;
            try
            {
                ret = ws.countCustomers(searchCriteria);
            }
            catch (Exception ex)
            {
                // An unreachable endpoint is rethrown as is. Anything else goes to the "Server
                // Policy" policy, whose `HandleException` result decides the outcome. If it
                // returns true, the bare `throw;` rethrows the original exception with its stack
                // trace. If it returns false, the method falls through and returns 0.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count customer";
            logWriter.Write(message, "General", 2);
            return ret;
        }

        /// <summary>
        /// Passes the whole id array to the service in one call. Nothing is returned, so success is
        /// known only by the absence of an exception.
        /// </summary>
        public override void deleteCustomers(long[] ids)
        {
            string message = "Begin delete customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
          
            try
            {
                ws.deleteCustomers(ids);
            }
            catch (Exception ex)
            {
                // Same filter as `countCustomers`. If the policy does not ask for a rethrow, the
                // "End" trace is still written as though the delete completed.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End delete customer";
            logWriter.Write(message, "General", 2);
        }

        /// <summary>
        /// Overload that takes a criteria object. It returns the service's array unchanged, or
        /// `null` when the policy swallows the exception.
        /// </summary>
        public override customerVO[] searchCustomers(customerSCO searchCriteria)
        {
            string message = "Begin search customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            customerVO[] ret = null;
            try
            {
                ret = ws.searchCustomers(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }


            message = "End search customer";
            logWriter.Write(message, "General", 2);
            return ret;

        }

        /// <summary>
        /// Business faults and endpoint errors are rethrown with their types; every other exception
        /// is rethrown as well.
        /// </summary>
        public override void updateCustomer(customerVO customer)
        {
            string message = "Begin update customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            
            try
            {
                // There is no return value to check. Any failure from this call leaves through one
                // of the three throws below, so the "End" trace is written only after a successful
                // call.
                ws.updateCustomer(customer);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else
                    throw;
            }

            message = "End update customer";
            logWriter.Write(message, "General", 2);
        }

      
        /// <summary>
        /// Looks up one customer by code through the service. It returns `null` when the policy
        /// swallows a failure, and otherwise returns whatever the service sends, which may also be
        /// `null`.
        /// </summary>
        public override customerVO getCustomerByCode(string code)
        {
            string message = "Begin get customer by code...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            customerVO ret = null;
            try
            {
                ret = ws.getCustomerByCode(code);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End get customer by code";
            logWriter.Write(message, "General", 2);
            return ret;
        }

        /// <summary>
        /// Calls the service operation `searchPurchasingHistoryItem`, the same one used by the
        /// override of that name further down. Both methods therefore return the same data for the
        /// same criteria.
        /// </summary>
        public override purchasingHistoryVO searchPurchasingHistory(saleReceiptSCO searchCriteria)
        {
            string message = "Begin search purchasing history...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            purchasingHistoryVO ret = null;
            try
            {
                ret = ws.searchPurchasingHistoryItem(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search purchasing history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// No traces are written here. The proxy is fetched inside the try, so a failure to get or
        /// cast it is also caught and rethrown.
        /// </summary>
        public override customerVO[] GenerateMemberCardID(string[] codes)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient) this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.generateMemberCardID(codes);
            }
            catch (Exception ex)
            {
                // Typed business faults are rethrown through a cast, and all others through `throw
                // ex`. Either way every exception leaves the method.
                if (ex is System.ServiceModel.FaultException<WcfCatalogService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCatalogService.BusinessException>;
                else { throw ex; }
            }
        }

        /// <summary>
        /// Returns true unless the exception leaves the method. Endpoint errors and customer
        /// business faults are rethrown, and so is any other exception.
        /// </summary>
        public override bool ImportCustomer(dataFile data, Int64 jobId)
        {
            // The proxy fetch sits inside the try, so a cast failure takes the general catch and
            // is rethrown by the bare `throw`.
            try
            {
                ws = (WcfCustomerService.CustomerWSClient) this.GetWsProxy<WcfCustomerService.CustomerWS>();
                // The data file and job id go to the service unchanged. The remote operation
                // returns nothing, so the `true` below reflects only that no exception occurred.
                ws.importAdjustCustomer(data, jobId);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            { throw ex; }
            catch(Exception ex)
            {
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                throw;
            }
                return true;
        }

        /// <summary>
        /// Returns membership history rows matching the criteria, or `null` when the policy
        /// swallows a failure.
        /// </summary>
        public override membershipHistoryVO[] searchMembershipHistory(membershipHistorySCO searchCriteria)
        {
            string message = "Begin search membership history...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            membershipHistoryVO[] ret = null;
            try
            {
                ret = ws.searchMembershipHistory(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search membership history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Counts purchasing history entries for sale receipt criteria.
        /// `countPurchasingHistoryItem` takes the same criteria type but calls a different remote
        /// operation.
        /// </summary>
        public override long countPurchasingHistory(saleReceiptSCO searchCriteria)
        {
            string message = "Begin count purchasing history...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countPurchasingHistory(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End  count purchasing history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Pairs with `searchMembershipHistory` and takes the same criteria type, so a caller can
        /// page with one count and one search.
        /// </summary>
        public override long countMembershipHistory(membershipHistorySCO searchCriteria)
        {
            string message = "Begin count membership history...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countMembershipHistory(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count membership history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Passes both the criteria and the `task` integer to `generateMemberCard` unchanged. No
        /// value of `task` is checked or changed here.
        /// </summary>
        public override memberCardVO[] generateMemberCard(memberCardSCO searchCriteria, Int32 task)
        {
            string message = "Begin search member card...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            memberCardVO[] ret = null;
            try
            {
                ret = ws.generateMemberCard(searchCriteria, task);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search member card";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Counts member cards matching the criteria. It returns 0 if the policy swallows the
        /// exception.
        /// </summary>
        public override long countMemberCard(memberCardSCO searchCriteria)
        {
            string message = "Begin count member card...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countMemberCard(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count member card";
            logWriter.Write(message, "General", 2);

            return ret;
        }
        /// <summary>
        /// The result comes straight from inside the try. The lines after the catch run only when
        /// the policy handles an exception without asking for a rethrow, and in that case `null` is
        /// returned.
        /// </summary>
        public override purchasingHistoryVO searchPurchasingHistoryItem(saleReceiptSCO searchCriteria)
        {
            string message = "Begin search purchasing history item...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();

            try
            {
                return ws.searchPurchasingHistoryItem(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search purchasing history item";
            logWriter.Write(message, "General", 2);
            return null;
        }

        /// <summary>
        /// Counts items for sale receipt criteria. Like the other counts, it falls back to 0 when
        /// the exception is swallowed.
        /// </summary>
        public override long countPurchasingHistoryItem(saleReceiptSCO searchCriteria)
        {
            string message = "Begin count purchasing history item...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countPurchasingHistoryItem(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count purchasing history item";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Builds a new client with its parameterless constructor, so the endpoint comes from the
        /// application's WCF configuration instead of `GetWsProxy`. The `ws` field is left as it
        /// was. Every failure is logged at priority 4 with the full exception text and then
        /// rethrown.
        /// </summary>
        public override customerVO[] searchCustomerForClosing(customerSCO searchCriteria)
        {
            try
            {
                return new WcfCustomerService.CustomerWSClient().searchCustomersForClosing(searchCriteria);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchCustomerForClosing, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

        }

        /// <summary>
        /// The two codes are passed to the remote `mergeCustomer` in the same order they arrive,
        /// destination first and source second. Swapping them at the call site changes which
        /// customer is the target.
        /// </summary>
        public override void mergeCustomer(string desCustomerCode, string srcCustomerCode)
        {
            string message = "Begin merge customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            try
            {
                ws.mergeCustomer(desCustomerCode, srcCustomerCode);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End merge customer";
            logWriter.Write(message, "General", 2);
        }

        /// <summary>
        /// No begin or end traces are written. Any exception, including a proxy cast failure, is
        /// logged at priority 4 and rethrown.
        /// </summary>
        public override customerVO[] searchCustomersForAdding(customerSCO searchCriteria)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient) this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchCustomersForAdding(searchCriteria);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchCustomerForAdding, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

        }

        /// <summary>
        /// Count counterpart of `searchCustomersForAdding`, with the same criteria type and the
        /// standard policy filter.
        /// </summary>
        public override long countCustomersForAdding(customerSCO searchCriteria)
        {
            string message = "Begin count customer for adding...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countCustomersForAdding(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count customer for adding";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Calls the remote `countEarningPoints` with earning point history criteria. The trace
        /// text is shared with `countCustomersForAdding`, so the log alone cannot tell these two
        /// calls apart.
        /// </summary>
        public override long searchEarningPointsCount(earningPointHistorySCO customerSco)
        {
            string message = "Begin count customer for adding...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countEarningPoints(customerSco);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count customer for adding";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Search counterpart of `searchEarningPointsCount`. It logs and rethrows every failure
        /// instead of consulting the exception policy.
        /// </summary>
        public override earningPointHistoryVO[] searchEarningPoints(earningPointHistorySCO customerSco)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchEarningPoints(customerSco);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchCustomerForAdding, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        /// <summary>
        /// Calls `countPurchaseHistory`, which takes customer criteria. It is a separate operation
        /// from `countPurchasingHistory`, which takes sale receipt criteria.
        /// </summary>
        public override long searchCustomerPurchaseHistoryCount(customerSCO customerSco)
        {
            string message = "Begin count purchasing history ...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countPurchaseHistory(customerSco);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count purchasing history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Returns the array from `searchPurchaseHistory` directly. Any failure is logged with the
        /// full exception text and rethrown.
        /// </summary>
        public override customerPurchaseHistoryVO[] searchCustomerPurchaseHistory(customerSCO customerSco)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchPurchaseHistory(customerSco);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchCustomerForAdding, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

        }

        //Gift
        public override long searchCustomerGiftHistoryCount(giftHistorySCO customerSco)
        {
            // Calls the same remote `countGiftHistory` as `countGiftHistory` further down. The two
            // differ only in their trace text.
            string message = "Begin count purchasing history ...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countGiftHistory(customerSco);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count purchasing history";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Calls the same remote `searchGiftHistory` as the `searchGiftHistory` override below, and
        /// returns purchase history value objects.
        /// </summary>
        public override customerPurchaseHistoryVO[] searchCustomerGiftHistory(giftHistorySCO customerSco)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchGiftHistory(customerSco);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchCustomerForAdding, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

        }

        /// <summary>
        /// Returns the feedback object the service sends back. It returns `null` when an exception
        /// other than the two typed ones is caught.
        /// </summary>
        public override feedbackVO addFeedback(feedbackVO feedbackVO)
        {
            string message = "Begin add feedback...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            feedbackVO addFeedback = null;
            try
            {
                addFeedback = ws.addFeedback(feedbackVO);
            }
            catch (Exception ex)
            {
                // Every caught exception, whatever its type, is first written with its message and
                // stack trace through the static `Logger`, not through `logWriter`.
                Logger.Write(String.Format("An Exception in addFeedback : {0}\n{1}", ex.Message, ex.StackTrace), "General");
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
            }

            message = "End add feedback";
            logWriter.Write(message, "General", 2);
            return addFeedback;

        }

        /// <summary>
        /// Counts feedback entries for the criteria. It returns 0 if the policy swallows a failure.
        /// </summary>
        public override long countFeedback(feedbackSCO searchCriteria)
        {
            string message = "Begin count customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countFeedback(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count customer";
            logWriter.Write(message, "General", 2);
            return ret;
        }

        /// <summary>
        /// Returns feedback view rows. The element type differs from the `feedbackVO` type used by
        /// add and update.
        /// </summary>
        public override feedbackVOView[] searchFeedback(feedbackSCO searchCriteria)
        {
            string message = "Begin search feedback...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            feedbackVOView[] ret = null;
            try
            {
                ret = ws.searchFeedback(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search feedback";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Business faults and endpoint errors are rethrown with their types; every other exception
        /// is rethrown as well.
        /// </summary>
        public override void updateFeeback(feedbackVO feedbackVO)
        {
            string message = "Begin update feedback...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            try
            {
                // As with `updateCustomer`, success is signalled only by returning without an
                // exception. Every failure is rethrown by one of the three branches below.
                ws.updateFeedback(feedbackVO);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else
                    throw;
            }

            message = "End update feedback";
            logWriter.Write(message, "General", 2);
        }

        /// <summary>
        /// Returns true as soon as the remote delete returns. False, together with the "End" trace,
        /// is reached only when the policy handles an exception without asking for a rethrow.
        /// </summary>
        public override bool deleteFeedback(long id)
        {
            string message = "Begin delete feedback...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
          
            try
            {
                ws.deleteFeedback(id);
                return true;
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End delete feedback";
            logWriter.Write(message, "General", 2);
            return false;
        }

        public override void deleteFeedbacks(long[] ids)
        {

        }

        /// <summary>
        /// Business faults and endpoint errors are rethrown with their types; every other exception
        /// is rethrown as well.
        /// </summary>
        public override void addOnetimeCustomer(onetimeCustomerVO oneTimeCustomer)
        {
            string message = "Begin add one customer...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();            
            try
            {
                // No result is returned. Business faults, missing endpoints and all other
                // exceptions propagate to the caller.
                ws.addOnetimeCustomer(oneTimeCustomer);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else
                    throw;
            }

            message = "End add one time customer";
            logWriter.Write(message, "General", 2);
        }

      
        /// <summary>
        /// Builds a one-time customer record for the given code and saves it through
        /// `addOnetimeCustomer`, so it fails in the same ways.
        /// </summary>
        public override void addOnetimeCustomerDefault(string customerCode)
        {
            var oneTimeCustomer = new onetimeCustomerVO();
            oneTimeCustomer.customerCode = customerCode;            
            // The type, sex and status codes and the last name are fixed literals, written as is
            // for every default one-time customer.
            oneTimeCustomer.customerType = 0x01;
            oneTimeCustomer.lastName = "Khách Vãng Lai";
            oneTimeCustomer.sex = 0;
            oneTimeCustomer.status = 0x01;
            ((baseVO)oneTimeCustomer).updateDate = DateTime.Now;
            // The store code comes from the configured store ID, so the record is tied to
            // whichever store this process is configured for.
            oneTimeCustomer.storeCode = Config.GetInstance.Store.ID;
            addOnetimeCustomer(oneTimeCustomer);
        }
        /// <summary>
        /// duplicateFields names the fields to compare. The service returns the existing customers
        /// that match checkedCustomer on them. A failed call is passed on to the caller.
        /// </summary>
        public override customerVO[] checkDuplicatedCustomer(string[] duplicateFields, customerVO checkedCustomer)
        {
            customerVO[] ret = null;
            string message = "Begin check customer duplicate...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();      
            try
            {
                // The remote operation name is spelled `checkDupliatedCustomer`, and it must stay
                // that way to match the generated proxy.
                ret = ws.checkDupliatedCustomer(duplicateFields,checkedCustomer);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.FaultException<WcfCustomerService.BusinessException>)
                    throw ex as System.ServiceModel.FaultException<WcfCustomerService.BusinessException>;
                else if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else
                    throw;
            } 

            message = "End check customer duplicate";
            logWriter.Write(message, "General", 2);    
            return ret;
        }

        /// <summary>
        /// Calls the remote `searchGiftServiceCardHistory` and returns one `eWalletVO`, or `null`
        /// if the policy swallows the exception.
        /// </summary>
        public override eWalletVO searchServiceCardHistory(WcfCustomerService.eWalletSCO sco)
        {
            string message = "Begin search ewallet...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            eWalletVO ret = null;
            try
            {
                ret = ws.searchGiftServiceCardHistory(sco);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End search ewallet";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Counts gift history entries. It uses the same remote operation as
        /// `searchCustomerGiftHistoryCount`.
        /// </summary>
        public override long countGiftHistory(giftHistorySCO giftSCO)
        {
            string message = "Begin count gift...";
            logWriter.Write(message, "General", 2);

            ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            long ret = 0;
            try
            {
                ret = ws.countGiftHistory(giftSCO);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End count gift";
            logWriter.Write(message, "General", 2);

            return ret;
        }

        /// <summary>
        /// Logs any failure at priority 4 and rethrows it. No policy is consulted.
        /// </summary>
        public override customerPurchaseHistoryVO[] searchGiftHistory(giftHistorySCO giftSCO)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchGiftHistory(giftSCO);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchGiftHistory, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }
        /// <summary>
        /// Builds a one-line address locally. Each non-blank part is joined with " , ", and
        /// `address1` always comes first, followed by a space. For example, address1 "12", street
        /// "Main", a blank ward, district "D1", a null province and country "X" give "12 Main , D1
        /// , X". When country is blank, the result ends with " , ".
        /// </summary>
        public override String GetAddress(WcfCustomerService.customerVO customer)
        {
            String address = "";
            // A null `address1` adds nothing before the space, giving a leading " ". A null
            // `customer` throws `NullReferenceException` here.
            address = customer.address1+" ";
            if (!String.IsNullOrWhiteSpace(customer.street))
                address = address + customer.street + " , ";

            if (!String.IsNullOrWhiteSpace(customer.ward))
                address = address + customer.ward + " , ";

            if (!String.IsNullOrWhiteSpace(customer.district))
                address = address + customer.district + " , ";

            if (!String.IsNullOrWhiteSpace(customer.province))
                address = address + customer.province + " , ";

            if (!String.IsNullOrWhiteSpace(customer.country))
                address += customer.country;
             
            return address;
        }
        /// <summary>
        /// Sends the customer code and date unchanged to `getEarningPoint` and returns its result.
        /// Failures are logged and rethrown.
        /// </summary>
        public override WcfCustomerService.earningPointVO GetEarningPoint(String CustomerCode, DateTime date)
        {
            earningPointVO vo = null;
           
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                vo = ws.getEarningPoint(CustomerCode, date);               
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::searchGiftHistory, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

            return vo;
        }

        /// <summary>
        /// Passes the scheduler object and the immediate-run flag to the remote
        /// `customerNotGetBackScheduler`. Its traces go through `LogUtil` rather than `logWriter`.
        /// </summary>
        public override void SchedulerOldCustomer(schedulerVO schedulerObj, Boolean runImmedidate)
        {
            LogUtil.WriteLog("Begin SchedulerOldCustomer", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                ws.customerNotGetBackScheduler(schedulerObj, runImmedidate);
            }
            catch (Exception ex)
            {
                // The "General" policy is run only for its side effects. Its return value is
                // ignored, and the exception is rethrown regardless.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End SchedulerOldCustomer", LogCategory.General, System.Diagnostics.TraceEventType.Information);

        }

        /// <summary>
        /// Does not use the WCF proxy. It sends the criteria to a report endpoint and parses the
        /// string it gets back as a JSON array of customers.
        /// </summary>
        public override customerVO[] exportCustomers(customerSCO searchCriteria)
        {
            string message = "Begin export customer...";
            logWriter.Write(message, "General", 2);

            customerVO[] ret = null;
            try
            {
                // The response is requested as a raw `String`, so the JSON text is parsed below
                // rather than by the request helper.
                var rs = ServiceBase.SendReportRequest<String, customerSCO>("/services/report/exportCustomer", null, null, searchCriteria, false, true);
                // Date fields in the JSON must match "yyyyMMdd HH:mm:ss", which is eight date
                // digits, a space, then a 24-hour time. Dates in other formats make
                // deserialization throw, and that exception goes to the filter below.
                var isoDateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyyMMdd HH:mm:ss" };
                ret = JsonConvert.DeserializeObject<customerVO[]>(rs, isoDateTimeConverter);
            }
            catch (Exception ex)
            {
                if (ex is System.ServiceModel.EndpointNotFoundException)
                    throw ex as System.ServiceModel.EndpointNotFoundException;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy")) { throw; }
            }

            message = "End export customer";
            logWriter.Write(message, "General", 2);
            return ret;
        }

        /// <summary>
        /// Downloads one attachment as a byte array over plain HTTP instead of WCF. It returns
        /// `null` when any step fails.
        /// </summary>
        public override Byte[] DownloadAttachment(long attachmentId)
        {
            System.Net.HttpWebResponse response = null;
            byte[] file = null;
            // These `ServicePointManager` settings are process-wide. They apply to every later
            // `HttpWebRequest` in the process, not just this one.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
            try
            {
                // The URL is the configured server URL plus a fixed path and the numeric id. For
                // example, id 42 appends "/services/resource/getattachment/42".
                String url = BriviRen.Framework.Config.GetInstance.Terminal.ServerURL + "/services/resource/getattachment/" + attachmentId.ToString();
                System.Net.CredentialCache cache = new System.Net.CredentialCache();
                // The credential is registered for this exact URI under the "Basic" scheme, so the
                // cache supplies it only for this request's address.
                cache.Add(new Uri(url), "Basic",
                    new System.Net.NetworkCredential(BriviRen.Framework.Constants._serverUser4Authorize, BriviRen.Framework.Constants._serverPass4Authorize));
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                request.Credentials = cache;
                // With pre-authentication, the Basic header is sent on the first request instead
                // of waiting for a 401 challenge.
                request.PreAuthenticate = true;
                response = (System.Net.HttpWebResponse)request.GetResponse();
                var streamRes = response.GetResponseStream();
                // The whole response body is copied into memory before being returned, so the
                // attachment's size is bounded only by available memory.
                using (var ms = new System.IO.MemoryStream())
                {
                    streamRes.CopyTo(ms);
                    file = ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                // The policy's return value is ignored, so every failure, including HTTP error
                // statuses thrown as `WebException`, ends with `file` still `null`.
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
            finally
            {
                // Closing the response in `finally` releases the connection even when reading the
                // stream throws.
                if (response != null)
                    response.Close();
            }
            return file;
        }
        /// <summary>
        /// Returns the remote member card search result directly. Every failure is logged at
        /// priority 4 and rethrown.
        /// </summary>
        public override memberCardVO[] SearchMemberCard(memberCardSCO sco)
        {
            try
            {
                ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
                return ws.searchMemberCard(sco);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::SearchMemberCard, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

        }
        /// <summary>
        /// Sends the customer to the remote `generateConsentUrl` and returns the string it
        /// produces. The proxy fetch sits outside the try, so a cast failure skips the priority-4
        /// log.
        /// </summary>
        public override string GenerateConsentUrl(customerVO customerVO)
        {
            this.logWriter.Write("Begin Generate Consent URL", "General", 2);

            this.ws = (WcfCustomerService.CustomerWSClient)this.GetWsProxy<WcfCustomerService.CustomerWS>();
            string url = null;
            try
            {
                url = ws.generateConsentUrl(customerVO);
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("CALDAVIOCustomerService::GenerateConsentUrl, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }

            this.logWriter.Write("End Generate Consent URL", "General", 2);

            return url;
        }
    }
}
