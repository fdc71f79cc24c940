/*
 * Forwards purchasing operations (orders, order lines, goods receipts, ASNs, variances,
 * replenishment programs, PO planning, PO requests and SIT mapping) to a WCF purchase proxy. Most
 * operations write a begin message, fetch a proxy into the shared ws field, make one proxy call
 * and write an end message. Failures are handled the same way in most operations:
 * EndpointNotFoundException is rethrown, and any other exception goes to the Enterprise Library
 * "Server Policy", which either rethrows it or swallows it so the method returns a default such as
 * null or 0. From addVariance onward, most calls go through the reflection helpers Get and Invoke.
 * These look up a proxy method by name, let business faults through as they are, and pass other
 * failures to PassOnCallFailure. Line search and line count are built on the client from the order
 * search, and the import methods report success as a bool instead of throwing.
 */
using System;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.Services.PurchaseServices
{
    using BriviRen.WSProxy.WcfPurchaseService;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Holds no state besides the log writer and the most recently fetched proxy, so every
    /// operation can be called on its own in any order.
    /// </summary>
    public class PurchaseService : IPurchaseService
    {
        /// <summary>
        /// Resolved once from the Enterprise Library container. Messages go to the "General"
        /// category at priority 2, and reflected calls log under "Procurement".
        /// </summary>
        protected LogWriter logWriter;
        /// <summary>
        /// Every operation assigns a fresh proxy here before it uses it, so no method depends on a
        /// proxy left by an earlier call. The field keeps only the last one fetched.
        /// </summary>
        private PurchaseWSClient ws;

        public PurchaseService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// Unlike most operations here, this one fetches the proxy inside the try, so a failure
        /// while obtaining it also goes through the endpoint check and the policy. If a failure is
        /// swallowed, poOrders keeps its initial null and the end message is not written.
        /// </summary>
        public override purchaseOrderVO[] searchPurchaseOrder(purchaseOrderSCO pOrderSearch)
        {
            purchaseOrderVO[] poOrders = null;
            try
            {
                string message = "Begin search purchase order list...";
                logWriter.Write(message, "General", 2);
                ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                poOrders = ws.searchPurchaseOrder(pOrderSearch);
                message = "End search purchase order list";
                logWriter.Write(message, "General", 2);

            }
            catch (Exception exception)
            {
                // An unreachable endpoint bypasses the policy, so callers get it as
                // EndpointNotFoundException whatever the policy is configured to do.
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }

                // HandleException returns true when Server Policy asks for a rethrow, and then the
                // original exception is rethrown. When it returns false, the exception is
                // swallowed and the method goes on to return null.
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            return poOrders;
        }

        /// <summary>
        /// The proxy is fetched outside the try, so a failure while getting it reaches the caller
        /// without the policy. When the policy swallows a failure from the delete call, the end
        /// message is still written.
        /// </summary>
        public override void deletePurchaseOrder(long id)
        {
            string msg = "Begin delete purchase order...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.deletePurchaseOrder(id);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            msg = "End delete purchase order";
            logWriter.Write(msg, "General", 2);
        }

        public override purchaseOrderDetailVO[] searchPurchaseOrderItem(purchaseOrderSCO pOrderSearch)
        {
            string message = "Begin search purchase order item...";
            logWriter.Write(message, "General", 2);
            // The lines of the orders the same criteria find, order by order; null when the order
            // search gives null.
            purchaseOrderVO[] poOrders = searchPurchaseOrder(pOrderSearch);
            message = "End search purchase order item";
            logWriter.Write(message, "General", 2);
            // Orders whose detail array is null are dropped before flattening, so SelectMany never
            // sees a null. Example: three orders with 2, null and 1 lines give one array of 3
            // details, kept in order sequence.
            return poOrders == null ? null : poOrders.Where(x => x.purchaseOrderDetailVOs != null).SelectMany(x => x.purchaseOrderDetailVOs).ToArray();
        }

        /// <summary>
        /// All ids go to the service in a single remote call. deletePoRequests, by contrast, makes
        /// one call per id.
        /// </summary>
        public override void deletePurchaseOrders(long[] ids)
        {
            string msg = "Begin delete purchase orders...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.deletePurchaseOrders(ids);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            msg = "End delete purchase orders";
            logWriter.Write(msg, "General", 2);
        }

        /// <summary>
        /// Counts on the client rather than with a dedicated remote count: every matching line is
        /// fetched and then counted.
        /// </summary>
        public override long countPurchaseOrderItem(purchaseOrderSCO pOrderSearch)
        {
            string message = "Begin count purchase order item...";
            logWriter.Write(message, "General", 2);
            // The number of lines searchPurchaseOrderItem gives for the same criteria.
            purchaseOrderDetailVO[] items = searchPurchaseOrderItem(pOrderSearch);
            // A null line list counts as 0, and this includes one caused by a swallowed search
            // failure. Example: orders with 4 and 5 lines give 9.
            long value = items == null ? 0 : items.Length;
            message = "End count purchase order item";
            logWriter.Write(message, "General", 2);
            return value;
        }

        public override long countPurchaseOrder(purchaseOrderSCO pOrderSearch)
        {
            string message = "Begin count purchase order...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            // Stays 0 when the policy swallows a failure, so a result of 0 may mean no matches or
            // a swallowed error.
            long po = 0;

            try
            {
                po = ws.countPurchaseOrder(pOrderSearch);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }

                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End count purchase order";
            logWriter.Write(message, "General", 2);
            return po;
        }

        private static void importPurchaseOrderCallback(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when import purchase order: {0}", e.Error);

            var businessExp = e.Error as FaultException<BusinessException>;
            if (businessExp != null)
            {
                throw businessExp;
            }

            ExceptionPolicy.HandleException(e.Error, "Server Policy");
        }

        private static void appendPurchaseOrderItemCallback(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when append purchase: {0}", e.Error);
        }

        /// <summary>
        /// Calls the synchronous proxy method and returns only after the append has finished or
        /// failed. dataFile, purchaseOrderId and jobId are passed through unchanged.
        /// </summary>
        public override void appendPurchaseOrderItemAsync(dataFile dataFile, long purchaseOrderId, long jobId)
        {
            string message = "Begin append purchase order item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.appendPurchaseOrderItem(dataFile, purchaseOrderId, jobId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }

                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End append purchase order item";
            logWriter.Write(message, "General", 2);
        }

        private static void replacePurchaseOrderCallback(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when replace purchase: {0}", e.Error);
        }

        /// <summary>
        /// Also synchronous. jobId is passed through unchanged as the third argument of
        /// replacePurchaseOrder.
        /// </summary>
        public override void replacePurchaseOrderAsync(dataFile dataFile, long purchaseOrderId, long jobId)
        {
            string message = "Begin replace purchase order item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.replacePurchaseOrder(dataFile, purchaseOrderId, jobId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End replace purchase order item";
            logWriter.Write(message, "General", 2);
        }

        /// <summary>
        /// The whole detail array goes to the service in one call. A swallowed failure still leads
        /// to the end message.
        /// </summary>
        public override void updatePurchaseOrderItem(purchaseOrderDetailVO[] purchaseOrderId)
        {
            string msg = "Begin update purchase order item...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.updatePurchaseOrderItem(purchaseOrderId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }

                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            msg = "End update purchase order item";
            logWriter.Write(msg, "General", 2);
        }

        /// <summary>
        /// Returns the dataFile the service produces for the updated order, or null when the policy
        /// swallows a failure.
        /// </summary>
        public override dataFile updatePurchaseOrder(purchaseOrderVO purchaseOrder)
        {
            string message = "Begin update purchase order ...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                // This end message is written before the remote call runs, so it appears in the
                // log even when the call then fails.
                message = "End update purchase order";
                logWriter.Write(message, "General", 2);
                return ws.updatePurchaseOrder(purchaseOrder);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            return null;
        }

        public override void deleteVendor(long id)
        {
            string msg = "Begin delete vendor...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            msg = "End delete vendor";
            logWriter.Write(msg, "General", 2);
        }

        public override void deleteVendors(long[] ids)
        {
            string msg = "Begin delete vendors...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            msg = "End delete vendors";
            logWriter.Write(msg, "General", 2);
        }

        /// <summary>
        /// When the policy swallows a failure, the result is null rather than an empty array, so
        /// callers must check for null.
        /// </summary>
        public override goodsReceiptVO[] searchReceipts(goodsReceiptSCO goodReceiptSearch)
        {
            string message = "Begin search good receipt...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            goodsReceiptVO[] goodReceipts = null;

            try
            {
                goodReceipts = ws.searchReceipts(goodReceiptSearch);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End search good receipt";
            logWriter.Write(message, "General", 2);

            return goodReceipts;
        }

        /// <summary>
        /// Asks the service for the count directly. It returns 0 both for no matches and for a
        /// swallowed failure.
        /// </summary>
        public override long countReceipts(goodsReceiptSCO receiptSearch)
        {
            string message = "Begin count goodsreceipt...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            long rows = 0;

            try
            {
                rows = ws.countReceipts(receiptSearch);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            message = "End count goodsreceipt";
            logWriter.Write(message, "General", 2);
            return rows;
        }

        private static void importReceiptsCallback(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                Console.WriteLine("Error when import goodreceipt: {0}", e.Error);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches receipt items for the criteria in one call. The result is null when a failure is
        /// swallowed.
        /// </summary>
        public override goodsReceiptItemVO[] searchReceiptItems(goodsReceiptSCO searchCriteria)
        {
            string message = "Begin search good receipt item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            goodsReceiptItemVO[] goodReceipts = null;

            try
            {
                goodReceipts = ws.searchReceiptItems(searchCriteria);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End search goodsreceipt item";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// Same pattern as countReceipts, using the service's item-level count.
        /// </summary>
        public override long countReceiptItems(goodsReceiptSCO searchCriteria)
        {
            string message = "Begin count goodsreceipt item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            long value = 0;

            try
            {
                value = ws.countReceiptItems(searchCriteria);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End count goodsreceipt item";
            logWriter.Write(message, "General", 2);
            return value;
        }

        /// <summary>
        /// Forwards to the proxy method countASN. The result is 0 on a swallowed failure.
        /// </summary>
        public override long countAsn(asnSCO searchASN)
        {
            string message = "Begin count asn item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            long value = 0;

            try
            {
                value = ws.countASN(searchASN);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            message = "End count asn item";
            logWriter.Write(message, "General", 2);
            return value;
        }

        /// <summary>
        /// Forwards to searchASN. The local variable name has no effect on what is returned: an
        /// asnVO array, or null.
        /// </summary>
        public override asnVO[] searchAsn(asnSCO searchASN)
        {
            string message = "Begin search asn item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            asnVO[] goodReceipts = null;

            try
            {
                goodReceipts = ws.searchASN(searchASN);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End search asn item";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// All ids go in a single deleteASN call, so the service sees them as one request.
        /// </summary>
        public override void deleteASNs(long[] asnIds)
        {
            string msg = "Begin delete ASNs...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.deleteASN(asnIds);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            msg = "End delete ASNs";
            logWriter.Write(msg, "General", 2);
        }

        /// <summary>
        /// Returns the service's ASN for the id, or null when the policy swallows a failure.
        /// </summary>
        public override asnVO getASN(long asnId)
        {
            string msg = "Begin get ASN...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            asnVO asn = null;
            try
            {
                asn = ws.getASN(asnId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            msg = "End get ASN";
            logWriter.Write(msg, "General", 2);
            return asn;
        }

        /// <summary>
        /// Returns the goods receipt as the service sends it back after adding it, not the object
        /// that was passed in. The result is null on a swallowed failure.
        /// </summary>
        public override goodsReceiptVO addGoodsReceipt(goodsReceiptVO _goodsReceipt)
        {
            string msg = "Begin add GoodsReceipt...";
            logWriter.Write(msg, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            goodsReceiptVO gr = null;
            try
            {
                gr = ws.addGoodsReceipt(_goodsReceipt);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            msg = "End add goods receipt";
            logWriter.Write(msg, "General", 2);
            return gr;
        }

        /// <summary>
        /// Looks up one goods receipt by id and returns null on a swallowed failure.
        /// </summary>
        public override goodsReceiptVO getGoodsReceipt(long goodReceiptId)
        {
            string message = "Begin get good receipt...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            goodsReceiptVO goodReceipts = null;
            try
            {
                goodReceipts = ws.getGoodsReceipt(goodReceiptId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            message = "End get good receipt";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// As in searchPurchaseOrder, the proxy is fetched inside the try, so a proxy failure is
        /// handled by the same endpoint check and policy as the call itself.
        /// </summary>
        public override goodsReceiptDiscrepancyReportVO[] getGoodsReceiptInfoForDiscrepancyReport(long goodReceiptId)
        {
            string message = "Begin get goodsReceiptDiscrepancyReportVO...";
            logWriter.Write(message, "General", 2);
            goodsReceiptDiscrepancyReportVO[] goodReceipts = null;
            try
            {
                ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                goodReceipts = ws.getGoodsReceiptInfoForDiscrepancyReport(goodReceiptId);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }
            message = "End get goodsReceiptDiscrepancyReportVO";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// Reports success as a bool instead of throwing. Any exception is logged with its message
        /// and stack trace through the static Logger facade, and the method returns false. This
        /// includes EndpointNotFoundException and a failure to get the proxy. Nothing here goes
        /// through the exception policy.
        /// </summary>
        public override bool ImportASN(dataFile dataFile, long jobId)
        {
            bool result = false;
            logWriter.Write("Begin import ASNs", "General", 2);
            try
            {
                ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                ws.importASN(dataFile, jobId);
                result = true;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in ImportASN : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return result;
        }

        private static void ImportASNsCallBack(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when import ASNs: {0}", e.Error);
        }

        /// <summary>
        /// Its begin and end log texts are the same ones that searchReceiptItems and searchAsn
        /// write, so these log lines alone do not show which operation ran.
        /// </summary>
        public override goodsReceiptItemVO[] generateGRFromAsn(string[] asnNumbers)
        {
            string message = "Begin search good receipt item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            goodsReceiptItemVO[] goodReceipts = null;

            try
            {
                goodReceipts = ws.generateGRFromAsn(asnNumbers);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End search asn item";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// Sends the imported rows to the service in one call and returns the receipt items it
        /// generates, or null on a swallowed failure.
        /// </summary>
        public override goodsReceiptItemVO[] generateGRFromFile(grImportItemVO[] items)
        {
            string message = "Begin search good receipt item...";
            logWriter.Write(message, "General", 2);
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            goodsReceiptItemVO[] goodReceipts = null;

            try
            {
                goodReceipts = ws.generateGRFromFile(items);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            message = "End search asn item";
            logWriter.Write(message, "General", 2);
            return goodReceipts;
        }

        /// <summary>
        /// Calls a proxy method chosen by name at run time, with param as the full argument array.
        /// It is used when the fixed argument layout of Get does not fit.
        /// </summary>
        private object Invoke(string method, object[] param)
        {
            var message = string.Format("Begin method {0} >>", method);
            logWriter.Write(message, "Procurement");
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            object rs = null;
            try
            {
                // GetMethod(string) finds public methods only. An unknown name gives null and the
                // call is skipped. A name that matches several overloads throws
                // AmbiguousMatchException, which reaches PassOnCallFailure directly.
                var methodInfo = ws.GetType().GetMethod(method);
                if (methodInfo != null)
                {
                    // Reflection wraps any exception thrown by the proxy method in a
                    // TargetInvocationException, which is why the catch below looks at
                    // InnerException. For a void method the result is null.
                    rs = methodInfo.Invoke(ws, param);
                }
            }
            catch (Exception ex)
            {
                // The inner exception is logged too, because the real service error sits there
                // when the call went through reflection.
                logWriter.Write(string.Format("Error try to invoke method:{0}\n{1}\n{2}\n{3}", method, ex.Message, ex.StackTrace, ex.InnerException), "Procurement");

                // The exact-type test means only an actual TargetInvocationException is unwrapped
                // here. Errors from reflection itself, such as a wrong argument count, skip this
                // branch.
                if (ex.GetType() == typeof(System.Reflection.TargetInvocationException))
                {
                    var businessExp = ex.InnerException as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfPurchaseService.BusinessException>;
                    if (businessExp != null)
                    {
                        // Business faults escape as they are. Other failures go through the
                        // exception policy, and a missing endpoint is rethrown.
                        throw businessExp;
                    }
                }

                // Reached for every failure except a business fault. If the policy swallows the
                // failure, execution continues to the end log and returns null.
                PassOnCallFailure(ex);
            }

            message = string.Format("End method {0} >>", method);
            logWriter.Write(message, "Procurement", 2);

            // Null here has several causes: the method name was not found, the target returns
            // void, or a failure was swallowed. Callers that need a value must turn null into
            // their own default.
            return rs;
        }

        /// <summary>
        /// A failure of a reflected call, unwrapped from its TargetInvocationException, is handled
        /// as the direct calls handle theirs: a missing endpoint is rethrown, and any other failure
        /// goes to "Server Policy", which decides whether it is rethrown.
        /// </summary>
        private static void PassOnCallFailure(Exception ex)
        {
            // Example: a TargetInvocationException wrapping EndpointNotFoundException gives cause
            // = the inner exception, which is rethrown at once. A TargetParameterCountException
            // has no wrapper and is used as it is.
            var cause = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
            if (cause is EndpointNotFoundException)
            {
                throw cause;
            }
            // When the policy returns false, this method returns normally and the calling helper
            // carries on as if the call had produced null.
            if (ExceptionPolicy.HandleException(cause, "Server Policy"))
            {
                throw cause;
            }
        }

        /// <summary>
        /// Reflection helper for proxy methods that take one to three arguments: sco, then param,
        /// then param1, as many as the target method takes. A null sco is still passed as the first
        /// argument. A null param or param1 is passed as null in its position.
        /// </summary>
        private object Get<SCOObject>(SCOObject sco, string method, object param = null, object param1 = null)
        {
            // Begin messages use the "Procurement" category with no priority. The end message
            // below adds priority 2.
            var message = string.Format("Begin method {0} >>", method);
            logWriter.Write(message, "Procurement");
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            object rs = null;
            try
            {
                var methodInfo = ws.GetType().GetMethod(method);
                if (methodInfo != null)
                {
                    // The argument count follows the target method's parameter list, so an
                    // optional argument that is legitimately null is still passed in its position.
                    var paramCount = methodInfo.GetParameters().Length;
                    // Example: refreshRational passes programId, brandCode and varianceIds. The
                    // target has three parameters, so all three are sent in that order. A target
                    // with more than three parameters, or none, gets a wrong-sized array, and
                    // Invoke throws TargetParameterCountException.
                    if (paramCount > 2)
                    {
                        rs = methodInfo.Invoke(ws, new object[] { sco, param, param1 });
                    }
                    else if (paramCount == 2)
                    {
                        // A two-parameter target takes sco and param, and param1 is dropped. Any
                        // other target with fewer parameters gets sco alone.
                        rs = methodInfo.Invoke(ws, new object[] { sco, param });
                    }
                    else
                        rs = methodInfo.Invoke(ws, new object[] { sco });
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Error try to invoke method:{0}\n{1}\n{2}\n{3}", method, ex.Message, ex.StackTrace, ex.InnerException), "Procurement");

                if (ex.GetType() == typeof(System.Reflection.TargetInvocationException))
                {
                    var businessExp = ex.InnerException as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfPurchaseService.BusinessException>;
                    if (businessExp != null)
                    {
                        throw businessExp;
                    }
                }

                // Same handoff as in Invoke: a business fault was already rethrown above, so only
                // endpoint, policy and reflection failures arrive here.
                PassOnCallFailure(ex);
            }

            message = string.Format("End method {0} >>", method);
            logWriter.Write(message, "Procurement", 2);

            return rs;
        }

        /// <summary>
        /// vo is cast with as, so an argument that is not a varianceVO is sent as null. Add
        /// operations return -1 when no result comes back.
        /// </summary>
        public override long addVariance(Object vo)
        {
            var childRs = this.Get(vo as varianceVO, "addVariance");
            if (childRs != null)
            {
                // Unboxing requires the boxed result to be exactly a long. Any other numeric type
                // throws InvalidCastException here, outside the helper's exception handling.
                return (long)childRs;
            }

            return -1;
        }

        /// <summary>
        /// Returns 0 when Get gives null, that is, when the method is missing or a failure was
        /// swallowed.
        /// </summary>
        public override long countVariance(varianceSCO sco)
        {
            var childRs = Get(sco, "countVariance");
            if (childRs != null)
            {
                return (Int64)childRs;
            }
            return 0;
        }

        /// <summary>
        /// The as cast yields null both for a null result and for a result of a different array
        /// type.
        /// </summary>
        public override varianceVO[] searchVariance(varianceSCO sco)
        {
            return Get(sco, "searchVariance") as varianceVO[];
        }

        public override void deleteVariance(long id)
        {
            // The id is boxed and passed as the single argument. Failures other than business
            // faults go through the exception policy.
            Get(id, "deleteVariance");
        }

        /// <summary>
        /// Update operations fall back to 0 rather than the -1 used by the add operations, so
        /// callers cannot tell these fallbacks apart by the same value.
        /// </summary>
        public override long updateVariance(Object vo)
        {
            var childRs = Get(vo as varianceVO, "updateVariance");
            if (childRs != null)
            {
                return (long)childRs;
            }

            return 0;
        }

        public override poPlanningVO GetPoPlanningByVariance(long id, string counterCode)
        {
            // The id is the first argument and counterCode the second. A null counterCode is
            // passed as null.
            return Get(id, "getPoPlanningByVariance", counterCode) as poPlanningVO;
        }

        /// <summary>
        /// Same pattern as addVariance: an argument that is not a replenishmentProgramVO is sent as
        /// null, and a missing result gives -1.
        /// </summary>
        public override long addReplenishmentProgram(Object vo)
        {
            var childRs = Get(vo as replenishmentProgramVO, "addReplenishmentProgram");
            if (childRs != null)
            {
                return (Int64)childRs;
            }

            return -1;
        }

        /// <summary>
        /// Returns the service's long result, or 0 when Get gives null.
        /// </summary>
        public override long updateReplenishmentProgram(Object vo)
        {
            var childRs = Get(vo as replenishmentProgramVO, "updateReplenishmentProgram");
            if (childRs != null)
            {
                return (Int64)childRs;
            }

            return 0;
        }

        /// <summary>
        /// Returns the service's count, or 0 when Get gives null.
        /// </summary>
        public override long countReplenishmentProgram(replenishmentProgramSCO sco)
        {
            var childRs = Get(sco, "countReplenishmentProgram");
            if (childRs != null)
            {
                return (Int64)childRs;
            }
            return 0;
        }

        public override ppItemVO[] getMatchedVariances(string brandCode, long? programId)
        {
            // Invoke is used instead of Get because programId may be null. Invoke passes both
            // positions as they are.
            var child = new object[] { brandCode, programId };
            return Invoke("getMatchedVariances", child) as ppItemVO[];
        }

        public override ppItemVO[] refreshRational(long programId, string brandCode, long[] varianceIds)
        {
            // Arguments go out in the order programId, brandCode, varianceIds. A null brandCode
            // is passed as null.
            return Get(programId, "refreshRational", brandCode, varianceIds) as ppItemVO[];
        }

        /// <summary>
        /// Null is returned when the call fails quietly or the result is not a
        /// replenishmentProgramVO array.
        /// </summary>
        public override replenishmentProgramVO[] searchReplenishmentProgram(replenishmentProgramSCO sco)
        {
            return Get(sco, "searchReplenishmentProgram") as replenishmentProgramVO[];
        }

        /// <summary>
        /// The id is boxed and sent as the only argument, and any return value is discarded.
        /// </summary>
        public override void deleteReplenishmentProgram(long id)
        {
            Get(id, "deleteReplenishmentProgram");
        }

        /// <summary>
        /// Returns the service's long result for the run, or 0 when Get gives null.
        /// </summary>
        public override long runReplenishmentProgram(replenishmentProgramVO vo)
        {
            var childRs = Get(vo, "runReplenishmentProgram");
            if (childRs != null)
            {
                return (Int64)childRs;
            }
            return 0;
        }

        /// <summary>
        /// Calls the proxy directly, not through Get, because the request needs an extra HTTP
        /// header. Only the call made inside the OperationContextScope carries that header.
        /// </summary>
        public override poPlanningVO previewReplenishmentProgram(replenishmentProgramVO vo)
        {
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                // The scope makes OperationContext.Current refer to a context for this proxy's
                // channel until the using block ends. The outgoing message properties set below
                // therefore apply to the preview call.
                using (var scope = new OperationContextScope(ws.InnerChannel))
                {
                    var httpRequestProperty = new System.ServiceModel.Channels.HttpRequestMessageProperty();
                    // Adds a custom HTTP request header, with this fixed name and value, to the
                    // outgoing preview request.
                    httpRequestProperty.Headers["MyHttpHeader"] = "ReplenishmentCountRequest";
                    OperationContext.Current.OutgoingMessageProperties[
                        System.ServiceModel.Channels.HttpRequestMessageProperty.Name]
                        = httpRequestProperty;

                    System.Xml.Serialization.XmlSerializer xmlSerializer = null;
                    try
                    {
                        xmlSerializer =
                            new System.Xml.Serialization.XmlSerializer(typeof(replenishmentProgramVO));
                    }
                    catch (Exception ex)
                    {
                        BriviRen.Framework.LogUtil.logWriter.Write(ex, "Promotion");
                    }

                    var settings = new System.Xml.XmlWriterSettings
                    {
                        Encoding = new UnicodeEncoding(false, false),
                        Indent = false,
                        OmitXmlDeclaration = false
                    };

                    // Serialization runs before the remote call. An exception here ends the
                    // attempt at the policy, and the preview is never requested.
                    using (var textWriter = new System.IO.StringWriter())
                    {
                        using (var xmlWriter = System.Xml.XmlWriter.Create(textWriter, settings))
                        {
                            xmlSerializer.Serialize(xmlWriter, vo);
                        }
                    }

                    // The service returns a file object. A null file leads to a null result from
                    // this method.
                    var xmlFile = ws.previewReplenishmentProgram(vo);
                    if (xmlFile != null)
                    {
                        // The returned bytes are decoded as UTF-8 text and parsed as JSON into a
                        // poPlanningVO with Json.NET.
                        var dataStr = Encoding.UTF8.GetString(xmlFile.file);
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<poPlanningVO>(dataStr);
                    }
                }
            }
            catch (CommunicationException tex)
            {
                // CommunicationException is the base of EndpointNotFoundException and
                // FaultException, so unreachable endpoints and service faults, business faults
                // included, all reach the caller from here.
                throw tex;
            }
            catch (Exception ex)
            {
                // The return value of HandleException is ignored here, so this method never
                // rethrows after the policy itself and returns null.
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }

            return null;
        }

        /// <summary>
        /// An argument that is not a poPlanningVO is sent as null. A missing result gives -1.
        /// </summary>
        public override long addPoPlanning(object vo)
        {
            var childRs = this.Get(vo as poPlanningVO, "addPoPlanning");
            if (childRs != null)
            {
                return (long)childRs;
            }

            return -1;
        }

        /// <summary>
        /// Returns the service's long result, or 0 when Get gives null.
        /// </summary>
        public override long updatePoPlanning(object vo)
        {
            var childRs = this.Get(vo as poPlanningVO, "updatePoPlanning");
            if (childRs != null)
            {
                return (long)childRs;
            }

            return 0;
        }

        /// <summary>
        /// sco is typed object, so it is sent exactly as given without any cast.
        /// </summary>
        public override long countPoPlanning(object sco)
        {
            var childRs = Get(sco, "countPoPlanning");
            if (childRs != null)
            {
                return (long)childRs;
            }
            return 0;
        }

        /// <summary>
        /// Returns null unless the service result is a poPlanningVO array.
        /// </summary>
        public override poPlanningVO[] searchPoPlanning(object sco)
        {
            return Get(sco, "searchPoPlanning") as poPlanningVO[];
        }

        /// <summary>
        /// The id is boxed and sent as the only argument, and any return value is discarded.
        /// </summary>
        public override void deletePoPlanning(long id)
        {
            Get(id, "deletePoPlanning");
        }

        /// <summary>
        /// An argument that is not a poRequestVO is sent as null. A missing result gives -1.
        /// </summary>
        public override long addPoRequest(Object vo)
        {
            var childRs = Get(vo as poRequestVO, "addPoRequest");
            if (childRs != null)
            {
                return (Int64)childRs;
            }

            return -1;
        }

        /// <summary>
        /// Returns the service's long result, or 0 when Get gives null.
        /// </summary>
        public override long updatePoRequest(Object vo)
        {
            var childRs = Get(vo as poRequestVO, "updatePoRequest");
            if (childRs != null)
            {
                return (Int64)childRs;
            }

            return 0;
        }

        public override poRequestDetailVO getDetailItem(string[] args)
        {
            // Requires exactly two elements. A null args array throws NullReferenceException
            // before the length check can apply.
            if (args.Length != 2)
            {
                throw new ArgumentException("args");
            }

            // A null args[1] is passed as null.
            var child = Get(args[0], "getDetailItem", args[1]);
            return child as poRequestDetailVO;
        }

        /// <summary>
        /// Returns the service's count, or 0 when Get gives null.
        /// </summary>
        public override long countPoRequest(poRequestSCO sco)
        {
            var childRs = Get(sco, "countPoRequest");
            if (childRs != null)
            {
                return (Int64)childRs;
            }
            return 0;
        }

        /// <summary>
        /// Returns null unless the service result is a poRequestVO array.
        /// </summary>
        public override poRequestVO[] searchPoRequest(poRequestSCO sco)
        {
            return Get(sco, "searchPoRequest") as poRequestVO[];
        }

        /// <summary>
        /// Each call is a separate remote request, and deletePoRequests relies on this.
        /// </summary>
        public override void deletePoRequest(long id)
        {
            Get(id, "deletePoRequest");
        }

        public override void deletePoRequests(long[] id)
        {
            if (id != null)
            {
                // Deletes one remote call at a time. A business fault on any id stops the loop,
                // and the ids before it stay deleted. Other failures go through the exception
                // policy per id.
                Array.ForEach(id, x => this.deletePoRequest(x));
            }
        }

        /// <summary>
        /// Forwards to the proxy method convertToPurchaseOrder. Any result is discarded.
        /// </summary>
        public override void convertToPO(BriviRen.WSProxy.WcfPurchaseService.poRequestVO vo)
        {
            Get(vo, "convertToPurchaseOrder");
        }

        /// <summary>
        /// The whole array is passed as one argument to savePOs.
        /// </summary>
        public override void saveManualPO(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] vo)
        {
            Get(vo, "savePOs");
        }

        /// <summary>
        /// The decimal is boxed and sent as the second argument to convertToMultiPurchaseOrder.
        /// </summary>
        public override void splitToMultiPO(BriviRen.WSProxy.WcfPurchaseService.poRequestVO vo, decimal value)
        {
            Get(vo, "convertToMultiPurchaseOrder", value);
        }

        /// <summary>
        /// Forwards to convertToPurchaseRequest. An argument that is not a poPlanningVO is sent as
        /// null, and a missing result gives 0.
        /// </summary>
        public override long createPR(Object vo)
        {
            var childRs = Get(vo as poPlanningVO, "convertToPurchaseRequest");
            if (childRs != null)
            {
                return (long)childRs;
            }
            return 0;
        }

        /// <summary>
        /// Forwards to getPoPlanning. A null or mismatched result gives null.
        /// </summary>
        public override poPlanningVO GetPurchasingPlanning(long id)
        {
            return Get(id, "getPoPlanning") as poPlanningVO;
        }

        /// <summary>
        /// Forwards to getPoRequest. A null or mismatched result gives null.
        /// </summary>
        public override poRequestVO GetPurchasingRequest(long id)
        {
            return Get(id, "getPoRequest") as poRequestVO;
        }

        /// <summary>
        /// Forwards to getPurchaseOrder. A null or mismatched result gives null.
        /// </summary>
        public override purchaseOrderVO GetPurchaseOrder(long id)
        {
            return Get(id, "getPurchaseOrder") as purchaseOrderVO;
        }

        public override decimal? get3AMSOValue(int totalMonth, List<string> counterCode)
        {
            // totalMonth is sent first and the counter codes second, as an array. A boxed decimal
            // unboxes into decimal?, and null stays null. A null list throws here, before any
            // remote call.
            return Get(totalMonth, "calAmso", counterCode.ToArray()) as decimal?;
        }

        public override decimal? getSitValue(List<string> counterCode)
        {
            // The counter codes become the single argument. A null list throws
            // NullReferenceException before the helper runs.
            return Get(counterCode.ToArray(), "calSit") as decimal?;
        }

        /// <summary>
        /// Has no begin or end logging. The quantity is decimal, and 0 covers both an empty result
        /// and a swallowed failure.
        /// </summary>
        public override decimal CountReceivedQty(goodsReceiptSCO sco)
        {
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            decimal value = 0;

            try
            {
                value = ws.countReceivedQty(sco);
            }
            catch (Exception exception)
            {
                if (exception is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)exception;
                }
                if (ExceptionPolicy.HandleException(exception, "Server Policy"))
                {
                    throw;
                }
            }

            return value;
        }

        /// <summary>
        /// Takes no arguments and writes no log. Failures follow the endpoint-then-policy handling.
        /// </summary>
        public override void GenerateServicePoRequest()
        {
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.generateServicePoRequest();
            }
            catch (Exception e)
            {
                if (e is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)e;
                }
                if (ExceptionPolicy.HandleException(e, "Server Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same shape as GenerateServicePoRequest, using the tester request generator.
        /// </summary>
        public override void GenerateTesterPoRequest()
        {
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            try
            {
                ws.generateTesterPoRequest();
            }
            catch (Exception e)
            {
                if (e is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)e;
                }
                if (ExceptionPolicy.HandleException(e, "Server Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards to getDONoList with both arguments unchanged. Null on a swallowed failure.
        /// </summary>
        public override string[] GetDONumberList(string counterCode, int asnStatus)
        {
            ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            string[] listDO = null;
            try
            {
                listDO = ws.getDONoList(counterCode, asnStatus);
            }
            catch (Exception e)
            {
                if (e is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)e;
                }
                if (ExceptionPolicy.HandleException(e, "Server Policy"))
                {
                    throw;
                }
            }

            return listDO;
        }

        public override errorImportVO[] ImportSITMapping(List<BriviRen.WSProxy.WcfPurchaseService.sitVO> sitVOs)
        {
            BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] errorImports = null;

            // A null or empty list returns null without contacting the service, so null can also
            // mean nothing was sent.
            if (sitVOs != null && sitVOs.Count > 0)
            {
                ws = this.GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                try
                {
                    errorImports = ws.importSitMapping(sitVOs.ToArray());
                }
                catch (Exception e)
                {
                    if (e is EndpointNotFoundException)
                    {
                        throw (EndpointNotFoundException)e;
                    }

                    if (ExceptionPolicy.HandleException(e, "Server Policy"))
                    {
                        throw;
                    }
                }
            }

            return errorImports;
        }

        /// <summary>
        /// Returns the full mapping list from the service, or null on a swallowed failure.
        /// </summary>
        public override BriviRen.WSProxy.WcfPurchaseService.sitVO[] GetSITMapping()
        {
            ws = this.GetWsProxy<PurchaseWS>() as PurchaseWSClient;
            BriviRen.WSProxy.WcfPurchaseService.sitVO[] result = null;
            try
            {
                result = ws.getSitMapping();
            }
            catch (Exception e)
            {
                if (e is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)e;
                }
                if (ExceptionPolicy.HandleException(e, "Server Policy"))
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes by receipt number, not by id, in a single remote call.
        /// </summary>
        public override void DeleteGoodsReceipt(string goodsReceiptNumber)
        {
            ws = this.GetWsProxy<PurchaseWS>() as PurchaseWSClient;

            try
            {
                ws.deleteGoodsReceipt(goodsReceiptNumber);
            }
            catch (Exception e)
            {
                if (e is EndpointNotFoundException)
                {
                    throw (EndpointNotFoundException)e;
                }
                if (ExceptionPolicy.HandleException(e, "Server Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same contract as ImportASN: false with a logged message on any exception, and never a
        /// throw or the policy.
        /// </summary>
        public override bool ImportDKSHFile(dataFile file, long jobId)
        {
            bool result = false;
            logWriter.Write("Begin ImportDKSHFile", "General", 2);
            try
            {
                ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                ws.importDKSHShipment(file, jobId);

                result = true;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in ImportDKSHFile : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return result;
        }

        /// <summary>
        /// Returns the service result directly from inside the try, so the end message below is
        /// written only on the failure path.
        /// </summary>
        public override itemDetailVO[] searchItem(itemSCO itemSearchCodition)
        {
            logWriter.Write("Begin get search item", "General", 2);
            try
            {
                ws = GetWsProxy<PurchaseWS>() as PurchaseWSClient;
                return ws.searchItem(itemSearchCodition);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex1)
            {
                throw ex1;
            }
            catch (Exception ex)
            {
                // Logged before the policy runs, so it appears even when the policy then rethrows.
                logWriter.Write("End get search search item", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            return null;
        }
    }
}
