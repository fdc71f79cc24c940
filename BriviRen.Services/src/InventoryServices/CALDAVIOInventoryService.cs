/*
 * Forwards inventory operations (stock items, counters, transfers, transfer requests, inventory
 * checks, return requests, return orders, imports and exports) to a remote WCF inventory service,
 * plus one configuration lookup on the master-data service. Most methods get a proxy from
 * GetWsProxy, cast it to InventoryWSClient, call the operation of the same purpose and write
 * begin, end or timing entries to the Enterprise Library log. Failure handling follows a few
 * recurring shapes: rethrow CommunicationException and hand any other exception to the "Server
 * Policy" before returning a default value; let the policy decide and rethrow with `throw;`; or
 * have no try block at all. DoSearchInventory builds on getStockItem, and
 * getBriefNameByCounterCode builds on searchInventory. The instance shares a LogWriter and one
 * long-lived inventoryWS proxy, which only getInventoryCheck uses.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using SYSTEM = System.Diagnostics;
using BriviRen.WSProxy;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using dataFile = BriviRen.WSProxy.WcfInventoryService.dataFile;
using BusinessException = BriviRen.WSProxy.WcfInventoryService.BusinessException;

namespace BriviRen.Services.InventoryServices
{
    /// <summary>
    /// Callers must check the defaults as well as catch exceptions. In the common shape, a
    /// TimeoutException is not a CommunicationException, so it goes to the policy and the method
    /// returns null, 0, -1 or false. A server fault, which is a CommunicationException, reaches the
    /// caller instead.
    /// </summary>
    public class CALDAVIOInventoryService : ISSMInventoryService
    {
        /// <summary>
        /// Resolved once in the constructor and used by nearly every method for "General" category
        /// entries; the begin and end entries pass priority 2.
        /// </summary>
        protected LogWriter logWriter;
        /// <summary>
        /// Created in the constructor and kept for the instance's lifetime. Only getInventoryCheck
        /// calls through it; every other method calls GetWsProxy on each invocation.
        /// </summary>
        protected InventoryWS inventoryWS;
        protected inventoryVO _CurrentInventory;
        /// <summary>
        /// Both lookups run here, so a failure to resolve the LogWriter or create the proxy
        /// surfaces when the service is constructed, not on the first call.
        /// </summary>
        public CALDAVIOInventoryService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            inventoryWS = GetWsProxy<InventoryWS>();
        }

        /// <summary>
        /// logic search stocks 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override stockItemVO[] searchStockItem(stockItemSCO condition)
        {
            logWriter.Write("Get stocks list begin ...", "General", 2);

            // The explicit cast throws InvalidCastException if GetWsProxy returns another type.
            // The proxy is taken outside the try so the abort branch can still Close it.
            var proxy = (InventoryWSClient)GetWsProxy<InventoryWS>();
            stockItemVO[] result = null;

            try {
                // The stopwatch times only the remote call, not the cast or the logging around it.
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                result = proxy.searchStockItem( condition );
                swatch.Stop();

                // A null result is logged as 0 items, so the log line cannot fail on an empty
                // reply.
                int count = result != null && result != null ? result.Length : 0;
                logWriter.Write( $"CALDAVIOInventoryService.searchStockItem({condition}) return {count} items with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                // FaultException and EndpointNotFoundException both derive from
                // CommunicationException, so server faults and unreachable endpoints all reach the
                // caller unchanged.
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    // The policy's return value is ignored here, so the method goes on to the end
                    // log and returns null just as for a real empty search.
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            // This line is reached only when no exception escaped the catch block.
            logWriter.Write( "Get stocks list end", "General", 2 );
            return result;
        }

        public override long countStockItem(stockItemSCO condition)
        {
            logWriter.Write("CountStockItem() begin ...", "General", 2);
            long count = 0;
            try {
                count = ((InventoryWSClient) GetWsProxy<InventoryWS>()).countStockItem( condition );
            }
            catch (Exception e) {
                // HandleException returns true when the configured policy asks for a rethrow, and
                // `throw;` then keeps the original stack. When it returns false, count stays 0, so
                // the caller cannot tell a swallowed failure from a real zero.
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "CountStockItem() end", "General", 2 );
            return count;
        }

        public override long countAvailableQuantityForStockItem(stockItemSCO searchCriteria)
        {
            long count = 0;
            // The `as` cast yields null for a non-client proxy, so the next line would then throw
            // NullReferenceException. The method has no try block, so any failure reaches the
            // caller.
            InventoryWSClient proxy = GetWsProxy<InventoryWS>() as InventoryWSClient;
            // Decimal.ToInt32 truncates toward zero and throws OverflowException outside the int
            // range. For example, 12.9 becomes 12. The long return type can therefore never exceed
            // int.MaxValue here.
            count = Decimal.ToInt32(proxy.countAvailableQuantity(searchCriteria));
            logWriter.Write( $"CALDAVIOInventoryService.countAvailableQuantityForStockItem([{searchCriteria}]) return {count}.", "General" );
            return count;
        }

        /// <summary>
        /// Looks up one stock item by inventory code and SKU. It returns null when nothing
        /// matches. There is no try/catch, so service failures reach the caller.
        /// </summary>
        public override stockItemVO getStockItem(string inventoryCode, string sku)
        {
            var swatch = new System.Diagnostics.Stopwatch();
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            logWriter.Write( $"CALDAVIOInventoryService.getStockItem(inventoryCode = '{inventoryCode}', SKU = '{sku}') begin.", "General" );

            // Only the remote call is timed; an exception from it skips the end log and
            // propagates.
            swatch.Start();
            stockItemVO result = proxy.getStockItem( inventoryCode, sku );
            swatch.Stop();
            logWriter.Write( $"CALDAVIOInventoryService.getStockItem(inventoryCode = '{inventoryCode}', SKU = '{sku}') end. Elapsed Time = {swatch.Elapsed}", "General" );
            return result;
        }

        /// <summary>
        /// Stock of one SKU at one inventory, read from the server's stock item. Returns null when
        /// the server has no stock item for them. The server does not send delete flags, so a
        /// stock item it returns is taken as live.
        /// </summary>
        public override inventoryDetailVO DoSearchInventory(string sku, string inventoryCode)
        {
            stockItemVO stockItem = getStockItem( inventoryCode, sku );
            if (stockItem == null) {
                return null;
            }
            // The item part of the stock item may be null, so each field taken from it below has a
            // fallback.
            var item = stockItem.itemVO;
            // Worked case: the server returns inventoryCode null, itemVO with sku "A1" and
            // defaultMinQty 5, and upc null on both objects. The result is then storeCode = the
            // inventoryCode argument, sku "A1", upc null and minQty 5. With itemVO null, sku falls
            // back to the argument, name is null and minQty is 0.
            return new inventoryDetailVO {
                storeCode = stockItem.inventoryCode ?? inventoryCode,
                sku = item != null && item.sku != null ? item.sku : sku,
                upc = stockItem.upc ?? ( item != null ? item.upc : null ),
                name = item != null ? item.itemNameEn : null,
                realQty = stockItem.totalQty,
                minQty = item != null ? item.defaultMinQty : 0M,
                deleteFlag1 = false,
                deleteFlag2 = false
            };
        }

        /// <summary>
        /// Finds a stock item by UPC through a filtered search rather than a direct lookup. It has
        /// no try block, so service failures propagate.
        /// </summary>
        public override stockItemVO getStockItemByUPC(string inventoryCode, string upc)
        {
            var swatch = new System.Diagnostics.Stopwatch();
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            logWriter.Write( $"CALDAVIOInventoryService.getStockItem(inventoryCode = '{inventoryCode}', SKU = '{upc}') begin.", "General" );
            
            swatch.Start();
            // Each searchTextVO sets only eq, so all three filters are exact matches on the
            // server.
            var inventoryCondtion = new searchTextVO();
            var upcCondition = new searchTextVO();
            var itemStatusCondition = new searchTextVO();
            inventoryCondtion.eq = inventoryCode;
            upcCondition.eq = upc;
            // Only stock items whose item status equals ITEM_STATUS_ON_GOING can match, so an item
            // with any other status yields null even if its UPC exists.
            itemStatusCondition.eq = Constants.ITEM_STATUS_ON_GOING;
            stockItemVO result = null;
            stockItemVO[] list = proxy.searchStockItem(new stockItemSCO {
                inventoryCode = inventoryCondtion,
                upc = upcCondition,
                itemStatus = itemStatusCondition
            });
            // With several matches, the first in the server's order wins. With a null or empty
            // list, result stays null.
            if (list != null && list.Count() > 0) {
                result = list.FirstOrDefault();
            }
            swatch.Stop();
            logWriter.Write( $"CALDAVIOInventoryService.getStockItem(inventoryCode = '{inventoryCode}', SKU = '{upc}') begin. Elapsed Time = {swatch.Elapsed}", "General" );
            return result;
        }

        public override bool updateCounterMapping(counterVO[] counterVO)
        {
            bool result = false;
            // Unlike most methods here, every exception, communication errors included, is caught
            // and logged through the static Logger with its message and stack trace. The caller
            // only sees false.
            try {
                ((InventoryWSClient) GetWsProxy<InventoryWS>()).updateCounterMapping( counterVO );
                result = true;
            }
            catch (Exception ex) {
                result = false;
                Logger.Write( string.Format( "An exception in updateCounterMapping {0}\n{1}", ex.Message, ex.StackTrace ), "General" );
            }
            return result;
        }

        public override transferVO[] searchTransferHistory(transferHistorySCO searchCriteria)
        {
            // No try block: the cast, the remote call and any fault all propagate to the caller.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            var param = new searchTransferHistory { searchCriteria = searchCriteria };

            var swatch = new System.Diagnostics.Stopwatch();
            swatch.Start();

            transferVO[] result = proxy.searchTransferHistory( searchCriteria );

            swatch.Stop();
            // A null reply is logged as 0 items; the reply itself is returned unchanged, null
            // included.
            int count = result != null && result != null ? result.Length : 0;

            logWriter.Write( $"CALDAVIOInventoryService.searchTransferHistory({searchCriteria}) return {count} items. Elapsed Time = {swatch.Elapsed}", "General" );
            return result;
        }

        public override long doInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            // Returns 0 once the remote call completes, without reading any server result, and
            // returns -1 after a non-communication failure is handled by the policy.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new doInventoryCheck { inventoryCheck = inventoryCheck };
                logWriter.Write( $"CALDAVIOInventoryService.doInventoryCheck({param.inventoryCheck})", "General" );
                proxy.doInventoryCheck( inventoryCheck );
                return 0;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return -1;
        }

        public override bool confirmTransfer(transferVO transfer)
        {
            // Returns true once the remote call completes and false after a non-communication
            // failure has gone through the policy.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new confirmTransfer { transfer = transfer };

                proxy.confirmTransfer( transfer );
                return true;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return false;
        }

        /// <summary>
        /// logic delete Inventory
        /// </summary>
        /// <param name="id"></param>
        public override void deleteInventory(int id)
        {
            // Forwards the id to the service's deleteCounter operation. There is no try block, so
            // failures reach the caller.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            proxy.deleteCounter( id );
        }

        /// <summary>
        /// logic restore Inventory
        /// </summary>
        /// <param name="id"></param>
        public override void retoreInventory(int id)
        {
            // Forwards the id to restoreCounter. As in deleteInventory, failures are not handled
            // here.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            proxy.restoreCounter( id );
        }

        public override inventoryCheckVO[] searchInventoryCheck(inventoryCheckSCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new searchInventoryCheck { searchCriteria = searchCriteria };
                // ToString runs before the remote call, so a null searchCriteria throws
                // NullReferenceException. That exception goes to the policy, and the method
                // returns null.
                var params_as_string = searchCriteria.ToString();

                logWriter.Write( $"CALDAVIOInventoryService.searchInventoryCheck({params_as_string}) begin.", "General" );

                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                inventoryCheckVO[] result = proxy.searchInventoryCheck( searchCriteria );

                swatch.Stop();
                int count = result != null && result != null ? result.Length : 0;

                // The same string built earlier is reused, so the begin and end entries show
                // identical criteria text.
                logWriter.Write( $"CALDAVIOInventoryService.searchInventoryCheck({params_as_string}) return {count} items. Elapsed Time = {swatch.Elapsed}", "General" );
                return result;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            // Reached only after a handled failure, so null here means failure; a null server
            // reply is returned from inside the try.
            return null;
        }

        /// <summary>
        /// logic get transfer order by id from db
        /// </summary>
        /// <param name="id">transfer request Id</param>
        public override transferRequestVO getTransferRequest(long id)
        {
            // No try block: lookup failures and server faults go straight to the caller.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

            var param = new getTransferRequest { id = id };

            logWriter.Write( $"CALDAVIOInventoryService.getTransferRequest(transferRequestID = {id}) begin.", "General" );
            var swatch = new System.Diagnostics.Stopwatch();
            swatch.Start();

            // The result is passed through as received, null included; only the elapsed time is
            // logged.
            transferRequestVO result = proxy.getTransferRequest( id );

            swatch.Stop();
            logWriter.Write( $"CALDAVIOInventoryService.getTransferRequest(transferRequestID = {id}) returned. Elapsed Time = {swatch.Elapsed}", "General" );
            return result;
        }

        public override returnRequestVO getReturnRequestByNumber(string requestNumber)
        {
            // Returns the server's reply directly. After a non-communication failure handled by
            // the policy, it returns null.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.getReturnRequestByNumber begin" );
                return proxy.getReturnRequestByNumber( requestNumber );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override long addReturnOrder(returnOrderVO returnOrder)
        {
            try {
                // Returns the server's long value, or -1 after a non-communication failure handled
                // by the policy.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                logWriter.Write( $"CALDAVIOInventoryService.addReturnOrder begin" );
                return proxy.addReturnOrder( returnOrder );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return -1;
        }

        public override returnOrderVO[] searchReturnOrder(returnOrderSCO seachCriteria)
        {
            try {
                // Returns the server's array, or null after a handled non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                logWriter.Write( $"CALDAVIOInventoryService.searchReturnOrder begin" );
                return proxy.searchReturnOrder( seachCriteria );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override long deleteInventoryCheck(long id)
        {
            // Returns 0 after the remote delete completes and -1 after a handled non-communication
            // failure.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new deleteInventoryCheck { id = id };

                logWriter.Write( $"CALDAVIOInventoryService.deleteInventoryCheck(checkRequestId = {id}) begin.", "General" );

                proxy.deleteInventoryCheck( id );
                return 0;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return -1;
        }

        /// <summary>
        /// logic search transfer requests
        /// </summary>
        /// <param name="searchCriteria"></param>
        public override transferRequestVO[] searchTransferRequest(transferRequestSCO searchCriteria)
        {
            // The proxy is obtained before the try, so a failure in GetWsProxy or the cast
            // propagates without passing through the policy.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            var param = new searchTransferRequest { searchCriteria = searchCriteria };

            try {
                // A null searchCriteria fails here, inside the try, and ends as a null return
                // through the policy.
                var params_as_string = searchCriteria.ToString();
                logWriter.Write( $"CALDAVIOInventoryService.searchTransferRequest({params_as_string}) begin.", "General" );

                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                transferRequestVO[] result = proxy.searchTransferRequest( searchCriteria );

                swatch.Stop();
                int count = result != null && result != null ? result.Length : 0;
                logWriter.Write( $"CALDAVIOInventoryService.searchTransferRequest({params_as_string}) return {count} items. Elapsed Time = {swatch.Elapsed}", "General" );
                return result;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        /// <summary>
        /// Logic add transfer request
        /// </summary>
        /// <param name="transferRequest">transferRequestVO</param>
        /// <returns></returns>
        public override long addTransferRequest(transferRequestVO transferRequest)
        {
            try {
                // Returns the server's long value, or -1 after a handled non-communication
                // failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new addTransferRequest { transferRequest = transferRequest };
                logWriter.Write( $"CALDAVIOInventoryService.addTransferRequest({param.transferRequest})", "General" );
                return proxy.addTransferRequest( transferRequest );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 when a failure was swallowed, the same as a real empty count. A null searchCriteria
        /// fails in ToString and also ends here.
        /// </summary>
        public override long countInventoryCheck(inventoryCheckSCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new countInventoryCheck { searchCriteria = searchCriteria };
                var params_as_string = searchCriteria.ToString();

                logWriter.Write( $"CALDAVIOInventoryService.countInventoryCheck({params_as_string}) begin.", "General" );
                // The count comes straight from the server and is logged before it is returned.
                long count = proxy.countInventoryCheck( searchCriteria );
                logWriter.Write( $"CALDAVIOInventoryService.countInventoryCheck({params_as_string}) return count = {count}.", "General" );
                return count;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }

        public override long countInventoryCheckItem(inventoryCheckItemSCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                // A null searchCriteria throws here; because that is not a communication error,
                // the policy handles it and the method returns 0.
                string paras = searchCriteria.ToString();
                logWriter.Write( $"CALDAVIOInventoryService.countInventoryCheckItem({paras}) begin.", "General" );

                long count = proxy.countInventoryCheckItem( searchCriteria );

                logWriter.Write( $"CALDAVIOInventoryService.countInventoryCheckItem({paras}) return count = {count}.", "General" );
                return count;
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }

        /// <summary>
        /// adjust stock items
        /// </summary>
        /// <param name="stockItemList"></param>
        public override stockItemVO[] adjustStock(adjustStockVO[] stockItemList)
        {
            try {
                // Returns the server's adjusted stock items. After a handled non-communication
                // failure it returns null; communication errors and BusinessException faults are
                // rethrown.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new adjustStock { adjustStockItemList = stockItemList };
                return proxy.adjustStock( stockItemList );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override long countTransferHistory(transferHistorySCO searchCriteria)
        {
            // Every exception, communication errors included, is caught and given to the policy,
            // and the method returns 0 unless the policy itself throws.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new countTransferHistory { searchCriteria = searchCriteria };

                logWriter.Write( $"CALDAVIOInventoryService.countTransferHistory({param.searchCriteria}) begin.", "General" );
                return proxy.countTransferHistory( searchCriteria );
            }
            catch (Exception ex) {
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }

            return 0;
        }
        /// <summary>
        /// add counter
        /// </summary>
        /// <param name="counter">counterVO</param>
        public override int addCounter(counterVO counter)
        {
            try {
                // Returns the server's int value, or 0 after a handled non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new addCounter { counter = counter };
                return proxy.addCounter( counter );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }
        /// <summary>
        /// create transfer action
        /// </summary>
        /// <param name="transaction">transactionVO</param>
        public override bool transferInventory(transactionVO transaction)
        {
            try {
                // Returns the server's boolean; false also results from a handled
                // non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new transferInventory { transaction = transaction };
                return proxy.transferInventory( transaction );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return false;
        }
        /// <summary>
        /// get counter
        /// </summary>
        /// <param name="id">counter id</param>
        public override inventoryVO getInventory(int id)
        {
            try {
                // Returns the server's inventoryVO for the id, or null after a handled
                // non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new getInventory { id = id };
                return proxy.getInventory( id );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override counterVO getCounter(string counterCode)
        {
            // Starts as null, so a handled failure and a missing counter both return null.
            counterVO counter = null;
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new getCounter { counterCode = counterCode };
                counter = proxy.getCounter( counterCode );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return counter;
        }

        /// <summary>
        /// get counter
        /// </summary>
        /// <param name="inventoryCode">counter code</param>
        public override inventoryVO getInventoryByCode(string inventoryCode)
        {
            try {
                // The lookup key is the inventory code; returns null after a handled
                // non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new getInventoryByCode { arg0 = inventoryCode };
                return proxy.getInventoryByCode( inventoryCode );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }
        /// <summary>
        /// UpdateTransferRequest
        /// </summary>
        /// <param name="transferRequest">transferRequestVO</param>
        public override void updateTransferRequest(transferRequestVO transferRequest)
        {
            try {
                // The method returns nothing, so a non-communication failure handled by the policy
                // is invisible to the caller.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new updateTransferRequest { transferRequest = transferRequest };
                proxy.updateTransferRequest( transferRequest );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
        }

        /// <summary>
        /// get inventory checking information by id to submit and validate data
        /// </summary>
        /// <param name="id">inventory check id</param>
        public override inventoryCheckVO getInventoryCheck(long id)
        {
            try {
                // Uses the message-contract form on the shared inventoryWS field. The id travels
                // in a request object, and the result comes back wrapped in the response's @return
                // property.
                var reqParam = new getInventoryCheck();
                reqParam.id = id;
                logWriter.Write(
                    $"CALDAVIOInventoryService.getInventoryCheck(id = {id}) begin.",
                    "General" );
                getInventoryCheckResponse param = inventoryWS.getInventoryCheck( reqParam );
                int reCount = 0;
                // A null item list is logged as 0 items. A null @return would throw
                // NullReferenceException here, which the policy handles before the method returns
                // null.
                if (param.@return.inventoryCheckItemList != null) {
                    reCount = param.@return.inventoryCheckItemList.Length;
                }
                logWriter.Write(
                    $"CALDAVIOInventoryService.getInventoryCheck(id = {id}) return {reCount} items.",
                    "General" );
                return param.@return;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override inventoryCheckItemVO[] searchInventoryCheckItem(inventoryCheckItemSCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                // A null searchCriteria throws on ToString and ends as a null return through the
                // policy.
                string paras = searchCriteria.ToString();
                logWriter.Write( $"CALDAVIOInventoryService.searchInventoryCheckItem({paras})", "General" );

                return proxy.searchInventoryCheckItem( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }
        /// <summary>
        /// update counter
        /// </summary>
        /// <param name="counter">counterVO</param>
        public override void updateCounter(counterVO counter)
        {
            try {
                // The method returns nothing, so only communication errors and BusinessException
                // faults tell the caller that the update failed.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new updateCounter { counter = counter };
                proxy.updateCounter( counter );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
        }

        public override inventoryVO[] searchInventory(inventorySCO searchCriteria)
        {
            logWriter.Write( "searchInventory(inventorySCO searchCriteria) begin", "General" );

            // The proxy is obtained outside the try, so a failure there propagates without the
            // policy.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            var param = new searchInventory { searchCriteria = searchCriteria };
            inventoryVO[] result = null;
            try {
                result = proxy.searchInventory( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                // Returns at once, so the end log entry is written only on success.
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return null;
            }
            logWriter.Write( "searchInventory(inventorySCO searchCriteria) end", "General" );
            return result;
        }

        public override long countTransferRequest(transferRequestSCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new countTransferRequest { searchCriteria = searchCriteria };

                logWriter.Write( $"CALDAVIOInventoryService.countTransferRequest({param.searchCriteria}) begin.", "General" );
                return proxy.countTransferRequest( searchCriteria );
            }
            catch (Exception ex) {
                // Every exception goes to the policy before the type check. A
                // CommunicationException is then rethrown; any other exception goes to the policy
                // a second time, and the method returns 0.
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }

        public override string addTransferThenConfirm(transferVO transfer)
        {
            string result = null;
            try {
                // ToString runs before the proxy is obtained, so a null transfer throws
                // NullReferenceException, which ends as a null return through the policy.
                string paras = transfer.ToString();
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.addTransfer({paras}) begin.", "General" );

                // The server returns a string that the log reports as the number of the created
                // transfer.
                result = proxy.addTransferThenConfirm( transfer );

                logWriter.Write( $"CALDAVIOInventoryService.addTransfer({paras}) create successful a transfer with Number = '{result}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                // Returns straight away, so the success log entry is never written after a
                // failure.
                return null;
            }
            return result;
        }

        public override string addTransfer(transferVO transfer)
        {
            string result = null;
            try {
                // A null transfer ends in the policy and a null return, as in
                // addTransferThenConfirm. The log entries of both methods use the same
                // "addTransfer" text.
                string paras = transfer.ToString();
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.addTransfer({paras}) begin.", "General" );

                result = proxy.addTransfer( transfer );

                logWriter.Write( $"CALDAVIOInventoryService.addTransfer({paras}) create successful a transfer with Number = '{result}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return null;
            }
            return result;
        }

        public override long addInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            try {
                // Returns the server's long value, or -1 after a handled non-communication
                // failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new addInventoryCheck { inventoryCheck = inventoryCheck };
                logWriter.Write( $"CALDAVIOInventoryService.addInventoryCheck(inventoryCheckVO = {param.inventoryCheck})", "General" );
                return proxy.addInventoryCheck( inventoryCheck );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return -1;
        }
        /// <summary>
        /// get transfer order by id from db
        /// </summary>
        /// <param name="transferId">transfer Id</param>
        public override transferVO getTransfer(long transferId)
        {
            try {
                // Returns the server's transferVO, or null after a handled non-communication
                // failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new getTransfer { transferId = transferId };
                return proxy.getTransfer( transferId );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }
        /// <summary>
        /// count Inventory that is satisfied to search criteria
        /// </summary>
        /// <param name="searchCriteria">inventorySCO</param>
        public override long countInventory(inventorySCO searchCriteria)
        {
            try {
                // Returns the server's count, or 0 after a handled non-communication failure.
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new countInventory { searchCriteria = searchCriteria };
                return proxy.countInventory( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }
        /// <summary>
        /// copy transfer action
        /// </summary>
        /// <param name="transferId">transfer Id</param>
        public override transferVO copyTransfer(long transferId)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                var param = new copyTransfer { transferId = transferId };
                logWriter.Write( $"CALDAVIOInventoryService.copyTransfer(transferId = {transferId})", "General" );
                return proxy.copyTransfer( transferId );
            }
            catch (Exception ex) {
                // As in countTransferRequest, every exception goes to the policy first;
                // non-communication exceptions go to it a second time and lead to a null return.
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override int getNumberOfTransferReceipt()
        {
            // Defaults to 1 when the config entry is missing or the call fails before parsing.
            var result = 1;
            try {
                var masterWS = GetWsProxy<MasterWS>() as MasterWSClient;
                // Reads the setting from the master-data service, not the inventory service,
                // through its own proxy.
                var configVO = masterWS.getConfigByKey( "printing_num_transfert_receipt" );
                if (configVO != null) {
                    // TryParse overwrites result even on failure. Worked cases: configValue "3"
                    // gives 3, "x" gives 0 and a null configValue gives 0, while a null configVO
                    // keeps 1.
                    int.TryParse( configVO.configValue, out result );
                }
            }
            catch (Exception e) {
                // Uses the "Data Access Policy" and catches every exception, communication errors
                // included. The method then returns 1, because TryParse cannot have run.
                ExceptionPolicy.HandleException( e, "Data Access Policy" );
            }
            return result;
        }
        /// <summary>
        /// import adjust stock items
        /// </summary>
        /// <param name="dataFile">data file in csv format with 'adjust.before' header</param>
        public override void importAdjustStockAsync(dataFile dataFile)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                // The call returns nothing, so a handled non-communication failure is invisible to
                // the caller.
                proxy.importAdjustStock( dataFile );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
        }

        /// <summary>
        /// get list of transfer items to export to csv file
        /// </summary>
        /// <param name="searchCriteria">search criteria</param>
        /// <returns>list of transfer items</returns>
        public override transferItemVO[] exportTransferHistory(transferHistorySCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                // Returns the server's transfer items, or null after a handled non-communication
                // failure.
                return proxy.exportTransferHistory( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        /// <summary>
        /// import reorder points
        /// </summary>
        /// <param name="dataFile">data file in csv format with 'kanban' header</param>
        public override dataFile importReorderPoints(dataFile dataFile, long jobId)
        {
            // The empty dataFile is the fallback, so a handled failure returns an empty object
            // rather than null. A null reply from the server is still returned as null.
            var returnFile = new dataFile();
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                returnFile = proxy.importReorderPoints( dataFile, jobId );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return returnFile;
        }

        /// <summary>
        /// count transfer history for export action
        /// </summary>
        /// <param name="searchCriteria">search criteria</param>
        /// <returns>number of record</returns>
        public override long countTransferHistoryForExport(transferHistorySCO searchCriteria)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                // Returns the server's count, or 0 after a handled non-communication failure.
                return proxy.countTransferHistoryForExport( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is FaultException<BusinessException>) {
                    throw ex as FaultException<BusinessException>;
                }
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return 0;
        }
        /// <summary>
        /// Has the same shape and abort handling as searchStockItem but calls searchStockService.
        /// Its log entries use the searchStockItem wording.
        /// </summary>
        public override stockItemVO[] searchServiceItem(stockItemSCO condition)
        {
            logWriter.Write("Get stocks list begin ...", "General", 2);

            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            stockItemVO[] result = null;

            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                result = proxy.searchStockService( condition );
                swatch.Stop();

                int count = result != null && result != null ? result.Length : 0;
                logWriter.Write( $"CALDAVIOInventoryService.searchStockItem({condition}) return {count} items with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Get stocks list end", "General", 2 );
            return result;
        }

        /// <summary>
        /// SKUs of the inventory that the server matches to the prefix. Returns null when a
        /// non-communication failure was swallowed.
        /// </summary>
        public override string[] searchSku(string prefix, string inventoryCode)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                // Both the prefix and the inventory code are logged before the remote call.
                logWriter.Write( $"CALDAVIOInventoryService.searchSku(prefix = '{prefix}', inventoryCode = '{inventoryCode}')", "General" );
                return proxy.searchSku( prefix, inventoryCode );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return null;
        }

        public override long countStockService(stockItemSCO searchCriteria)
        {
            logWriter.Write("CountStockItem() begin ...", "General", 2);
            long count = 0;
            try {
                // The policy decides whether to rethrow. Otherwise 0 is returned, the same as an
                // empty result.
                count = ((InventoryWSClient) GetWsProxy<InventoryWS>()).countStockService( searchCriteria );
            }
            catch (Exception e) {
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "CountStockItem() end", "General", 2 );
            return count;
        }

        public override long countReturnRequest(returnRequestSCO sco)
        {
            logWriter.Write("Count Return Request begin ...", "General", 2);
            long count = 0;
            // The proxy is taken before the try so the abort branch can close it; count stays 0 on
            // any handled failure.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                count = proxy.countReturnRequest( sco );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.countReturnRequest({sco}) return {count} with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Count Return Request end", "General", 2 );
            return count;
        }

        public override returnRequestVO[] searchReturnRequest(returnRequestSCO sco)
        {
            logWriter.Write("Search Return Request begin ...", "General", 2);
            returnRequestVO[] result = null;
            // Follows the same abort handling as countReturnRequest; result stays null on any
            // handled failure.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                result = proxy.searchReturnRequest( sco );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.searchReturnRequest({sco}) return {result} with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Search Return Request end", "General", 2 );
            return result;
        }

        public override void deleteReturnRequest(long returnRequestId)
        {
            logWriter.Write("Delete Return Request begin ...", "General", 2);
            // The method returns nothing, so a handled failure leaves no trace for the caller
            // beyond the log.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                proxy.deleteReturnRequest( returnRequestId );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.deleteReturnRequest({returnRequestId}) with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Delete Return Request end", "General", 2 );
        }

        public override returnRequestVO getReturnRequest(long returnRequestId)
        {
            logWriter.Write("Get Return Request begin ...", "General", 2);
            returnRequestVO result = null;
            // Returns null on any handled failure. The elapsed time is logged only on success.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                result = proxy.getReturnRequest( returnRequestId );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.getReturnRequest({returnRequestId}) return {result} with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Get Return Request end", "General", 2 );
            return result;
        }

        public override void updateReturnRequest(returnRequestVO returnRequest, string approverCode)
        {
            logWriter.Write("Update Return Request begin ...", "General", 2);
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                // The approver code is passed alongside the request; only the request is logged.
                proxy.updateReturnRequest( returnRequest, approverCode );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.updateReturnRequest({returnRequest}) with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }

            logWriter.Write( "Update Return Request end", "General", 2 );
        }

        public override void deductStockRR(returnRequestVO returnRequest, string currentStaffID, dataFile[] uploadImages)
        {
            // No try block and no logging: every failure, including the cast, reaches the caller.
            var proxy = (InventoryWSClient )GetWsProxy<InventoryWS>();
            proxy.deductStockRR(returnRequest, currentStaffID, uploadImages);
        }

        public override long addReturnRequest(returnRequestVO returnRequest)
        {
            logWriter.Write("Add Return Request begin ...", "General", 2);
            // Starts at -1, so a handled failure returns -1 rather than a server-assigned value.
            long count = -1;
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            try {
                var swatch = new System.Diagnostics.Stopwatch();
                swatch.Start();

                count = proxy.addReturnRequest( returnRequest );
                swatch.Stop();

                logWriter.Write( $"CALDAVIOInventoryService.addReturnRequest({returnRequest}) return {count} with Elapsed Time: {swatch.Elapsed}", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                else if (ex is System.Threading.ThreadAbortException) {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                    logWriter.Write( "It Abort Exception", "General" );
                    proxy.Close();
                }
                else {
                    ExceptionPolicy.HandleException( ex, "Server Policy" );
                }
            }
            logWriter.Write( "Add Return Request end", "General", 2 );
            return count;
        }

        public override bool UpdateInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            // Returns true only when the remote call completes without an exception, and false
            // after the policy handles a non-communication failure.
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                logWriter.Write( $"CALDAVIOInventoryService.updateInventoryCheck(inventoryCheckVO = {inventoryCheck})", "General" );
                proxy.updateInventoryCheck( inventoryCheck );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return false;
            }
            return true;
        }
        public override inventoryCheckVO UploadInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            // Returns the inventory check sent back by the server, or null after a handled
            // non-communication failure. The log entry uses the updateInventoryCheck wording.
            inventoryCheckVO result = null;
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                logWriter.Write( $"CALDAVIOInventoryService.updateInventoryCheck(inventoryCheckVO = {inventoryCheck})", "General" );
                result=proxy.uploadInventoryCheck( inventoryCheck );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
            return result;
        }
        public override void OverwriteSysQuantity(long inventoryCheckId, int checkOrder, string staffCode)
        {
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
                // Only inventoryCheckId is logged; checkOrder and staffCode are passed to
                // overwriteSystemQty unlogged.
                logWriter.Write( $"CALDAVIOInventoryService.OverwriteSysQuantity(inventoryCheckId = {inventoryCheckId})", "General" );

                proxy.overwriteSystemQty( inventoryCheckId, checkOrder, staffCode );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }
        }

        public override long CreateTransferRequest(transferVO transferVO)
        {
            logWriter.Write("CreateTransferRequest() begin ...", "General", 2);
            // Stays 0 when the policy swallows a failure.
            long result = 0L;
            try {
                result = ((InventoryWSClient) GetWsProxy<InventoryWS>()).createTransferRequest( transferVO );
            }
            catch (Exception e) {
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "CreateTransferRequest() end", "General", 2 );
            return result;
        }

        public override string CreateTransferFromRequest(transferVO transferVO)
        {
            logWriter.Write("CreateTransferFromRequest() begin ...", "General", 2);
            // A swallowed failure returns string.Empty here, whereas addTransfer returns null.
            string result = string.Empty;
            try {
                result = ((InventoryWSClient) GetWsProxy<InventoryWS>()).createTransferFromRequest( transferVO );
            }
            catch (Exception e) {
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "CreateTransferFromRequest() end", "General", 2 );
            return result;
        }

        public override void rejectTransferRequest(string transferRequestNumber, string notes)
        {
            logWriter.Write("rejectTransferRequest() begin ...", "General", 2);
            // The method returns nothing; the policy alone decides whether a failure reaches the
            // caller.
            try {
                ((InventoryWSClient) GetWsProxy<InventoryWS>()).rejectTransferRequest( transferRequestNumber, notes );
            }
            catch (Exception e) {
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "rejectTransferRequest() end", "General", 2 );
        }

        public override void RejectTransferByTransferId(long transferId, string note)
        {
            logWriter.Write("RejectTransferByTransferId() begin ...", "General", 2);
            // Same shape as rejectTransferRequest, keyed by transfer id instead of request number.
            try {
                ((InventoryWSClient) GetWsProxy<InventoryWS>()).rejectTransferRequestByTransferId( transferId, note );
            }
            catch (Exception e) {
                if (ExceptionPolicy.HandleException( e, "Server Policy" )) {
                    throw;
                }
            }
            logWriter.Write( "RejectTransferByTransferId() end", "General", 2 );
        }

        public override void StockScheduler()
        {
            // Uses LogUtil in the Logistic category instead of logWriter.
            LogUtil.WriteLog("Begin StockScheduler", LogCategory.Logistic, TraceEventType.Information);
            try {
                ((InventoryWSClient) GetWsProxy<InventoryWS>()).stockScheduler();
            }
            catch (Exception e) {
                // Every exception goes through the policy and is then rethrown, so the end entry
                // is written only on success.
                ExceptionPolicy.HandleException( e, "Server Policy" );
                throw e;
            }
            LogUtil.WriteLog("End StockScheduler", LogCategory.Logistic, TraceEventType.Information);
        }

        public override string[] getBriefNameByCounterCode(string[] counterCodes)
        {
            string[] briefNames = null;
            // Filters the inventory search to the given codes. A null array is passed through to
            // the server unchanged.
            var scoCounter = new inventorySCO { inventoryCodes = counterCodes };
            // Relies on searchInventory, which returns null after a handled failure. That case and
            // an empty reply both yield null.
            inventoryVO[] counters = searchInventory( scoCounter );
            if (counters != null && counters.Any()) {
                // One brief name per returned inventory, in the server's order. This code does not
                // align the names with the positions in counterCodes.
                briefNames = counters.Select( x => x.briefName ).ToArray();
            }
            return briefNames;
        }

        public override dataFile submitTransfer(transferVO transfer)
        {
            dataFile result;
            try {
                // A null transfer fails here and ends as a null return through the policy.
                string paras = transfer.ToString();
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.submitTransfer({paras}) begin.", "General" );

                result = proxy.submitTransfer( transfer );

                // A null reply makes result.ToString() throw NullReferenceException, so the policy
                // runs and the method still returns null.
                logWriter.Write( $"CALDAVIOInventoryService.submitTransfer({paras}) get successful requester title with data = '{result.ToString()}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return null;
            }
            return result;
        }

        public override dataFile submitReturnRequest(returnRequestVO returnRequest)
        {
            dataFile result;
            try {
                // A null returnRequest throws on ToString and becomes a null return through the
                // policy.
                string paras = returnRequest.ToString();
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.submitReturnRequest({paras}) begin.", "General" );

                result = proxy.submitReturnRequest( returnRequest );

                // As in submitTransfer, a null reply throws on ToString, goes through the policy,
                // and the method returns null.
                logWriter.Write( $"CALDAVIOInventoryService.submitReturnRequest({paras}) get successful requester title with data = '{result.ToString()}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return null;
            }
            return result;
        }

        public override transferVO getTransferByTransferNumber(string transferNumber)
        {
            transferVO result;
            try {
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.getTransferByTransferNumber({transferNumber}) begin.", "General" );

                // A null reply throws at the ToString in the log line below and ends as a null
                // return.
                result = proxy.getTransferByTransferNumber( transferNumber );

                logWriter.Write( $"CALDAVIOInventoryService.submitTransfer({transferNumber}) get successful requester title with data = '{result.ToString()}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                return null;
            }
            return result;
        }


        public override void approvalReturnRequest(returnRequestVO transfer, string approverStaffCode)
        {
            try {
                // A null request throws here, the policy handles it, and the method returns
                // normally without calling the server.
                string paras = transfer.ToString();
                var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();

                logWriter.Write( $"CALDAVIOInventoryService.approvalReturnRequest({paras}) begin.", "General" );

                // The method returns nothing, so a handled non-communication failure is invisible
                // to the caller.
                proxy.approvalReturnRequest( transfer, approverStaffCode );

                logWriter.Write( $"CALDAVIOInventoryService.approvalReturnRequest({paras}) get successful requester title with data = '{approverStaffCode}'.", "General" );
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
            }

        }

        /// <summary>
        /// logic search inventory
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override inventoryVO[] searchInventoryBaseInfo(inventorySCO searchCriteria)
        {
            logWriter.Write( "searchInventory(inventorySCO searchCriteria) begin", "General" );

            // Same shape as searchInventory, but it calls searchInventoryBaseInfo; the proxy is
            // obtained outside the try, and the log entries carry the searchInventory wording.
            var proxy = (InventoryWSClient) GetWsProxy<InventoryWS>();
            var param = new searchInventory { searchCriteria = searchCriteria };
            inventoryVO[] result = null;
            try {
                result = proxy.searchInventoryBaseInfo( searchCriteria );
            }
            catch (EndpointNotFoundException ex) {
                throw ex;
            }
            catch (Exception ex) {
                if (ex is CommunicationException) {
                    throw ex;
                }
                ExceptionPolicy.HandleException( ex, "Server Policy" );
                // Returns at once, so the end entry appears only after a successful call.
                return null;
            }
            logWriter.Write( "searchInventory(inventorySCO searchCriteria) end", "General" );
            return result;
        }
    }
}
