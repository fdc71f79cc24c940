namespace BriviRen.WSProxy.WcfInventoryService
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InventoryWSClient : ClientBase<InventoryWS>, InventoryWS
    {
        public InventoryWSClient()
        {
        }

        public InventoryWSClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public InventoryWSClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public InventoryWSClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public InventoryWSClient(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        confirmTransferResponse InventoryWS.confirmTransfer(confirmTransfer request)
        {
            return base.Channel.confirmTransfer(request);
        }

        public dataFile confirmTransfer(transferVO transfer)
        {
            confirmTransfer inValue = new confirmTransfer();
            inValue.transfer = transfer;
            confirmTransferResponse retVal = ((InventoryWS)(this)).confirmTransfer(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchReturnOrderResponse InventoryWS.searchReturnOrder(searchReturnOrder request)
        {
            return base.Channel.searchReturnOrder(request);
        }

        public returnOrderVO[] searchReturnOrder(returnOrderSCO searchCriteria)
        {
            searchReturnOrder inValue = new searchReturnOrder();
            inValue.searchCriteria = searchCriteria;
            searchReturnOrderResponse retVal = ((InventoryWS)(this)).searchReturnOrder(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        deleteCounterResponse InventoryWS.deleteCounter(deleteCounter request)
        {
            return base.Channel.deleteCounter(request);
        }

        public void deleteCounter(int id)
        {
            deleteCounter inValue = new deleteCounter();
            inValue.id = id;
            ((InventoryWS)(this)).deleteCounter(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getTransferRequestResponse InventoryWS.getTransferRequest(getTransferRequest request)
        {
            return base.Channel.getTransferRequest(request);
        }

        public transferRequestVO getTransferRequest(long id)
        {
            getTransferRequest inValue = new getTransferRequest();
            inValue.id = id;
            getTransferRequestResponse retVal = ((InventoryWS)(this)).getTransferRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        updateReturnRequestResponse InventoryWS.updateReturnRequest(updateReturnRequest request)
        {
            return base.Channel.updateReturnRequest(request);
        }

        public void updateReturnRequest(returnRequestVO returnRequest, string arg1)
        {
            updateReturnRequest inValue = new updateReturnRequest();
            inValue.returnRequest = returnRequest;
            inValue.arg1 = arg1;
            ((InventoryWS)(this)).updateReturnRequest(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getTransferByTransferNumberResponse InventoryWS.getTransferByTransferNumber(getTransferByTransferNumber request)
        {
            return base.Channel.getTransferByTransferNumber(request);
        }

        public transferVO getTransferByTransferNumber(string transferNumber)
        {
            getTransferByTransferNumber inValue = new getTransferByTransferNumber();
            inValue.transferNumber = transferNumber;
            getTransferByTransferNumberResponse retVal = ((InventoryWS)(this)).getTransferByTransferNumber(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countStockItemResponse InventoryWS.countStockItem(countStockItem request)
        {
            return base.Channel.countStockItem(request);
        }

        public long countStockItem(stockItemSCO searchCriteria)
        {
            countStockItem inValue = new countStockItem();
            inValue.searchCriteria = searchCriteria;
            countStockItemResponse retVal = ((InventoryWS)(this)).countStockItem(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countTransferHistoryResponse InventoryWS.countTransferHistory(countTransferHistory request)
        {
            return base.Channel.countTransferHistory(request);
        }

        public long countTransferHistory(transferHistorySCO searchCriteria)
        {
            countTransferHistory inValue = new countTransferHistory();
            inValue.searchCriteria = searchCriteria;
            countTransferHistoryResponse retVal = ((InventoryWS)(this)).countTransferHistory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchInventoryCheckItemResponse InventoryWS.searchInventoryCheckItem(searchInventoryCheckItem request)
        {
            return base.Channel.searchInventoryCheckItem(request);
        }

        public inventoryCheckItemVO[] searchInventoryCheckItem(inventoryCheckItemSCO arg0)
        {
            searchInventoryCheckItem inValue = new searchInventoryCheckItem();
            inValue.arg0 = arg0;
            searchInventoryCheckItemResponse retVal = ((InventoryWS)(this)).searchInventoryCheckItem(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchSkuResponse InventoryWS.searchSku(searchSku request)
        {
            return base.Channel.searchSku(request);
        }

        public string[] searchSku(string prefix, string inventoryCode)
        {
            searchSku inValue = new searchSku();
            inValue.prefix = prefix;
            inValue.inventoryCode = inventoryCode;
            searchSkuResponse retVal = ((InventoryWS)(this)).searchSku(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchStockServiceResponse InventoryWS.searchStockService(searchStockService request)
        {
            return base.Channel.searchStockService(request);
        }

        public stockItemVO[] searchStockService(stockItemSCO searchCriteria)
        {
            searchStockService inValue = new searchStockService();
            inValue.searchCriteria = searchCriteria;
            searchStockServiceResponse retVal = ((InventoryWS)(this)).searchStockService(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        doInventoryCheckResponse InventoryWS.doInventoryCheck(doInventoryCheck request)
        {
            return base.Channel.doInventoryCheck(request);
        }

        public void doInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            doInventoryCheck inValue = new doInventoryCheck();
            inValue.inventoryCheck = inventoryCheck;
            ((InventoryWS)(this)).doInventoryCheck(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getCounterResponse InventoryWS.getCounter(getCounter request)
        {
            return base.Channel.getCounter(request);
        }

        public counterVO getCounter(string counterCode)
        {
            getCounter inValue = new getCounter();
            inValue.counterCode = counterCode;
            getCounterResponse retVal = ((InventoryWS)(this)).getCounter(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        submitTransferResponse InventoryWS.submitTransfer(submitTransfer request)
        {
            return base.Channel.submitTransfer(request);
        }

        public dataFile submitTransfer(transferVO transferVO)
        {
            submitTransfer inValue = new submitTransfer();
            inValue.transferVO = transferVO;
            submitTransferResponse retVal = ((InventoryWS)(this)).submitTransfer(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        deductStockRRResponse InventoryWS.deductStockRR(deductStockRR request)
        {
            return base.Channel.deductStockRR(request);
        }

        public void deductStockRR(returnRequestVO arg0, string arg1, dataFile[] arg2)
        {
            deductStockRR inValue = new deductStockRR();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            ((InventoryWS)(this)).deductStockRR(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        updateCounterResponse InventoryWS.updateCounter(updateCounter request)
        {
            return base.Channel.updateCounter(request);
        }

        public void updateCounter(counterVO counter)
        {
            updateCounter inValue = new updateCounter();
            inValue.counter = counter;
            ((InventoryWS)(this)).updateCounter(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchStockItemResponse InventoryWS.searchStockItem(searchStockItem request)
        {
            return base.Channel.searchStockItem(request);
        }

        public stockItemVO[] searchStockItem(stockItemSCO searchCriteria)
        {
            searchStockItem inValue = new searchStockItem();
            inValue.searchCriteria = searchCriteria;
            searchStockItemResponse retVal = ((InventoryWS)(this)).searchStockItem(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        importAdjustStockResponse InventoryWS.importAdjustStock(importAdjustStock request)
        {
            return base.Channel.importAdjustStock(request);
        }

        public void importAdjustStock(dataFile dataFile)
        {
            importAdjustStock inValue = new importAdjustStock();
            inValue.dataFile = dataFile;
            ((InventoryWS)(this)).importAdjustStock(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addReturnOrderResponse InventoryWS.addReturnOrder(addReturnOrder request)
        {
            return base.Channel.addReturnOrder(request);
        }

        public long addReturnOrder(returnOrderVO returnOrder)
        {
            addReturnOrder inValue = new addReturnOrder();
            inValue.returnOrder = returnOrder;
            addReturnOrderResponse retVal = ((InventoryWS)(this)).addReturnOrder(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchReturnRequestResponse InventoryWS.searchReturnRequest(searchReturnRequest request)
        {
            return base.Channel.searchReturnRequest(request);
        }

        public returnRequestVO[] searchReturnRequest(returnRequestSCO returnRequestSCO)
        {
            searchReturnRequest inValue = new searchReturnRequest();
            inValue.returnRequestSCO = returnRequestSCO;
            searchReturnRequestResponse retVal = ((InventoryWS)(this)).searchReturnRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getReturnOrderResponse InventoryWS.getReturnOrder(getReturnOrder request)
        {
            return base.Channel.getReturnOrder(request);
        }

        public returnOrderVO getReturnOrder(long id)
        {
            getReturnOrder inValue = new getReturnOrder();
            inValue.id = id;
            getReturnOrderResponse retVal = ((InventoryWS)(this)).getReturnOrder(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        deleteReturnRequestResponse InventoryWS.deleteReturnRequest(deleteReturnRequest request)
        {
            return base.Channel.deleteReturnRequest(request);
        }

        public void deleteReturnRequest(long id)
        {
            deleteReturnRequest inValue = new deleteReturnRequest();
            inValue.id = id;
            ((InventoryWS)(this)).deleteReturnRequest(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        importInventoryCheckResponse InventoryWS.importInventoryCheck(importInventoryCheck request)
        {
            return base.Channel.importInventoryCheck(request);
        }

        public void importInventoryCheck(dataFile dataFile, long jobId)
        {
            importInventoryCheck inValue = new importInventoryCheck();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            ((InventoryWS)(this)).importInventoryCheck(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countInventoryCheckItemResponse InventoryWS.countInventoryCheckItem(countInventoryCheckItem request)
        {
            return base.Channel.countInventoryCheckItem(request);
        }

        public long countInventoryCheckItem(inventoryCheckItemSCO arg0)
        {
            countInventoryCheckItem inValue = new countInventoryCheckItem();
            inValue.arg0 = arg0;
            countInventoryCheckItemResponse retVal = ((InventoryWS)(this)).countInventoryCheckItem(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        copyTransferResponse InventoryWS.copyTransfer(copyTransfer request)
        {
            return base.Channel.copyTransfer(request);
        }

        public transferVO copyTransfer(long transferId)
        {
            copyTransfer inValue = new copyTransfer();
            inValue.transferId = transferId;
            copyTransferResponse retVal = ((InventoryWS)(this)).copyTransfer(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countAvailableQuantityResponse InventoryWS.countAvailableQuantity(countAvailableQuantity request)
        {
            return base.Channel.countAvailableQuantity(request);
        }

        public decimal countAvailableQuantity(stockItemSCO searchCriteria)
        {
            countAvailableQuantity inValue = new countAvailableQuantity();
            inValue.searchCriteria = searchCriteria;
            countAvailableQuantityResponse retVal = ((InventoryWS)(this)).countAvailableQuantity(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchInventoryResponse InventoryWS.searchInventory(searchInventory request)
        {
            return base.Channel.searchInventory(request);
        }

        public inventoryVO[] searchInventory(inventorySCO searchCriteria)
        {
            searchInventory inValue = new searchInventory();
            inValue.searchCriteria = searchCriteria;
            searchInventoryResponse retVal = ((InventoryWS)(this)).searchInventory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        deleteReturnOrderResponse InventoryWS.deleteReturnOrder(deleteReturnOrder request)
        {
            return base.Channel.deleteReturnOrder(request);
        }

        public void deleteReturnOrder(long id)
        {
            deleteReturnOrder inValue = new deleteReturnOrder();
            inValue.id = id;
            ((InventoryWS)(this)).deleteReturnOrder(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getInventoryCheckResponse InventoryWS.getInventoryCheck(getInventoryCheck request)
        {
            return base.Channel.getInventoryCheck(request);
        }

        public inventoryCheckVO getInventoryCheck(long id)
        {
            getInventoryCheck inValue = new getInventoryCheck();
            inValue.id = id;
            getInventoryCheckResponse retVal = ((InventoryWS)(this)).getInventoryCheck(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        importReorderPointsResponse InventoryWS.importReorderPoints(importReorderPoints request)
        {
            return base.Channel.importReorderPoints(request);
        }

        public dataFile importReorderPoints(dataFile dataFile, long jobId)
        {
            importReorderPoints inValue = new importReorderPoints();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            importReorderPointsResponse retVal = ((InventoryWS)(this)).importReorderPoints(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        updateTransferRequestResponse InventoryWS.updateTransferRequest(updateTransferRequest request)
        {
            return base.Channel.updateTransferRequest(request);
        }

        public void updateTransferRequest(transferRequestVO transferRequest)
        {
            updateTransferRequest inValue = new updateTransferRequest();
            inValue.transferRequest = transferRequest;
            ((InventoryWS)(this)).updateTransferRequest(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addReturnRequestResponse InventoryWS.addReturnRequest(addReturnRequest request)
        {
            return base.Channel.addReturnRequest(request);
        }

        public long addReturnRequest(returnRequestVO returnRequest)
        {
            addReturnRequest inValue = new addReturnRequest();
            inValue.returnRequest = returnRequest;
            addReturnRequestResponse retVal = ((InventoryWS)(this)).addReturnRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        uploadInventoryCheckResponse InventoryWS.uploadInventoryCheck(uploadInventoryCheck request)
        {
            return base.Channel.uploadInventoryCheck(request);
        }

        public inventoryCheckVO uploadInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            uploadInventoryCheck inValue = new uploadInventoryCheck();
            inValue.inventoryCheck = inventoryCheck;
            uploadInventoryCheckResponse retVal = ((InventoryWS)(this)).uploadInventoryCheck(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countTransferDetailsResponse InventoryWS.countTransferDetails(countTransferDetails request)
        {
            return base.Channel.countTransferDetails(request);
        }

        public long countTransferDetails(long id)
        {
            countTransferDetails inValue = new countTransferDetails();
            inValue.id = id;
            countTransferDetailsResponse retVal = ((InventoryWS)(this)).countTransferDetails(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        adjustStockResponse InventoryWS.adjustStock(adjustStock request)
        {
            return base.Channel.adjustStock(request);
        }

        public stockItemVO[] adjustStock(adjustStockVO[] adjustStockItemList)
        {
            adjustStock inValue = new adjustStock();
            inValue.adjustStockItemList = adjustStockItemList;
            adjustStockResponse retVal = ((InventoryWS)(this)).adjustStock(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        deleteInventoryCheckResponse InventoryWS.deleteInventoryCheck(deleteInventoryCheck request)
        {
            return base.Channel.deleteInventoryCheck(request);
        }

        public void deleteInventoryCheck(long id)
        {
            deleteInventoryCheck inValue = new deleteInventoryCheck();
            inValue.id = id;
            ((InventoryWS)(this)).deleteInventoryCheck(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countReturnRequestResponse InventoryWS.countReturnRequest(countReturnRequest request)
        {
            return base.Channel.countReturnRequest(request);
        }

        public long countReturnRequest(returnRequestSCO returnRequestSCO)
        {
            countReturnRequest inValue = new countReturnRequest();
            inValue.returnRequestSCO = returnRequestSCO;
            countReturnRequestResponse retVal = ((InventoryWS)(this)).countReturnRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchInventoryCheckResponse InventoryWS.searchInventoryCheck(searchInventoryCheck request)
        {
            return base.Channel.searchInventoryCheck(request);
        }

        public inventoryCheckVO[] searchInventoryCheck(inventoryCheckSCO searchCriteria)
        {
            searchInventoryCheck inValue = new searchInventoryCheck();
            inValue.searchCriteria = searchCriteria;
            searchInventoryCheckResponse retVal = ((InventoryWS)(this)).searchInventoryCheck(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        updateInventoryCheckResponse InventoryWS.updateInventoryCheck(updateInventoryCheck request)
        {
            return base.Channel.updateInventoryCheck(request);
        }

        public void updateInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            updateInventoryCheck inValue = new updateInventoryCheck();
            inValue.inventoryCheck = inventoryCheck;
            ((InventoryWS)(this)).updateInventoryCheck(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countStockServiceResponse InventoryWS.countStockService(countStockService request)
        {
            return base.Channel.countStockService(request);
        }

        public long countStockService(stockItemSCO searchCriteria)
        {
            countStockService inValue = new countStockService();
            inValue.searchCriteria = searchCriteria;
            countStockServiceResponse retVal = ((InventoryWS)(this)).countStockService(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addTransferResponse InventoryWS.addTransfer(addTransfer request)
        {
            return base.Channel.addTransfer(request);
        }

        public string addTransfer(transferVO transfer)
        {
            addTransfer inValue = new addTransfer();
            inValue.transfer = transfer;
            addTransferResponse retVal = ((InventoryWS)(this)).addTransfer(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getStockItemResponse InventoryWS.getStockItem(getStockItem request)
        {
            return base.Channel.getStockItem(request);
        }

        public stockItemVO getStockItem(string inventoryCode, string sku)
        {
            getStockItem inValue = new getStockItem();
            inValue.inventoryCode = inventoryCode;
            inValue.sku = sku;
            getStockItemResponse retVal = ((InventoryWS)(this)).getStockItem(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        exportTransferHistoryResponse InventoryWS.exportTransferHistory(exportTransferHistory request)
        {
            return base.Channel.exportTransferHistory(request);
        }

        public transferItemVO[] exportTransferHistory(transferHistorySCO searchCriteria)
        {
            exportTransferHistory inValue = new exportTransferHistory();
            inValue.searchCriteria = searchCriteria;
            exportTransferHistoryResponse retVal = ((InventoryWS)(this)).exportTransferHistory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        approvalReturnRequestResponse InventoryWS.approvalReturnRequest(approvalReturnRequest request)
        {
            return base.Channel.approvalReturnRequest(request);
        }

        public void approvalReturnRequest(returnRequestVO returnRequestVO, string approverCode)
        {
            approvalReturnRequest inValue = new approvalReturnRequest();
            inValue.returnRequestVO = returnRequestVO;
            inValue.approverCode = approverCode;
            ((InventoryWS)(this)).approvalReturnRequest(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchTransferHistoryResponse InventoryWS.searchTransferHistory(searchTransferHistory request)
        {
            return base.Channel.searchTransferHistory(request);
        }

        public transferVO[] searchTransferHistory(transferHistorySCO searchCriteria)
        {
            searchTransferHistory inValue = new searchTransferHistory();
            inValue.searchCriteria = searchCriteria;
            searchTransferHistoryResponse retVal = ((InventoryWS)(this)).searchTransferHistory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        rejectTransferRequestResponse InventoryWS.rejectTransferRequest(rejectTransferRequest request)
        {
            return base.Channel.rejectTransferRequest(request);
        }

        public void rejectTransferRequest(string transferRequestNumber, string notes)
        {
            rejectTransferRequest inValue = new rejectTransferRequest();
            inValue.transferRequestNumber = transferRequestNumber;
            inValue.notes = notes;
            ((InventoryWS)(this)).rejectTransferRequest(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getTransferDetailResponse InventoryWS.getTransferDetail(getTransferDetail request)
        {
            return base.Channel.getTransferDetail(request);
        }

        public transferVO getTransferDetail(transferHistorySCO searchSCO)
        {
            getTransferDetail inValue = new getTransferDetail();
            inValue.searchSCO = searchSCO;
            getTransferDetailResponse retVal = ((InventoryWS)(this)).getTransferDetail(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addTransferRequestResponse InventoryWS.addTransferRequest(addTransferRequest request)
        {
            return base.Channel.addTransferRequest(request);
        }

        public long addTransferRequest(transferRequestVO transferRequest)
        {
            addTransferRequest inValue = new addTransferRequest();
            inValue.transferRequest = transferRequest;
            addTransferRequestResponse retVal = ((InventoryWS)(this)).addTransferRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countInventoryCheckResponse InventoryWS.countInventoryCheck(countInventoryCheck request)
        {
            return base.Channel.countInventoryCheck(request);
        }

        public long countInventoryCheck(inventoryCheckSCO searchCriteria)
        {
            countInventoryCheck inValue = new countInventoryCheck();
            inValue.searchCriteria = searchCriteria;
            countInventoryCheckResponse retVal = ((InventoryWS)(this)).countInventoryCheck(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchInventoryBaseInfoResponse InventoryWS.searchInventoryBaseInfo(searchInventoryBaseInfo request)
        {
            return base.Channel.searchInventoryBaseInfo(request);
        }

        public inventoryVO[] searchInventoryBaseInfo(inventorySCO searchCriteria)
        {
            searchInventoryBaseInfo inValue = new searchInventoryBaseInfo();
            inValue.searchCriteria = searchCriteria;
            searchInventoryBaseInfoResponse retVal = ((InventoryWS)(this)).searchInventoryBaseInfo(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        rejectTransferRequestByTransferIdResponse InventoryWS.rejectTransferRequestByTransferId(rejectTransferRequestByTransferId request)
        {
            return base.Channel.rejectTransferRequestByTransferId(request);
        }

        public void rejectTransferRequestByTransferId(long transferId, string notes)
        {
            rejectTransferRequestByTransferId inValue = new rejectTransferRequestByTransferId();
            inValue.transferId = transferId;
            inValue.notes = notes;
            ((InventoryWS)(this)).rejectTransferRequestByTransferId(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getInventoryResponse InventoryWS.getInventory(getInventory request)
        {
            return base.Channel.getInventory(request);
        }

        public inventoryVO getInventory(int id)
        {
            getInventory inValue = new getInventory();
            inValue.id = id;
            getInventoryResponse retVal = ((InventoryWS)(this)).getInventory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        submitReturnRequestResponse InventoryWS.submitReturnRequest(submitReturnRequest request)
        {
            return base.Channel.submitReturnRequest(request);
        }

        public dataFile submitReturnRequest(returnRequestVO returnRequest)
        {
            submitReturnRequest inValue = new submitReturnRequest();
            inValue.returnRequest = returnRequest;
            submitReturnRequestResponse retVal = ((InventoryWS)(this)).submitReturnRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countInventoryResponse InventoryWS.countInventory(countInventory request)
        {
            return base.Channel.countInventory(request);
        }

        public long countInventory(inventorySCO searchCriteria)
        {
            countInventory inValue = new countInventory();
            inValue.searchCriteria = searchCriteria;
            countInventoryResponse retVal = ((InventoryWS)(this)).countInventory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        updateCounterMappingResponse InventoryWS.updateCounterMapping(updateCounterMapping request)
        {
            return base.Channel.updateCounterMapping(request);
        }

        public void updateCounterMapping(counterVO[] counters)
        {
            updateCounterMapping inValue = new updateCounterMapping();
            inValue.counters = counters;
            ((InventoryWS)(this)).updateCounterMapping(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getTransferResponse InventoryWS.getTransfer(getTransfer request)
        {
            return base.Channel.getTransfer(request);
        }

        public transferVO getTransfer(long transferId)
        {
            getTransfer inValue = new getTransfer();
            inValue.transferId = transferId;
            getTransferResponse retVal = ((InventoryWS)(this)).getTransfer(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countTransferRequestResponse InventoryWS.countTransferRequest(countTransferRequest request)
        {
            return base.Channel.countTransferRequest(request);
        }

        public long countTransferRequest(transferRequestSCO searchCriteria)
        {
            countTransferRequest inValue = new countTransferRequest();
            inValue.searchCriteria = searchCriteria;
            countTransferRequestResponse retVal = ((InventoryWS)(this)).countTransferRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getReturnRequestByNumberResponse InventoryWS.getReturnRequestByNumber(getReturnRequestByNumber request)
        {
            return base.Channel.getReturnRequestByNumber(request);
        }

        public returnRequestVO getReturnRequestByNumber(string requestNumber)
        {
            getReturnRequestByNumber inValue = new getReturnRequestByNumber();
            inValue.requestNumber = requestNumber;
            getReturnRequestByNumberResponse retVal = ((InventoryWS)(this)).getReturnRequestByNumber(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        restoreCounterResponse InventoryWS.restoreCounter(restoreCounter request)
        {
            return base.Channel.restoreCounter(request);
        }

        public void restoreCounter(int id)
        {
            restoreCounter inValue = new restoreCounter();
            inValue.id = id;
            ((InventoryWS)(this)).restoreCounter(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getInventoryByCodeResponse InventoryWS.getInventoryByCode(getInventoryByCode request)
        {
            return base.Channel.getInventoryByCode(request);
        }

        public inventoryVO getInventoryByCode(string arg0)
        {
            getInventoryByCode inValue = new getInventoryByCode();
            inValue.arg0 = arg0;
            getInventoryByCodeResponse retVal = ((InventoryWS)(this)).getInventoryByCode(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getReturnRequestResponse InventoryWS.getReturnRequest(getReturnRequest request)
        {
            return base.Channel.getReturnRequest(request);
        }

        public returnRequestVO getReturnRequest(long requestId)
        {
            getReturnRequest inValue = new getReturnRequest();
            inValue.requestId = requestId;
            getReturnRequestResponse retVal = ((InventoryWS)(this)).getReturnRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        overwriteSystemQtyResponse InventoryWS.overwriteSystemQty(overwriteSystemQty request)
        {
            return base.Channel.overwriteSystemQty(request);
        }

        public void overwriteSystemQty(long arg0, int arg1, string arg2)
        {
            overwriteSystemQty inValue = new overwriteSystemQty();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            ((InventoryWS)(this)).overwriteSystemQty(inValue);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countReturnOrderResponse InventoryWS.countReturnOrder(countReturnOrder request)
        {
            return base.Channel.countReturnOrder(request);
        }

        public long countReturnOrder(returnOrderSCO searchCriteria)
        {
            countReturnOrder inValue = new countReturnOrder();
            inValue.searchCriteria = searchCriteria;
            countReturnOrderResponse retVal = ((InventoryWS)(this)).countReturnOrder(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addCounterResponse InventoryWS.addCounter(addCounter request)
        {
            return base.Channel.addCounter(request);
        }

        public int addCounter(counterVO counter)
        {
            addCounter inValue = new addCounter();
            inValue.counter = counter;
            addCounterResponse retVal = ((InventoryWS)(this)).addCounter(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        createTransferRequestResponse InventoryWS.createTransferRequest(createTransferRequest request)
        {
            return base.Channel.createTransferRequest(request);
        }

        public long createTransferRequest(transferVO transferVO)
        {
            createTransferRequest inValue = new createTransferRequest();
            inValue.transferVO = transferVO;
            createTransferRequestResponse retVal = ((InventoryWS)(this)).createTransferRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        searchTransferRequestResponse InventoryWS.searchTransferRequest(searchTransferRequest request)
        {
            return base.Channel.searchTransferRequest(request);
        }

        public transferRequestVO[] searchTransferRequest(transferRequestSCO searchCriteria)
        {
            searchTransferRequest inValue = new searchTransferRequest();
            inValue.searchCriteria = searchCriteria;
            searchTransferRequestResponse retVal = ((InventoryWS)(this)).searchTransferRequest(inValue);
            return retVal.@return;
        }

        public void stockScheduler()
        {
            base.Channel.stockScheduler();
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addTransferThenConfirmResponse InventoryWS.addTransferThenConfirm(addTransferThenConfirm request)
        {
            return base.Channel.addTransferThenConfirm(request);
        }

        public string addTransferThenConfirm(transferVO transfer)
        {
            addTransferThenConfirm inValue = new addTransferThenConfirm();
            inValue.transfer = transfer;
            addTransferThenConfirmResponse retVal = ((InventoryWS)(this)).addTransferThenConfirm(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        transferInventoryResponse InventoryWS.transferInventory(transferInventory request)
        {
            return base.Channel.transferInventory(request);
        }

        public bool transferInventory(transactionVO transaction)
        {
            transferInventory inValue = new transferInventory();
            inValue.transaction = transaction;
            transferInventoryResponse retVal = ((InventoryWS)(this)).transferInventory(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        addInventoryCheckResponse InventoryWS.addInventoryCheck(addInventoryCheck request)
        {
            return base.Channel.addInventoryCheck(request);
        }

        public long addInventoryCheck(inventoryCheckVO inventoryCheck)
        {
            addInventoryCheck inValue = new addInventoryCheck();
            inValue.inventoryCheck = inventoryCheck;
            addInventoryCheckResponse retVal = ((InventoryWS)(this)).addInventoryCheck(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        createTransferFromRequestResponse InventoryWS.createTransferFromRequest(createTransferFromRequest request)
        {
            return base.Channel.createTransferFromRequest(request);
        }

        public string createTransferFromRequest(transferVO transferVO)
        {
            createTransferFromRequest inValue = new createTransferFromRequest();
            inValue.transferVO = transferVO;
            createTransferFromRequestResponse retVal = ((InventoryWS)(this)).createTransferFromRequest(inValue);
            return retVal.@return;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        countTransferHistoryForExportResponse InventoryWS.countTransferHistoryForExport(countTransferHistoryForExport request)
        {
            return base.Channel.countTransferHistoryForExport(request);
        }

        public long countTransferHistoryForExport(transferHistorySCO searchCriteria)
        {
            countTransferHistoryForExport inValue = new countTransferHistoryForExport();
            inValue.searchCriteria = searchCriteria;
            countTransferHistoryForExportResponse retVal = ((InventoryWS)(this)).countTransferHistoryForExport(inValue);
            return retVal.@return;
        }
    }
}
