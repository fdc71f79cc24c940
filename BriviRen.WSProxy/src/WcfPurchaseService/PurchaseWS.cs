#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPurchaseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfPurchaseService.PurchaseWS")]
    public interface PurchaseWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countReceiptItemsResponse countReceiptItems(BriviRen.WSProxy.WcfPurchaseService.countReceiptItems request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrderResponse convertToPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getVarianceResponse getVariance(BriviRen.WSProxy.WcfPurchaseService.getVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.updateVarianceResponse updateVariance(BriviRen.WSProxy.WcfPurchaseService.updateVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countASNResponse countASN(BriviRen.WSProxy.WcfPurchaseService.countASN request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrdersResponse deletePurchaseOrders(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrders request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.updatePoRequestResponse updatePoRequest(BriviRen.WSProxy.WcfPurchaseService.updatePoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrderResponse importPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.importPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getMatchedVariancesResponse getMatchedVariances(BriviRen.WSProxy.WcfPurchaseService.getMatchedVariances request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrderResponse searchPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.searchPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgramResponse countReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.countReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchVarianceResponse searchVariance(BriviRen.WSProxy.WcfPurchaseService.searchVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVarianceResponse getPoPlanningByVariance(BriviRen.WSProxy.WcfPurchaseService.getPoPlanningByVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrderResponse countPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.countPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgramResponse getReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.getReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getPoPlanningResponse getPoPlanning(BriviRen.WSProxy.WcfPurchaseService.getPoPlanning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItemResponse updatePurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgramResponse deleteReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.deleteReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.addGoodsReceiptResponse addGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.addGoodsReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deleteVarianceResponse deleteVariance(BriviRen.WSProxy.WcfPurchaseService.deleteVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgramResponse addReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.addReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countPoRequestResponse countPoRequest(BriviRen.WSProxy.WcfPurchaseService.countPoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deletePoRequestResponse deletePoRequest(BriviRen.WSProxy.WcfPurchaseService.deletePoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.savePOsResponse savePOs(BriviRen.WSProxy.WcfPurchaseService.savePOs request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrderResponse updatePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.updatePurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countVarianceResponse countVariance(BriviRen.WSProxy.WcfPurchaseService.countVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.savePoRequestResponse savePoRequest(BriviRen.WSProxy.WcfPurchaseService.savePoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgramResponse searchReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.searchReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.addPoRequestResponse addPoRequest(BriviRen.WSProxy.WcfPurchaseService.addPoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getDetailItemResponse getDetailItem(BriviRen.WSProxy.WcfPurchaseService.getDetailItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.generateGRFromFileResponse generateGRFromFile(BriviRen.WSProxy.WcfPurchaseService.generateGRFromFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrderResponse getPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.getPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.importReceiptsResponse importReceipts(BriviRen.WSProxy.WcfPurchaseService.importReceipts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.importASNResponse importASN(BriviRen.WSProxy.WcfPurchaseService.importASN request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countReceiptsResponse countReceipts(BriviRen.WSProxy.WcfPurchaseService.countReceipts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getSitMappingResponse getSitMapping(BriviRen.WSProxy.WcfPurchaseService.getSitMapping request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrderResponse convertToMultiPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.convertToMultiPurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchItemResponse searchItem(BriviRen.WSProxy.WcfPurchaseService.searchItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.refreshRationalResponse refreshRational(BriviRen.WSProxy.WcfPurchaseService.refreshRational request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceiptResponse deleteGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.deleteGoodsReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptResponse getGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.getGoodsReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderResponse deletePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getDONoListResponse getDONoList(BriviRen.WSProxy.WcfPurchaseService.getDONoList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.importSitMappingResponse importSitMapping(BriviRen.WSProxy.WcfPurchaseService.importSitMapping request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgramResponse updateReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.updateReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReportResponse getGoodsReceiptInfoForDiscrepancyReport(BriviRen.WSProxy.WcfPurchaseService.getGoodsReceiptInfoForDiscrepancyReport request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.importDKSHShipmentResponse importDKSHShipment(BriviRen.WSProxy.WcfPurchaseService.importDKSHShipment request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchPoRequestResponse searchPoRequest(BriviRen.WSProxy.WcfPurchaseService.searchPoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgramResponse previewReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.previewReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchReceiptItemsResponse searchReceiptItems(BriviRen.WSProxy.WcfPurchaseService.searchReceiptItems request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsnResponse generateGRFromAsn(BriviRen.WSProxy.WcfPurchaseService.generateGRFromAsn request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItemResponse appendPurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.appendPurchaseOrderItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getPoRequestResponse getPoRequest(BriviRen.WSProxy.WcfPurchaseService.getPoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceiptsResponse importMGoodsReceipts(BriviRen.WSProxy.WcfPurchaseService.importMGoodsReceipts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchReceiptsResponse searchReceipts(BriviRen.WSProxy.WcfPurchaseService.searchReceipts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.calAmsoResponse calAmso(BriviRen.WSProxy.WcfPurchaseService.calAmso request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequestResponse convertToPurchaseRequest(BriviRen.WSProxy.WcfPurchaseService.convertToPurchaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgramResponse runReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.runReplenishmentProgram request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetailResponse deletePurchaseOrderDetail(BriviRen.WSProxy.WcfPurchaseService.deletePurchaseOrderDetail request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.calSitResponse calSit(BriviRen.WSProxy.WcfPurchaseService.calSit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchASNResponse searchASN(BriviRen.WSProxy.WcfPurchaseService.searchASN request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deleteASNResponse deleteASN(BriviRen.WSProxy.WcfPurchaseService.deleteASN request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.getASNResponse getASN(BriviRen.WSProxy.WcfPurchaseService.getASN request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countReceivedQtyResponse countReceivedQty(BriviRen.WSProxy.WcfPurchaseService.countReceivedQty request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrderResponse replacePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.replacePurchaseOrder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.addVarianceResponse addVariance(BriviRen.WSProxy.WcfPurchaseService.addVariance request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        void generateTesterPoRequest();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        void generateServicePoRequest();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.addPoPlanningResponse addPoPlanning(BriviRen.WSProxy.WcfPurchaseService.addPoPlanning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.updatePoPlanningResponse updatePoPlanning(BriviRen.WSProxy.WcfPurchaseService.updatePoPlanning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.countPoPlanningResponse countPoPlanning(BriviRen.WSProxy.WcfPurchaseService.countPoPlanning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPurchaseService.searchPoPlanningResponse searchPoPlanning(BriviRen.WSProxy.WcfPurchaseService.searchPoPlanning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPurchaseService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPurchaseService.deletePoPlanningResponse deletePoPlanning(BriviRen.WSProxy.WcfPurchaseService.deletePoPlanning request);
    }
}

#pragma warning restore 1591
