using System.Collections.Generic;
using BriviRen.DBEntity;
namespace BriviRen.Services.LocalService {
    /// <summary>
    /// The inventory community of services provide the inventory information
    /// </summary>
    public interface IInventoryLocalService {

        #region Search Inventory

        /// <summary>
        ///  Search all counter 
        /// </summary>
        /// <returns>List of counter inventory<see cref="inventory_tbl"/></returns>
        inventory_tbl[] SearchCounterInventory();

        /// <summary>
        /// Get counter by counterCode
        /// </summary>
        inventory_tbl GetCounter(string counterCode);

        /// <summary>
        /// Search all counter by brands
        /// </summary>
        /// <returns>List of counter inventory<see cref="inventory_tbl"/></returns>
        inventory_tbl[] SearchCounterInventoryByBrands(string[] brandCodes);

        /// <summary>
        ///  Search all counter 
        /// </summary>
        /// <returns>List of counter inventory<see cref="inventory_tbl"/></returns>
        inventory_tbl[] SearchCounterInventoryByRegions(string[] regionCodes);

        /// <summary>
        /// Get all inventory information
        /// </summary>
        /// <returns> List of inventory information<see cref="WSProxy.WcfInventoryService.inventoryVO"/></returns>
        WSProxy.WcfInventoryService.inventoryVO[] GetAllInventory();

        /// <summary>
        /// Gets the inventory by the counter code
        /// </summary>
        /// <param name="counterCode">The counter code</param>
        /// <returns>List of inventory information<see cref="WSProxy.WcfInventoryService.inventoryVO"/></returns>
        WSProxy.WcfInventoryService.inventoryVO[] GetInventoryByCounter(string counterCode);

        /// <summary>
        /// Get inventory information by UPC
        /// </summary>
        InventoryServices.inventoryDetailVO GetInventoryByUpc(string upc, string inventoryCode);

        /// <summary>
        /// Get allergies
        /// </summary>
        /// <param name="itemID">inventory ID</param>
        Dictionary<string, List<string>> GetAllergiesInfoByItem(long itemID);

        /// <summary>
        /// Get Inventory Stock
        /// </summary> 
        /// <param name="condition">item code, counter code, section code, bin code</param>
        /// <returns>List of inventory stock <see cref="WSProxy.WcfInventoryService.stockItemVO"/></returns>
        WSProxy.WcfInventoryService.stockItemVO[] SearchStockItem(WSProxy.WcfInventoryService.stockItemSCO condition);

        /// <summary>
        /// Get total records of Inventory Stock
        /// </summary>
        /// <param name="condition">item code, counter code</param>
        /// <returns> The total number of inventory record</returns>
        int CountStockItem(WSProxy.WcfInventoryService.stockItemSCO condition);
        /// <summary>
        /// Get Inventory Stock
        /// </summary>
        /// <param name="condition">item code, counter code</param>
        /// <returns> The total number of stock item quantity</returns>
        long CountAvailableQuantiyStockItem(WSProxy.WcfInventoryService.stockItemSCO condition);

        /// <summary>
        /// Get inventory information by search condition
        /// </summary>
        /// <param name="condition">Inventory search condition</param>
        WSProxy.WcfInventoryService.inventoryVO[] SearchInventory(WSProxy.WcfInventoryService.inventorySCO condition);

        /// <summary>
        /// Get inventory ID by inventory code
        /// </summary>
        /// <param name="inventoryCode"> inventory code </param>
        /// <returns> Inventory ID </returns>
        int GetIDByInventoryCode(string inventoryCode);

        /// <summary>
        /// Inverse of GetIDByInventoryCode: maps a numeric inventory ID back to its inventory code.
        /// The two lookups are meant to round-trip, so a code obtained here should yield the same
        /// ID when passed back to GetIDByInventoryCode. Callers should be prepared for an ID with
        /// no matching inventory, since the contract does not state what comes back in that case.
        /// </summary>
        string GetCodeByInventoryID(int inventoryID);

        #endregion

        /// <summary>
        /// Add new transaction and detail
        /// </summary>
        long AddTransaction(transaction_tbl tran, List<transaction_detail_tbl> tranDetails);

        /// <summary>
        /// Add new transaction and detail
        /// </summary>
        long AddTransaction(RmsEntities dbContext, transaction_tbl tranTbl, transaction_detail_tbl[] transDetails);


        /// <summary>
        /// Reset local inventory
        /// </summary>
        void ResetLocalInventory();
    }
}
