#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPurchaseService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PurchaseWSClient : System.ServiceModel.ClientBase<BriviRen.WSProxy.WcfPurchaseService.PurchaseWS>, BriviRen.WSProxy.WcfPurchaseService.PurchaseWS {
        
        public PurchaseWSClient() {
        }
        
        public PurchaseWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PurchaseWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PurchaseWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PurchaseWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        #region impl
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countReceiptItemsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countReceiptItems(BriviRen.WSProxy.WcfPurchaseService.countReceiptItems request) {
            return base.Channel.countReceiptItems(request);
        }

        public long countReceiptItems(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countReceiptItems inValue = new BriviRen.WSProxy.WcfPurchaseService.countReceiptItems();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countReceiptItemsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countReceiptItems(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.convertToPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrder request) {
            return base.Channel.convertToPurchaseOrder(request);
        }
        
        public void convertToPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0) {
            BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrder();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).convertToPurchaseOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getVariance(BriviRen.WSProxy.WcfPurchaseService.getVariance request) {
            return base.Channel.getVariance(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO getVariance(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.getVariance();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getVariance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updateVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updateVariance(BriviRen.WSProxy.WcfPurchaseService.updateVariance request) {
            return base.Channel.updateVariance(request);
        }
        
        public void updateVariance(BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO) {
            BriviRen.WSProxy.WcfPurchaseService.updateVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.updateVariance();
            inValue.VarianceVO = VarianceVO;
            BriviRen.WSProxy.WcfPurchaseService.updateVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updateVariance(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countASNResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countASN(BriviRen.WSProxy.WcfPurchaseService.countASN request) {
            return base.Channel.countASN(request);
        }
        
        public long countASN(BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countASN inValue = new BriviRen.WSProxy.WcfPurchaseService.countASN();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countASNResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countASN(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrdersResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deletePurchaseOrders(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrders request) {
            return base.Channel.deletePurchaseOrders(request);
        }
        
        public void deletePurchaseOrders(long[] ids) {
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrders inValue = new BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrders();
            inValue.ids = ids;
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrdersResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deletePurchaseOrders(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updatePoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updatePoRequest(BriviRen.WSProxy.WcfPurchaseService.updatePoRequest request) {
            return base.Channel.updatePoRequest(request);
        }
        
        public void updatePoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            BriviRen.WSProxy.WcfPurchaseService.updatePoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.updatePoRequest();
            inValue.PoRequestVO = PoRequestVO;
            BriviRen.WSProxy.WcfPurchaseService.updatePoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updatePoRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrder request) {
            return base.Channel.importPurchaseOrder(request);
        }
        
        public void importPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long jobId) {
            BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrder();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importPurchaseOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getMatchedVariancesResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getMatchedVariances(BriviRen.WSProxy.WcfPurchaseService.getMatchedVariances request) {
            return base.Channel.getMatchedVariances(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] getMatchedVariances(string brandCode, long replenishId) {
            BriviRen.WSProxy.WcfPurchaseService.getMatchedVariances inValue = new BriviRen.WSProxy.WcfPurchaseService.getMatchedVariances();
            inValue.brandCode = brandCode;
            inValue.replenishId = replenishId;
            BriviRen.WSProxy.WcfPurchaseService.getMatchedVariancesResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getMatchedVariances(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrder request) {
            return base.Channel.searchPurchaseOrder(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] searchPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrder();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchPurchaseOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgram request) {
            return base.Channel.countReplenishmentProgram(request);
        }
        
        public long countReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO) {
            BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgram();
            inValue.ProgramSCO = ProgramSCO;
            BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchVariance(BriviRen.WSProxy.WcfPurchaseService.searchVariance request) {
            return base.Channel.searchVariance(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO[] searchVariance(BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO) {
            BriviRen.WSProxy.WcfPurchaseService.searchVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.searchVariance();
            inValue.VarianceSCO = VarianceSCO;
            BriviRen.WSProxy.WcfPurchaseService.searchVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchVariance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getPoPlanningByVariance(BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVariance request) {
            return base.Channel.getPoPlanningByVariance(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO getPoPlanningByVariance(long arg0, string arg1) {
            BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVariance();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getPoPlanningByVariance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrder request) {
            return base.Channel.countPurchaseOrder(request);
        }
        
        public long countPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrder();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countPurchaseOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgram request) {
            return base.Channel.getReplenishmentProgram(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO getReplenishmentProgram(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgram();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getPoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getPoPlanning(BriviRen.WSProxy.WcfPurchaseService.getPoPlanning request) {
            return base.Channel.getPoPlanning(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO getPoPlanning(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getPoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.getPoPlanning();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getPoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getPoPlanning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItemResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updatePurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItem request) {
            return base.Channel.updatePurchaseOrderItem(request);
        }
        
        public void updatePurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderDetailVO[] purchaseOrderId) {
            BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItem inValue = new BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItem();
            inValue.purchaseOrderId = purchaseOrderId;
            BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItemResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updatePurchaseOrderItem(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deleteReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgram request) {
            return base.Channel.deleteReplenishmentProgram(request);
        }
        
        public void deleteReplenishmentProgram(long id) {
            BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgram();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deleteReplenishmentProgram(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.addGoodsReceiptResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.addGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.addGoodsReceipt request) {
            return base.Channel.addGoodsReceipt(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO addGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO goodsReceipt) {
            BriviRen.WSProxy.WcfPurchaseService.addGoodsReceipt inValue = new BriviRen.WSProxy.WcfPurchaseService.addGoodsReceipt();
            inValue.goodsReceipt = goodsReceipt;
            BriviRen.WSProxy.WcfPurchaseService.addGoodsReceiptResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).addGoodsReceipt(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deleteVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deleteVariance(BriviRen.WSProxy.WcfPurchaseService.deleteVariance request) {
            return base.Channel.deleteVariance(request);
        }
        
        public void deleteVariance(long id) {
            BriviRen.WSProxy.WcfPurchaseService.deleteVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.deleteVariance();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.deleteVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deleteVariance(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.addReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgram request) {
            return base.Channel.addReplenishmentProgram(request);
        }
        
        public long addReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgram();
            inValue.ReplenishmentProgramVO = ReplenishmentProgramVO;
            BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).addReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countPoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countPoRequest(BriviRen.WSProxy.WcfPurchaseService.countPoRequest request) {
            return base.Channel.countPoRequest(request);
        }
        
        public long countPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countPoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.countPoRequest();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countPoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countPoRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deletePoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deletePoRequest(BriviRen.WSProxy.WcfPurchaseService.deletePoRequest request) {
            return base.Channel.deletePoRequest(request);
        }
        
        public void deletePoRequest(long id) {
            BriviRen.WSProxy.WcfPurchaseService.deletePoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.deletePoRequest();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.deletePoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deletePoRequest(inValue);
        }
        
        public void generateTesterPoRequest() {
            base.Channel.generateTesterPoRequest();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.savePOsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.savePOs(BriviRen.WSProxy.WcfPurchaseService.savePOs request) {
            return base.Channel.savePOs(request);
        }
        
        public void savePOs(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] arg0) {
            BriviRen.WSProxy.WcfPurchaseService.savePOs inValue = new BriviRen.WSProxy.WcfPurchaseService.savePOs();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.savePOsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).savePOs(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updatePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrder request) {
            return base.Channel.updatePurchaseOrder(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.dataFile updatePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO purchaseOrder) {
            BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrder();
            inValue.purchaseOrder = purchaseOrder;
            BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updatePurchaseOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countVariance(BriviRen.WSProxy.WcfPurchaseService.countVariance request) {
            return base.Channel.countVariance(request);
        }
        
        public long countVariance(BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO) {
            BriviRen.WSProxy.WcfPurchaseService.countVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.countVariance();
            inValue.VarianceSCO = VarianceSCO;
            BriviRen.WSProxy.WcfPurchaseService.countVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countVariance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.savePoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.savePoRequest(BriviRen.WSProxy.WcfPurchaseService.savePoRequest request) {
            return base.Channel.savePoRequest(request);
        }
        
        public void savePoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            BriviRen.WSProxy.WcfPurchaseService.savePoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.savePoRequest();
            inValue.PoRequestVO = PoRequestVO;
            BriviRen.WSProxy.WcfPurchaseService.savePoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).savePoRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgram request) {
            return base.Channel.searchReplenishmentProgram(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO[] searchReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO) {
            BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgram();
            inValue.ProgramSCO = ProgramSCO;
            BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.addPoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.addPoRequest(BriviRen.WSProxy.WcfPurchaseService.addPoRequest request) {
            return base.Channel.addPoRequest(request);
        }
        
        public long addPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            BriviRen.WSProxy.WcfPurchaseService.addPoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.addPoRequest();
            inValue.PoRequestVO = PoRequestVO;
            BriviRen.WSProxy.WcfPurchaseService.addPoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).addPoRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getDetailItemResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getDetailItem(BriviRen.WSProxy.WcfPurchaseService.getDetailItem request) {
            return base.Channel.getDetailItem(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poRequestDetailVO getDetailItem(string arg0, string arg1) {
            BriviRen.WSProxy.WcfPurchaseService.getDetailItem inValue = new BriviRen.WSProxy.WcfPurchaseService.getDetailItem();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.getDetailItemResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getDetailItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.generateGRFromFileResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.generateGRFromFile(BriviRen.WSProxy.WcfPurchaseService.generateGRFromFile request) {
            return base.Channel.generateGRFromFile(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] generateGRFromFile(BriviRen.WSProxy.WcfPurchaseService.grImportItemVO[] items) {
            BriviRen.WSProxy.WcfPurchaseService.generateGRFromFile inValue = new BriviRen.WSProxy.WcfPurchaseService.generateGRFromFile();
            inValue.items = items;
            BriviRen.WSProxy.WcfPurchaseService.generateGRFromFileResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).generateGRFromFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrder request) {
            return base.Channel.getPurchaseOrder(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO getPurchaseOrder(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrder();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getPurchaseOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importReceiptsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importReceipts(BriviRen.WSProxy.WcfPurchaseService.importReceipts request) {
            return base.Channel.importReceipts(request);
        }
        
        public void importReceipts(BriviRen.WSProxy.WcfPurchaseService.dataFile file, long jobId) {
            BriviRen.WSProxy.WcfPurchaseService.importReceipts inValue = new BriviRen.WSProxy.WcfPurchaseService.importReceipts();
            inValue.file = file;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfPurchaseService.importReceiptsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importReceipts(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importASNResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importASN(BriviRen.WSProxy.WcfPurchaseService.importASN request) {
            return base.Channel.importASN(request);
        }
        
        public void importASN(BriviRen.WSProxy.WcfPurchaseService.dataFile file, long jobId) {
            BriviRen.WSProxy.WcfPurchaseService.importASN inValue = new BriviRen.WSProxy.WcfPurchaseService.importASN();
            inValue.file = file;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfPurchaseService.importASNResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importASN(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countReceiptsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countReceipts(BriviRen.WSProxy.WcfPurchaseService.countReceipts request) {
            return base.Channel.countReceipts(request);
        }
        
        public long countReceipts(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countReceipts inValue = new BriviRen.WSProxy.WcfPurchaseService.countReceipts();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countReceiptsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countReceipts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getSitMappingResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getSitMapping(BriviRen.WSProxy.WcfPurchaseService.getSitMapping request) {
            return base.Channel.getSitMapping(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.sitVO[] getSitMapping() {
            BriviRen.WSProxy.WcfPurchaseService.getSitMapping inValue = new BriviRen.WSProxy.WcfPurchaseService.getSitMapping();
            BriviRen.WSProxy.WcfPurchaseService.getSitMappingResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getSitMapping(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.convertToMultiPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrder request) {
            return base.Channel.convertToMultiPurchaseOrder(request);
        }
        
        public void convertToMultiPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0, decimal arg1) {
            BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrder();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).convertToMultiPurchaseOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchItemResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchItem(BriviRen.WSProxy.WcfPurchaseService.searchItem request) {
            return base.Channel.searchItem(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.itemDetailVO[] searchItem(BriviRen.WSProxy.WcfPurchaseService.itemSCO arg0) {
            BriviRen.WSProxy.WcfPurchaseService.searchItem inValue = new BriviRen.WSProxy.WcfPurchaseService.searchItem();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.searchItemResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.refreshRationalResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.refreshRational(BriviRen.WSProxy.WcfPurchaseService.refreshRational request) {
            return base.Channel.refreshRational(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] refreshRational(long arg0, string arg1, long[] arg2) {
            BriviRen.WSProxy.WcfPurchaseService.refreshRational inValue = new BriviRen.WSProxy.WcfPurchaseService.refreshRational();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfPurchaseService.refreshRationalResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).refreshRational(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceiptResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deleteGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceipt request) {
            return base.Channel.deleteGoodsReceipt(request);
        }
        
        public void deleteGoodsReceipt(string arg0) {
            BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceipt inValue = new BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceipt();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceiptResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deleteGoodsReceipt(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.getGoodsReceipt request) {
            return base.Channel.getGoodsReceipt(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO getGoodsReceipt(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getGoodsReceipt inValue = new BriviRen.WSProxy.WcfPurchaseService.getGoodsReceipt();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getGoodsReceipt(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deletePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrder request) {
            return base.Channel.deletePurchaseOrder(request);
        }
        
        public void deletePurchaseOrder(long id) {
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrder();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deletePurchaseOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getDONoListResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getDONoList(BriviRen.WSProxy.WcfPurchaseService.getDONoList request) {
            return base.Channel.getDONoList(request);
        }
        
        public string[] getDONoList(string arg0, int arg1) {
            BriviRen.WSProxy.WcfPurchaseService.getDONoList inValue = new BriviRen.WSProxy.WcfPurchaseService.getDONoList();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.getDONoListResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getDONoList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importSitMappingResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importSitMapping(BriviRen.WSProxy.WcfPurchaseService.importSitMapping request) {
            return base.Channel.importSitMapping(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] importSitMapping(BriviRen.WSProxy.WcfPurchaseService.sitVO[] arg0) {
            BriviRen.WSProxy.WcfPurchaseService.importSitMapping inValue = new BriviRen.WSProxy.WcfPurchaseService.importSitMapping();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.importSitMappingResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importSitMapping(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updateReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgram request) {
            return base.Channel.updateReplenishmentProgram(request);
        }
        
        public void updateReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgram();
            inValue.ReplenishmentProgramVO = ReplenishmentProgramVO;
            BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updateReplenishmentProgram(inValue);
        }
        
        public void generateServicePoRequest() {
            base.Channel.generateServicePoRequest();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReportResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getGoodsReceiptInfoForDiscrepancyReport(BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReport request) {
            return base.Channel.getGoodsReceiptInfoForDiscrepancyReport(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptDiscrepancyReportVO[] getGoodsReceiptInfoForDiscrepancyReport(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReport inValue = new BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReport();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReportResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getGoodsReceiptInfoForDiscrepancyReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importDKSHShipmentResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importDKSHShipment(BriviRen.WSProxy.WcfPurchaseService.importDKSHShipment request) {
            return base.Channel.importDKSHShipment(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] importDKSHShipment(BriviRen.WSProxy.WcfPurchaseService.dataFile arg0, long arg1) {
            BriviRen.WSProxy.WcfPurchaseService.importDKSHShipment inValue = new BriviRen.WSProxy.WcfPurchaseService.importDKSHShipment();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.importDKSHShipmentResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importDKSHShipment(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchPoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchPoRequest(BriviRen.WSProxy.WcfPurchaseService.searchPoRequest request) {
            return base.Channel.searchPoRequest(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO[] searchPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchPoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.searchPoRequest();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchPoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchPoRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.previewReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgram request) {
            return base.Channel.previewReplenishmentProgram(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.dataFile previewReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgram();
            inValue.ReplenishmentProgramVO = ReplenishmentProgramVO;
            BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).previewReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchReceiptItemsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchReceiptItems(BriviRen.WSProxy.WcfPurchaseService.searchReceiptItems request) {
            return base.Channel.searchReceiptItems(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] searchReceiptItems(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchReceiptItems inValue = new BriviRen.WSProxy.WcfPurchaseService.searchReceiptItems();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchReceiptItemsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchReceiptItems(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsnResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.generateGRFromAsn(BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsn request) {
            return base.Channel.generateGRFromAsn(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] generateGRFromAsn(string[] asnNo) {
            BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsn inValue = new BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsn();
            inValue.asnNo = asnNo;
            BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsnResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).generateGRFromAsn(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItemResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.appendPurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItem request) {
            return base.Channel.appendPurchaseOrderItem(request);
        }
        
        public void appendPurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long purchaseOrderId, long jobId) {
            BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItem inValue = new BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItem();
            inValue.dataFile = dataFile;
            inValue.purchaseOrderId = purchaseOrderId;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItemResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).appendPurchaseOrderItem(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getPoRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getPoRequest(BriviRen.WSProxy.WcfPurchaseService.getPoRequest request) {
            return base.Channel.getPoRequest(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO getPoRequest(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getPoRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.getPoRequest();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getPoRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getPoRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceiptsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.importMGoodsReceipts(BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceipts request) {
            return base.Channel.importMGoodsReceipts(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] importMGoodsReceipts(BriviRen.WSProxy.WcfPurchaseService.dataFile arg0, long arg1) {
            BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceipts inValue = new BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceipts();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceiptsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).importMGoodsReceipts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchReceiptsResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchReceipts(BriviRen.WSProxy.WcfPurchaseService.searchReceipts request) {
            return base.Channel.searchReceipts(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO[] searchReceipts(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchReceipts inValue = new BriviRen.WSProxy.WcfPurchaseService.searchReceipts();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchReceiptsResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchReceipts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.calAmsoResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.calAmso(BriviRen.WSProxy.WcfPurchaseService.calAmso request) {
            return base.Channel.calAmso(request);
        }
        
        public decimal calAmso(int arg0, string[] arg1) {
            BriviRen.WSProxy.WcfPurchaseService.calAmso inValue = new BriviRen.WSProxy.WcfPurchaseService.calAmso();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfPurchaseService.calAmsoResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).calAmso(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequestResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.convertToPurchaseRequest(BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequest request) {
            return base.Channel.convertToPurchaseRequest(request);
        }
        
        public void convertToPurchaseRequest(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO arg0) {
            BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequest inValue = new BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequest();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequestResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).convertToPurchaseRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgramResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.runReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgram request) {
            return base.Channel.runReplenishmentProgram(request);
        }
        
        public long runReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgram inValue = new BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgram();
            inValue.ReplenishmentProgramVO = ReplenishmentProgramVO;
            BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgramResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).runReplenishmentProgram(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetailResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deletePurchaseOrderDetail(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetail request) {
            return base.Channel.deletePurchaseOrderDetail(request);
        }
        
        public void deletePurchaseOrderDetail(long arg0) {
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetail inValue = new BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetail();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetailResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deletePurchaseOrderDetail(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.calSitResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.calSit(BriviRen.WSProxy.WcfPurchaseService.calSit request) {
            return base.Channel.calSit(request);
        }
        
        public decimal calSit(string[] arg0) {
            BriviRen.WSProxy.WcfPurchaseService.calSit inValue = new BriviRen.WSProxy.WcfPurchaseService.calSit();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.calSitResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).calSit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchASNResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchASN(BriviRen.WSProxy.WcfPurchaseService.searchASN request) {
            return base.Channel.searchASN(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.asnVO[] searchASN(BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchASN inValue = new BriviRen.WSProxy.WcfPurchaseService.searchASN();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchASNResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchASN(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deleteASNResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deleteASN(BriviRen.WSProxy.WcfPurchaseService.deleteASN request) {
            return base.Channel.deleteASN(request);
        }
        
        public void deleteASN(long[] ids) {
            BriviRen.WSProxy.WcfPurchaseService.deleteASN inValue = new BriviRen.WSProxy.WcfPurchaseService.deleteASN();
            inValue.ids = ids;
            BriviRen.WSProxy.WcfPurchaseService.deleteASNResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deleteASN(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.getASNResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.getASN(BriviRen.WSProxy.WcfPurchaseService.getASN request) {
            return base.Channel.getASN(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.asnVO getASN(long id) {
            BriviRen.WSProxy.WcfPurchaseService.getASN inValue = new BriviRen.WSProxy.WcfPurchaseService.getASN();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.getASNResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).getASN(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countReceivedQtyResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countReceivedQty(BriviRen.WSProxy.WcfPurchaseService.countReceivedQty request) {
            return base.Channel.countReceivedQty(request);
        }
        
        public decimal countReceivedQty(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO arg0) {
            BriviRen.WSProxy.WcfPurchaseService.countReceivedQty inValue = new BriviRen.WSProxy.WcfPurchaseService.countReceivedQty();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfPurchaseService.countReceivedQtyResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countReceivedQty(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrderResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.replacePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrder request) {
            return base.Channel.replacePurchaseOrder(request);
        }
        
        public void replacePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long purchaseOrderId, long jobId) {
            BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrder inValue = new BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrder();
            inValue.dataFile = dataFile;
            inValue.purchaseOrderId = purchaseOrderId;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrderResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).replacePurchaseOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.addVarianceResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.addVariance(BriviRen.WSProxy.WcfPurchaseService.addVariance request) {
            return base.Channel.addVariance(request);
        }

        public long addVariance(BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO) {
            BriviRen.WSProxy.WcfPurchaseService.addVariance inValue = new BriviRen.WSProxy.WcfPurchaseService.addVariance();
            inValue.VarianceVO = VarianceVO;
            BriviRen.WSProxy.WcfPurchaseService.addVarianceResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).addVariance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.addPoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.addPoPlanning(BriviRen.WSProxy.WcfPurchaseService.addPoPlanning request) {
            return base.Channel.addPoPlanning(request);
        }
        
        public long addPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO) {
            BriviRen.WSProxy.WcfPurchaseService.addPoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.addPoPlanning();
            inValue.PoPlanningVO = PoPlanningVO;
            BriviRen.WSProxy.WcfPurchaseService.addPoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).addPoPlanning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.updatePoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.updatePoPlanning(BriviRen.WSProxy.WcfPurchaseService.updatePoPlanning request) {
            return base.Channel.updatePoPlanning(request);
        }
        
        public void updatePoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO) {
            BriviRen.WSProxy.WcfPurchaseService.updatePoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.updatePoPlanning();
            inValue.PoPlanningVO = PoPlanningVO;
            BriviRen.WSProxy.WcfPurchaseService.updatePoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).updatePoPlanning(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.countPoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.countPoPlanning(BriviRen.WSProxy.WcfPurchaseService.countPoPlanning request) {
            return base.Channel.countPoPlanning(request);
        }
        
        public long countPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.countPoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.countPoPlanning();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.countPoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).countPoPlanning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.searchPoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.searchPoPlanning(BriviRen.WSProxy.WcfPurchaseService.searchPoPlanning request) {
            return base.Channel.searchPoPlanning(request);
        }
        
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO[] searchPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria) {
            BriviRen.WSProxy.WcfPurchaseService.searchPoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.searchPoPlanning();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfPurchaseService.searchPoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).searchPoPlanning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfPurchaseService.deletePoPlanningResponse BriviRen.WSProxy.WcfPurchaseService.PurchaseWS.deletePoPlanning(BriviRen.WSProxy.WcfPurchaseService.deletePoPlanning request) {
            return base.Channel.deletePoPlanning(request);
        }
        
        public void deletePoPlanning(long id) {
            BriviRen.WSProxy.WcfPurchaseService.deletePoPlanning inValue = new BriviRen.WSProxy.WcfPurchaseService.deletePoPlanning();
            inValue.id = id;
            BriviRen.WSProxy.WcfPurchaseService.deletePoPlanningResponse retVal = ((BriviRen.WSProxy.WcfPurchaseService.PurchaseWS)(this)).deletePoPlanning(inValue);
        }
        #endregion
    }
}
