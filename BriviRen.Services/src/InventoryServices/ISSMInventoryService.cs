/*
 * Declares, as an abstract class deriving from ISSMBussinessService, the inventory, transfer,
 * inventory-check and return operations that a concrete service must supply, with every parameter
 * and result typed by the proxy classes from BriviRen.WSProxy.WcfInventoryService. No member has a
 * body, so all behaviour, including what happens on null input or a missing record, belongs to
 * subclasses. Many search methods have a count method that takes the same criteria type, so one
 * criteria object can drive both the list and its total.
 */
using BriviRen.Security;
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.Services.InventoryServices
{
    /// <summary>
    /// Being abstract, this class cannot be instantiated; callers work with a subclass through this
    /// type.
    /// </summary>
    public abstract class ISSMInventoryService : ISSMBussinessService
    {
        public abstract long doInventoryCheck(inventoryCheckVO inventoryCheck);
        public abstract transferVO[] searchTransferHistory(transferHistorySCO searchCriteria);
        public abstract long countInventory(inventorySCO searchCriteria);
        public abstract long countStockItem(stockItemSCO searchCriteria);
        /// <summary>
        /// Takes the same stockItemSCO as countStockItem, and searchServiceItem is the list method
        /// with that same criteria type.
        /// </summary>
        public abstract long countStockService(stockItemSCO searchCriteria);
        /// <summary>
        /// Returns a long computed by the subclass from the same stockItemSCO used for the stock
        /// item search and count.
        /// </summary>
        public abstract long countAvailableQuantityForStockItem(stockItemSCO searchCriteria);
        public abstract bool updateCounterMapping(counterVO[] counterVO);
        public abstract bool confirmTransfer(transferVO transfer);
        public abstract void rejectTransferRequest(string transferRequestNumber, string notes);
        public abstract void deleteInventory(int id);
        public abstract void retoreInventory(int id);
        public abstract inventoryCheckVO[] searchInventoryCheck(inventoryCheckSCO searchCriteria);
        public abstract transferRequestVO getTransferRequest(long id);
        public abstract returnRequestVO getReturnRequestByNumber(string requestNumber);
        public abstract returnOrderVO[] searchReturnOrder(returnOrderSCO seachCriteria);
        public abstract long addReturnOrder(returnOrderVO returnOrder);
        public abstract transferVO getTransfer(long transferId);
        public abstract long deleteInventoryCheck(long id);
        public abstract transferRequestVO[] searchTransferRequest(transferRequestSCO searchCriteria);
        public abstract long addTransferRequest(transferRequestVO transferRequest);
        public abstract long countInventoryCheck(inventoryCheckSCO searchCriteria);
        public abstract long countInventoryCheckItem(inventoryCheckItemSCO searchCriteria);
        /// <summary>
        /// Both stock item lookups take the inventory code first; the second key is the SKU here
        /// and the UPC in getStockItemByUPC.
        /// </summary>
        public abstract stockItemVO getStockItem(string inventoryCode, string sku);
        public abstract stockItemVO getStockItemByUPC(string inventoryCode, string upc);
        /// <summary>
        /// Takes a batch of adjustStockVO and returns stockItemVO results; the signature does not
        /// fix how the two arrays line up.
        /// </summary>
        public abstract stockItemVO[] adjustStock(adjustStockVO[] adjustStockItemList);
        public abstract long countTransferHistory(transferHistorySCO searchCriteria);
        public abstract int addCounter(counterVO inventory);
        public abstract bool transferInventory(transactionVO transaction);
        public abstract inventoryVO getInventory(int id);
        public abstract inventoryVO getInventoryByCode(string inventoryCode);
        public abstract stockItemVO[] searchStockItem(stockItemSCO searchCriteria);
        public abstract stockItemVO[] searchServiceItem(stockItemSCO searchCriteria);
        public abstract void updateTransferRequest(transferRequestVO transferRequest);
        public abstract inventoryCheckVO getInventoryCheck(long id);
        public abstract bool UpdateInventoryCheck(inventoryCheckVO inventoryCheck);
        /// <summary>
        /// Works on one inventory check, chosen by its id, together with a check order and a staff
        /// code; the signature returns nothing to confirm the change.
        /// </summary>
        public abstract void OverwriteSysQuantity(long inventoryCheckId, int checkOrder, string staffCode);
        public abstract inventoryCheckVO UploadInventoryCheck(inventoryCheckVO inventoryCheck);
        public abstract inventoryCheckItemVO[] searchInventoryCheckItem(inventoryCheckItemSCO searchCriteria);
        public abstract string[] searchSku(string prefix, string inventoryCode);
        public abstract inventoryVO[] searchInventory(inventorySCO searchCriteria);
        public abstract void updateCounter(counterVO inventory);
        public abstract long countTransferRequest(transferRequestSCO searchCriteria);
        public abstract string addTransfer(transferVO transfer);
        /// <summary>
        /// Takes the same transferVO and returns the same string type as addTransfer, so callers
        /// can switch between the two without changing types.
        /// </summary>
        public abstract string addTransferThenConfirm(transferVO transfer);
        public abstract long addInventoryCheck(inventoryCheckVO inventoryCheck);
        public abstract transferVO copyTransfer(long transferId);
        public abstract int getNumberOfTransferReceipt();
        /// <summary>
        /// Takes a dataFile plus a job id and returns another dataFile.
        /// </summary>
        public abstract dataFile importReorderPoints(dataFile dataFile, long jobId);
        /// <summary>
        /// Returns void rather than a Task, so a caller has no handle through this signature to
        /// await completion or observe a failure.
        /// </summary>
        public abstract void importAdjustStockAsync(dataFile dataFile);
        public abstract transferItemVO[] exportTransferHistory(transferHistorySCO searchCriteria);
        /// <summary>
        /// Kept apart from countTransferHistory even though both take a transferHistorySCO, so the
        /// export count can differ from the normal history count.
        /// </summary>
        public abstract long countTransferHistoryForExport(transferHistorySCO searchCriteria);
        public abstract inventoryDetailVO DoSearchInventory(string sku, string inventoryCode);
        public abstract counterVO getCounter(string counterCode);

        public abstract long countReturnRequest(returnRequestSCO sco);
        public abstract returnRequestVO[] searchReturnRequest(returnRequestSCO sco);
        public abstract void deleteReturnRequest(long returnRequestId);
        public abstract returnRequestVO getReturnRequest(long returnRequestId);
        public abstract void updateReturnRequest(returnRequestVO returnRequest, string approverCode);
        public abstract void deductStockRR(returnRequestVO returnRequest, string currentStaffID, dataFile[] uploadImages);
        public abstract long addReturnRequest(returnRequestVO returnRequest);
        /// <summary>
        /// Both methods take a transferVO, but this one returns a string and CreateTransferRequest
        /// returns a long.
        /// </summary>
        public abstract string CreateTransferFromRequest(transferVO transferVO);
        public abstract long CreateTransferRequest(transferVO transferVO);

        public abstract void RejectTransferByTransferId(long transferId, string note);

        /// <summary>
        /// Takes no input and returns nothing, so all of its work depends on state the subclass
        /// reaches by itself.
        /// </summary>
        public abstract void StockScheduler();

        public abstract string[] getBriefNameByCounterCode(string[] counterCodes);

        public abstract dataFile submitTransfer(transferVO transfer);

        public abstract dataFile submitReturnRequest(returnRequestVO transfer);

        public abstract transferVO getTransferByTransferNumber(string transferNumber);

        public abstract void approvalReturnRequest(returnRequestVO transfer, string approverStaffCode);

        /// <summary>
        /// Uses the same inventorySCO as searchInventory and countInventory.
        /// </summary>
        public abstract inventoryVO[] searchInventoryBaseInfo(inventorySCO invenSearchFrom);
    }
}
