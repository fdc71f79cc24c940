/*
 * Declares the contract for purchasing operations: purchase orders and their items, vendors, goods
 * receipts, ASNs, variances, replenishment programs, PO requests and PO planning, plus several
 * imports and lookups. Every member is abstract, so this class fixes only signatures and a
 * concrete subclass supplies all behaviour. Most groups pair a count method with a search method
 * over the same criteria type. Several file operations take a dataFile together with a
 * caller-supplied jobId.
 */
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfPurchaseService;
using System.Collections.Generic;

namespace BriviRen.Services.PurchaseServices
{
    /// <summary>
    /// Being abstract with only abstract members, this class cannot be instantiated, and any
    /// subclass that is not itself abstract must override every member below.
    /// </summary>
    public abstract class IPurchaseService : ISSMBussinessService
    {
        public abstract purchaseOrderVO[] searchPurchaseOrder(purchaseOrderSCO pOrderSearch);
        public abstract void deletePurchaseOrder(long id);
        public abstract purchaseOrderDetailVO[] searchPurchaseOrderItem(purchaseOrderSCO pOrderSearch);
        public abstract long countPurchaseOrderItem(purchaseOrderSCO pOrderSearch);
        public abstract long countPurchaseOrder(purchaseOrderSCO pOrderSearch);
        /// <summary>
        /// Neither method returns a value; the jobId comes from the caller rather than being
        /// produced here.
        /// </summary>
        public abstract void replacePurchaseOrderAsync(dataFile dataFile, long purchaseOrderId, long jobId);
        public abstract void appendPurchaseOrderItemAsync(dataFile dataFile, long purchaseOrderId, long jobId);
        /// <summary>
        /// The argument is an array of order detail objects, not an id, despite the parameter's
        /// name.
        /// </summary>
        public abstract void updatePurchaseOrderItem(purchaseOrderDetailVO[] purchaseOrderId);
        public abstract void deletePurchaseOrders(long[] ids);
        /// <summary>
        /// Unlike the other update methods, this one returns a dataFile rather than an id or
        /// nothing.
        /// </summary>
        public abstract dataFile updatePurchaseOrder(purchaseOrderVO purchaseOrder);
        public abstract void deleteVendor(long id);
        public abstract void deleteVendors(long[] ids);


        public abstract goodsReceiptVO[] searchReceipts(goodsReceiptSCO searchCriteria);
        public abstract long countReceipts(goodsReceiptSCO receiptSearch);
        public abstract goodsReceiptItemVO[] searchReceiptItems(goodsReceiptSCO searchCriteria);
        public abstract long countReceiptItems(goodsReceiptSCO searchCriteria);
        public abstract long countAsn(asnSCO searchASN);
        public abstract asnVO[] searchAsn(asnSCO searchASN);
        public abstract void deleteASNs(long[] asnIds);
        public abstract asnVO getASN(long p);
        /// <summary>
        /// Returns a goodsReceiptVO instead of the id that the add methods for variances, programs
        /// and requests return.
        /// </summary>
        public abstract goodsReceiptVO addGoodsReceipt(goodsReceiptVO _goodsReceipt);
        public abstract goodsReceiptVO getGoodsReceipt(long goodReceiptId);
        public abstract goodsReceiptDiscrepancyReportVO[] getGoodsReceiptInfoForDiscrepancyReport(long goodReceiptId);
        /// <summary>
        /// The bool result and the jobId are the only feedback this signature offers the caller.
        /// </summary>
        public abstract bool ImportASN(dataFile priceFile, long jobId);
        /// <summary>
        /// Both generators produce receipt item rows, either from ASN numbers or from imported item
        /// rows, without an explicit save step in their signatures.
        /// </summary>
        public abstract goodsReceiptItemVO[] generateGRFromAsn(string[] asnNumbers);
        public abstract goodsReceiptItemVO[] generateGRFromFile(grImportItemVO[] items);
        //variance 
        public abstract long addVariance(object vo);
        public abstract long updateVariance(object vo);
        public abstract long countVariance(varianceSCO sco);
        public abstract varianceVO[] searchVariance(varianceSCO sco);
        public abstract void deleteVariance(long id);
        /// <summary>
        /// Looks up planning data by variance id together with a counter code.
        /// </summary>
        public abstract poPlanningVO GetPoPlanningByVariance(long id, string counterCode);

        //replenishmentProgram
        public abstract long addReplenishmentProgram(object vo);
        public abstract long updateReplenishmentProgram(object vo);
        public abstract long countReplenishmentProgram(replenishmentProgramSCO sco);
        public abstract replenishmentProgramVO[] searchReplenishmentProgram(replenishmentProgramSCO sco);
        public abstract void deleteReplenishmentProgram(long id);
        /// <summary>
        /// Run returns a long, while preview returns the planning object itself.
        /// </summary>
        public abstract long runReplenishmentProgram(replenishmentProgramVO vo);
        public abstract poPlanningVO previewReplenishmentProgram(replenishmentProgramVO vo);

        //poRequest
        public abstract poRequestDetailVO getDetailItem(string[] args);
        public abstract long addPoRequest(object vo);
        public abstract long updatePoRequest(object vo);
        public abstract long countPoRequest(poRequestSCO sco);
        public abstract poRequestVO[] searchPoRequest(poRequestSCO sco);
        public abstract void deletePoRequest(long id);
        public abstract void deletePoRequests(long[] id);

        //poPlanning
        public abstract long addPoPlanning(object vo);
        public abstract long updatePoPlanning(object vo);
        public abstract long createPR(object vo);
        /// <summary>
        /// Count and search here take a plain object rather than a dedicated SCO type as in the
        /// other groups.
        /// </summary>
        public abstract long countPoPlanning(object sco);
        public abstract poPlanningVO[] searchPoPlanning(object sco);
        public abstract void deletePoPlanning(long id);
        public abstract void convertToPO(poRequestVO vo);
        /// <summary>
        /// Takes the request to split along with a decimal value that parameterises the split.
        /// </summary>
        public abstract void splitToMultiPO(poRequestVO vo, decimal value);

        //purchaseOrder
        public abstract void saveManualPO(purchaseOrderVO[] vo);

        public abstract poPlanningVO GetPurchasingPlanning(long id);
        public abstract poRequestVO GetPurchasingRequest(long id);
        public abstract purchaseOrderVO GetPurchaseOrder(long id);

        public abstract ppItemVO[] refreshRational(long programId, string brandCode, long[] varianceIds);

        /// <summary>
        /// The program id is nullable here, while refreshRational requires one along with explicit
        /// variance ids.
        /// </summary>
        public abstract ppItemVO[] getMatchedVariances(string brandCode, long? programId);

        public abstract decimal CountReceivedQty(goodsReceiptSCO sco);

        public abstract void GenerateServicePoRequest();

        public abstract void GenerateTesterPoRequest();

        /// <summary>
        /// Filters by counter code and an integer ASN status and returns the numbers as strings.
        /// </summary>
        public abstract string[] GetDONumberList(string counterCode, int asnStatus);

        /// <summary>
        /// Returns one errorImportVO per reported problem instead of throwing for bad rows.
        /// </summary>
        public abstract errorImportVO[] ImportSITMapping(List<sitVO> sitVOs);

        public abstract  sitVO[] GetSITMapping();

        public abstract void DeleteGoodsReceipt(string goodsReceiptNumber);

        /// <summary>
        /// Both value queries return a nullable decimal, so a caller must handle a null result.
        /// </summary>
        public abstract decimal? get3AMSOValue(int totalMonth, List<string> counterCode);

        public abstract decimal? getSitValue(List<string> counterCode);

        public abstract bool ImportDKSHFile(dataFile file, long jobId);

        public abstract itemDetailVO[] searchItem(itemSCO itemSearchCodition);
    }
}
