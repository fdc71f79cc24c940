namespace BriviRen.WSProxy.WcfInventoryService
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(Namespace = "http://webservices.rms.briviren.example/", ConfigurationName = "WcfInventoryService.InventoryWS")]
    public interface InventoryWS
    {
        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.confirmTransferResponse confirmTransfer(BriviRen.WSProxy.WcfInventoryService.confirmTransfer request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchReturnOrderResponse searchReturnOrder(BriviRen.WSProxy.WcfInventoryService.searchReturnOrder request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.deleteCounterResponse deleteCounter(BriviRen.WSProxy.WcfInventoryService.deleteCounter request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getTransferRequestResponse getTransferRequest(BriviRen.WSProxy.WcfInventoryService.getTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.updateReturnRequestResponse updateReturnRequest(BriviRen.WSProxy.WcfInventoryService.updateReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getTransferByTransferNumberResponse getTransferByTransferNumber(BriviRen.WSProxy.WcfInventoryService.getTransferByTransferNumber request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countStockItemResponse countStockItem(BriviRen.WSProxy.WcfInventoryService.countStockItem request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countTransferHistoryResponse countTransferHistory(BriviRen.WSProxy.WcfInventoryService.countTransferHistory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchInventoryCheckItemResponse searchInventoryCheckItem(BriviRen.WSProxy.WcfInventoryService.searchInventoryCheckItem request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchSkuResponse searchSku(BriviRen.WSProxy.WcfInventoryService.searchSku request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchStockServiceResponse searchStockService(BriviRen.WSProxy.WcfInventoryService.searchStockService request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.doInventoryCheckResponse doInventoryCheck(BriviRen.WSProxy.WcfInventoryService.doInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getCounterResponse getCounter(BriviRen.WSProxy.WcfInventoryService.getCounter request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.submitTransferResponse submitTransfer(BriviRen.WSProxy.WcfInventoryService.submitTransfer request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.deductStockRRResponse deductStockRR(BriviRen.WSProxy.WcfInventoryService.deductStockRR request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.updateCounterResponse updateCounter(BriviRen.WSProxy.WcfInventoryService.updateCounter request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchStockItemResponse searchStockItem(BriviRen.WSProxy.WcfInventoryService.searchStockItem request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.importAdjustStockResponse importAdjustStock(BriviRen.WSProxy.WcfInventoryService.importAdjustStock request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addReturnOrderResponse addReturnOrder(BriviRen.WSProxy.WcfInventoryService.addReturnOrder request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchReturnRequestResponse searchReturnRequest(BriviRen.WSProxy.WcfInventoryService.searchReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getReturnOrderResponse getReturnOrder(BriviRen.WSProxy.WcfInventoryService.getReturnOrder request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.deleteReturnRequestResponse deleteReturnRequest(BriviRen.WSProxy.WcfInventoryService.deleteReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.importInventoryCheckResponse importInventoryCheck(BriviRen.WSProxy.WcfInventoryService.importInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countInventoryCheckItemResponse countInventoryCheckItem(BriviRen.WSProxy.WcfInventoryService.countInventoryCheckItem request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.copyTransferResponse copyTransfer(BriviRen.WSProxy.WcfInventoryService.copyTransfer request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countAvailableQuantityResponse countAvailableQuantity(BriviRen.WSProxy.WcfInventoryService.countAvailableQuantity request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchInventoryResponse searchInventory(BriviRen.WSProxy.WcfInventoryService.searchInventory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.deleteReturnOrderResponse deleteReturnOrder(BriviRen.WSProxy.WcfInventoryService.deleteReturnOrder request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getInventoryCheckResponse getInventoryCheck(BriviRen.WSProxy.WcfInventoryService.getInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.importReorderPointsResponse importReorderPoints(BriviRen.WSProxy.WcfInventoryService.importReorderPoints request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.updateTransferRequestResponse updateTransferRequest(BriviRen.WSProxy.WcfInventoryService.updateTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addReturnRequestResponse addReturnRequest(BriviRen.WSProxy.WcfInventoryService.addReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.uploadInventoryCheckResponse uploadInventoryCheck(BriviRen.WSProxy.WcfInventoryService.uploadInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countTransferDetailsResponse countTransferDetails(BriviRen.WSProxy.WcfInventoryService.countTransferDetails request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.adjustStockResponse adjustStock(BriviRen.WSProxy.WcfInventoryService.adjustStock request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.deleteInventoryCheckResponse deleteInventoryCheck(BriviRen.WSProxy.WcfInventoryService.deleteInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countReturnRequestResponse countReturnRequest(BriviRen.WSProxy.WcfInventoryService.countReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchInventoryCheckResponse searchInventoryCheck(BriviRen.WSProxy.WcfInventoryService.searchInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.updateInventoryCheckResponse updateInventoryCheck(BriviRen.WSProxy.WcfInventoryService.updateInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countStockServiceResponse countStockService(BriviRen.WSProxy.WcfInventoryService.countStockService request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addTransferResponse addTransfer(BriviRen.WSProxy.WcfInventoryService.addTransfer request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getStockItemResponse getStockItem(BriviRen.WSProxy.WcfInventoryService.getStockItem request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.exportTransferHistoryResponse exportTransferHistory(BriviRen.WSProxy.WcfInventoryService.exportTransferHistory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.approvalReturnRequestResponse approvalReturnRequest(BriviRen.WSProxy.WcfInventoryService.approvalReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchTransferHistoryResponse searchTransferHistory(BriviRen.WSProxy.WcfInventoryService.searchTransferHistory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.rejectTransferRequestResponse rejectTransferRequest(BriviRen.WSProxy.WcfInventoryService.rejectTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getTransferDetailResponse getTransferDetail(BriviRen.WSProxy.WcfInventoryService.getTransferDetail request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addTransferRequestResponse addTransferRequest(BriviRen.WSProxy.WcfInventoryService.addTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countInventoryCheckResponse countInventoryCheck(BriviRen.WSProxy.WcfInventoryService.countInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchInventoryBaseInfoResponse searchInventoryBaseInfo(BriviRen.WSProxy.WcfInventoryService.searchInventoryBaseInfo request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.rejectTransferRequestByTransferIdResponse rejectTransferRequestByTransferId(BriviRen.WSProxy.WcfInventoryService.rejectTransferRequestByTransferId request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getInventoryResponse getInventory(BriviRen.WSProxy.WcfInventoryService.getInventory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.submitReturnRequestResponse submitReturnRequest(BriviRen.WSProxy.WcfInventoryService.submitReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countInventoryResponse countInventory(BriviRen.WSProxy.WcfInventoryService.countInventory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.updateCounterMappingResponse updateCounterMapping(BriviRen.WSProxy.WcfInventoryService.updateCounterMapping request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getTransferResponse getTransfer(BriviRen.WSProxy.WcfInventoryService.getTransfer request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countTransferRequestResponse countTransferRequest(BriviRen.WSProxy.WcfInventoryService.countTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getReturnRequestByNumberResponse getReturnRequestByNumber(BriviRen.WSProxy.WcfInventoryService.getReturnRequestByNumber request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.restoreCounterResponse restoreCounter(BriviRen.WSProxy.WcfInventoryService.restoreCounter request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getInventoryByCodeResponse getInventoryByCode(BriviRen.WSProxy.WcfInventoryService.getInventoryByCode request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.getReturnRequestResponse getReturnRequest(BriviRen.WSProxy.WcfInventoryService.getReturnRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        BriviRen.WSProxy.WcfInventoryService.overwriteSystemQtyResponse overwriteSystemQty(BriviRen.WSProxy.WcfInventoryService.overwriteSystemQty request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countReturnOrderResponse countReturnOrder(BriviRen.WSProxy.WcfInventoryService.countReturnOrder request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addCounterResponse addCounter(BriviRen.WSProxy.WcfInventoryService.addCounter request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.createTransferRequestResponse createTransferRequest(BriviRen.WSProxy.WcfInventoryService.createTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.searchTransferRequestResponse searchTransferRequest(BriviRen.WSProxy.WcfInventoryService.searchTransferRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        void stockScheduler();

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addTransferThenConfirmResponse addTransferThenConfirm(BriviRen.WSProxy.WcfInventoryService.addTransferThenConfirm request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.transferInventoryResponse transferInventory(BriviRen.WSProxy.WcfInventoryService.transferInventory request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.addInventoryCheckResponse addInventoryCheck(BriviRen.WSProxy.WcfInventoryService.addInventoryCheck request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.createTransferFromRequestResponse createTransferFromRequest(BriviRen.WSProxy.WcfInventoryService.createTransferFromRequest request);

        [System.ServiceModel.OperationContract(Action = "", ReplyAction = "*")]
        [System.ServiceModel.FaultContract(typeof(BriviRen.WSProxy.WcfInventoryService.BusinessException), Action = "", Name = "BusinessException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseVO))]
        [System.ServiceModel.ServiceKnownType(typeof(BriviRen.WSProxy.WcfInventoryService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name = "return")]
        BriviRen.WSProxy.WcfInventoryService.countTransferHistoryForExportResponse countTransferHistoryForExport(BriviRen.WSProxy.WcfInventoryService.countTransferHistoryForExport request);
    }
}
