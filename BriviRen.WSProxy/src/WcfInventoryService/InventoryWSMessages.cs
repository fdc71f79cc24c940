namespace BriviRen.WSProxy.WcfInventoryService
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "confirmTransfer", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class confirmTransfer
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transfer;

        public confirmTransfer()
        {
        }

        public confirmTransfer(BriviRen.WSProxy.WcfInventoryService.transferVO transfer)
        {
            this.transfer = transfer;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "confirmTransferResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class confirmTransferResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile @return;

        public confirmTransferResponse()
        {
        }

        public confirmTransferResponse(BriviRen.WSProxy.WcfInventoryService.dataFile @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchReturnOrder", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchReturnOrder
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnOrderSCO searchCriteria;

        public searchReturnOrder()
        {
        }

        public searchReturnOrder(BriviRen.WSProxy.WcfInventoryService.returnOrderSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchReturnOrderResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchReturnOrderResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnOrderVO[] @return;

        public searchReturnOrderResponse()
        {
        }

        public searchReturnOrderResponse(BriviRen.WSProxy.WcfInventoryService.returnOrderVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteCounter", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteCounter
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id;

        public deleteCounter()
        {
        }

        public deleteCounter(int id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteCounterResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteCounterResponse
    {
        public deleteCounterResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public getTransferRequest()
        {
        }

        public getTransferRequest(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestVO @return;

        public getTransferRequestResponse()
        {
        }

        public getTransferRequestResponse(BriviRen.WSProxy.WcfInventoryService.transferRequestVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;

        public updateReturnRequest()
        {
        }

        public updateReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest, string arg1)
        {
            this.returnRequest = returnRequest;
            this.arg1 = arg1;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateReturnRequestResponse
    {
        public updateReturnRequestResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferByTransferNumber", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferByTransferNumber
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string transferNumber;

        public getTransferByTransferNumber()
        {
        }

        public getTransferByTransferNumber(string transferNumber)
        {
            this.transferNumber = transferNumber;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferByTransferNumberResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferByTransferNumberResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO @return;

        public getTransferByTransferNumberResponse()
        {
        }

        public getTransferByTransferNumberResponse(BriviRen.WSProxy.WcfInventoryService.transferVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countStockItem", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countStockItem
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria;

        public countStockItem()
        {
        }

        public countStockItem(BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countStockItemResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countStockItemResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countStockItemResponse()
        {
        }

        public countStockItemResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferHistory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferHistory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria;

        public countTransferHistory()
        {
        }

        public countTransferHistory(BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferHistoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferHistoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countTransferHistoryResponse()
        {
        }

        public countTransferHistoryResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryCheckItem", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryCheckItem
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO arg0;

        public searchInventoryCheckItem()
        {
        }

        public searchInventoryCheckItem(BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO arg0)
        {
            this.arg0 = arg0;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryCheckItemResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryCheckItemResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemVO[] @return;

        public searchInventoryCheckItemResponse()
        {
        }

        public searchInventoryCheckItemResponse(BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchSku", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchSku
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prefix;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string inventoryCode;

        public searchSku()
        {
        }

        public searchSku(string prefix, string inventoryCode)
        {
            this.prefix = prefix;
            this.inventoryCode = inventoryCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchSkuResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchSkuResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;

        public searchSkuResponse()
        {
        }

        public searchSkuResponse(string[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchStockService", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchStockService
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria;

        public searchStockService()
        {
        }

        public searchStockService(BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchStockServiceResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchStockServiceResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return;

        public searchStockServiceResponse()
        {
        }

        public searchStockServiceResponse(BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "doInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class doInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck;

        public doInventoryCheck()
        {
        }

        public doInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck)
        {
            this.inventoryCheck = inventoryCheck;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "doInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class doInventoryCheckResponse
    {
        public doInventoryCheckResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getCounter", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getCounter
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string counterCode;

        public getCounter()
        {
        }

        public getCounter(string counterCode)
        {
            this.counterCode = counterCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getCounterResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getCounterResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.counterVO @return;

        public getCounterResponse()
        {
        }

        public getCounterResponse(BriviRen.WSProxy.WcfInventoryService.counterVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "submitTransfer", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class submitTransfer
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transferVO;

        public submitTransfer()
        {
        }

        public submitTransfer(BriviRen.WSProxy.WcfInventoryService.transferVO transferVO)
        {
            this.transferVO = transferVO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "submitTransferResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class submitTransferResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile @return;

        public submitTransferResponse()
        {
        }

        public submitTransferResponse(BriviRen.WSProxy.WcfInventoryService.dataFile @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deductStockRR", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deductStockRR
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO arg0;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 2)]
        [System.Xml.Serialization.XmlElement("arg2", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile[] arg2;

        public deductStockRR()
        {
        }

        public deductStockRR(BriviRen.WSProxy.WcfInventoryService.returnRequestVO arg0, string arg1, BriviRen.WSProxy.WcfInventoryService.dataFile[] arg2)
        {
            this.arg0 = arg0;
            this.arg1 = arg1;
            this.arg2 = arg2;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deductStockRRResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deductStockRRResponse
    {
        public deductStockRRResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateCounter", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateCounter
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.counterVO counter;

        public updateCounter()
        {
        }

        public updateCounter(BriviRen.WSProxy.WcfInventoryService.counterVO counter)
        {
            this.counter = counter;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateCounterResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateCounterResponse
    {
        public updateCounterResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchStockItem", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchStockItem
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria;

        public searchStockItem()
        {
        }

        public searchStockItem(BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchStockItemResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchStockItemResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return;

        public searchStockItemResponse()
        {
        }

        public searchStockItemResponse(BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importAdjustStock", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importAdjustStock
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile dataFile;

        public importAdjustStock()
        {
        }

        public importAdjustStock(BriviRen.WSProxy.WcfInventoryService.dataFile dataFile)
        {
            this.dataFile = dataFile;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importAdjustStockResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importAdjustStockResponse
    {
        public importAdjustStockResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addReturnOrder", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addReturnOrder
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnOrderVO returnOrder;

        public addReturnOrder()
        {
        }

        public addReturnOrder(BriviRen.WSProxy.WcfInventoryService.returnOrderVO returnOrder)
        {
            this.returnOrder = returnOrder;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addReturnOrderResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addReturnOrderResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public addReturnOrderResponse()
        {
        }

        public addReturnOrderResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestSCO returnRequestSCO;

        public searchReturnRequest()
        {
        }

        public searchReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestSCO returnRequestSCO)
        {
            this.returnRequestSCO = returnRequestSCO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchReturnRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO[] @return;

        public searchReturnRequestResponse()
        {
        }

        public searchReturnRequestResponse(BriviRen.WSProxy.WcfInventoryService.returnRequestVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnOrder", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnOrder
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public getReturnOrder()
        {
        }

        public getReturnOrder(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnOrderResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnOrderResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnOrderVO @return;

        public getReturnOrderResponse()
        {
        }

        public getReturnOrderResponse(BriviRen.WSProxy.WcfInventoryService.returnOrderVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public deleteReturnRequest()
        {
        }

        public deleteReturnRequest(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteReturnRequestResponse
    {
        public deleteReturnRequestResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile dataFile;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;

        public importInventoryCheck()
        {
        }

        public importInventoryCheck(BriviRen.WSProxy.WcfInventoryService.dataFile dataFile, long jobId)
        {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importInventoryCheckResponse
    {
        public importInventoryCheckResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventoryCheckItem", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventoryCheckItem
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO arg0;

        public countInventoryCheckItem()
        {
        }

        public countInventoryCheckItem(BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO arg0)
        {
            this.arg0 = arg0;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventoryCheckItemResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventoryCheckItemResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countInventoryCheckItemResponse()
        {
        }

        public countInventoryCheckItemResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "copyTransfer", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class copyTransfer
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long transferId;

        public copyTransfer()
        {
        }

        public copyTransfer(long transferId)
        {
            this.transferId = transferId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "copyTransferResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class copyTransferResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO @return;

        public copyTransferResponse()
        {
        }

        public copyTransferResponse(BriviRen.WSProxy.WcfInventoryService.transferVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countAvailableQuantity", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countAvailableQuantity
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria;

        public countAvailableQuantity()
        {
        }

        public countAvailableQuantity(BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countAvailableQuantityResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countAvailableQuantityResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal @return;

        public countAvailableQuantityResponse()
        {
        }

        public countAvailableQuantityResponse(decimal @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria;

        public searchInventory()
        {
        }

        public searchInventory(BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryVO[] @return;

        public searchInventoryResponse()
        {
        }

        public searchInventoryResponse(BriviRen.WSProxy.WcfInventoryService.inventoryVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteReturnOrder", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteReturnOrder
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public deleteReturnOrder()
        {
        }

        public deleteReturnOrder(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteReturnOrderResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteReturnOrderResponse
    {
        public deleteReturnOrderResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public getInventoryCheck()
        {
        }

        public getInventoryCheck(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventoryCheckResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO @return;

        public getInventoryCheckResponse()
        {
        }

        public getInventoryCheckResponse(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importReorderPoints", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importReorderPoints
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile dataFile;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;

        public importReorderPoints()
        {
        }

        public importReorderPoints(BriviRen.WSProxy.WcfInventoryService.dataFile dataFile, long jobId)
        {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "importReorderPointsResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class importReorderPointsResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile @return;

        public importReorderPointsResponse()
        {
        }

        public importReorderPointsResponse(BriviRen.WSProxy.WcfInventoryService.dataFile @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest;

        public updateTransferRequest()
        {
        }

        public updateTransferRequest(BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest)
        {
            this.transferRequest = transferRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateTransferRequestResponse
    {
        public updateTransferRequestResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest;

        public addReturnRequest()
        {
        }

        public addReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest)
        {
            this.returnRequest = returnRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addReturnRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public addReturnRequestResponse()
        {
        }

        public addReturnRequestResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "uploadInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class uploadInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck;

        public uploadInventoryCheck()
        {
        }

        public uploadInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck)
        {
            this.inventoryCheck = inventoryCheck;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "uploadInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class uploadInventoryCheckResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO @return;

        public uploadInventoryCheckResponse()
        {
        }

        public uploadInventoryCheckResponse(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferDetails", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferDetails
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public countTransferDetails()
        {
        }

        public countTransferDetails(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferDetailsResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferDetailsResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countTransferDetailsResponse()
        {
        }

        public countTransferDetailsResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "adjustStock", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class adjustStock
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("adjustStockItemList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.adjustStockVO[] adjustStockItemList;

        public adjustStock()
        {
        }

        public adjustStock(BriviRen.WSProxy.WcfInventoryService.adjustStockVO[] adjustStockItemList)
        {
            this.adjustStockItemList = adjustStockItemList;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "adjustStockResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class adjustStockResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return;

        public adjustStockResponse()
        {
        }

        public adjustStockResponse(BriviRen.WSProxy.WcfInventoryService.stockItemVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;

        public deleteInventoryCheck()
        {
        }

        public deleteInventoryCheck(long id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "deleteInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class deleteInventoryCheckResponse
    {
        public deleteInventoryCheckResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestSCO returnRequestSCO;

        public countReturnRequest()
        {
        }

        public countReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestSCO returnRequestSCO)
        {
            this.returnRequestSCO = returnRequestSCO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countReturnRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countReturnRequestResponse()
        {
        }

        public countReturnRequestResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria;

        public searchInventoryCheck()
        {
        }

        public searchInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryCheckResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO[] @return;

        public searchInventoryCheckResponse()
        {
        }

        public searchInventoryCheckResponse(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck;

        public updateInventoryCheck()
        {
        }

        public updateInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck)
        {
            this.inventoryCheck = inventoryCheck;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateInventoryCheckResponse
    {
        public updateInventoryCheckResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countStockService", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countStockService
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria;

        public countStockService()
        {
        }

        public countStockService(BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countStockServiceResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countStockServiceResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countStockServiceResponse()
        {
        }

        public countStockServiceResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransfer", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransfer
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transfer;

        public addTransfer()
        {
        }

        public addTransfer(BriviRen.WSProxy.WcfInventoryService.transferVO transfer)
        {
            this.transfer = transfer;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransferResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransferResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;

        public addTransferResponse()
        {
        }

        public addTransferResponse(string @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getStockItem", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getStockItem
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string inventoryCode;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sku;

        public getStockItem()
        {
        }

        public getStockItem(string inventoryCode, string sku)
        {
            this.inventoryCode = inventoryCode;
            this.sku = sku;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getStockItemResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getStockItemResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.stockItemVO @return;

        public getStockItemResponse()
        {
        }

        public getStockItemResponse(BriviRen.WSProxy.WcfInventoryService.stockItemVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "exportTransferHistory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class exportTransferHistory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria;

        public exportTransferHistory()
        {
        }

        public exportTransferHistory(BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "exportTransferHistoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class exportTransferHistoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferItemVO[] @return;

        public exportTransferHistoryResponse()
        {
        }

        public exportTransferHistoryResponse(BriviRen.WSProxy.WcfInventoryService.transferItemVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "approvalReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class approvalReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequestVO;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string approverCode;

        public approvalReturnRequest()
        {
        }

        public approvalReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequestVO, string approverCode)
        {
            this.returnRequestVO = returnRequestVO;
            this.approverCode = approverCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "approvalReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class approvalReturnRequestResponse
    {
        public approvalReturnRequestResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchTransferHistory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchTransferHistory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria;

        public searchTransferHistory()
        {
        }

        public searchTransferHistory(BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchTransferHistoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchTransferHistoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO[] @return;

        public searchTransferHistoryResponse()
        {
        }

        public searchTransferHistoryResponse(BriviRen.WSProxy.WcfInventoryService.transferVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "rejectTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class rejectTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string transferRequestNumber;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string notes;

        public rejectTransferRequest()
        {
        }

        public rejectTransferRequest(string transferRequestNumber, string notes)
        {
            this.transferRequestNumber = transferRequestNumber;
            this.notes = notes;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "rejectTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class rejectTransferRequestResponse
    {
        public rejectTransferRequestResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferDetail", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferDetail
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchSCO;

        public getTransferDetail()
        {
        }

        public getTransferDetail(BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchSCO)
        {
            this.searchSCO = searchSCO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferDetailResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferDetailResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO @return;

        public getTransferDetailResponse()
        {
        }

        public getTransferDetailResponse(BriviRen.WSProxy.WcfInventoryService.transferVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest;

        public addTransferRequest()
        {
        }

        public addTransferRequest(BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest)
        {
            this.transferRequest = transferRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransferRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public addTransferRequestResponse()
        {
        }

        public addTransferRequestResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria;

        public countInventoryCheck()
        {
        }

        public countInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventoryCheckResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countInventoryCheckResponse()
        {
        }

        public countInventoryCheckResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryBaseInfo", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryBaseInfo
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria;

        public searchInventoryBaseInfo()
        {
        }

        public searchInventoryBaseInfo(BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchInventoryBaseInfoResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchInventoryBaseInfoResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryVO[] @return;

        public searchInventoryBaseInfoResponse()
        {
        }

        public searchInventoryBaseInfoResponse(BriviRen.WSProxy.WcfInventoryService.inventoryVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "rejectTransferRequestByTransferId", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class rejectTransferRequestByTransferId
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long transferId;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string notes;

        public rejectTransferRequestByTransferId()
        {
        }

        public rejectTransferRequestByTransferId(long transferId, string notes)
        {
            this.transferId = transferId;
            this.notes = notes;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "rejectTransferRequestByTransferIdResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class rejectTransferRequestByTransferIdResponse
    {
        public rejectTransferRequestByTransferIdResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id;

        public getInventory()
        {
        }

        public getInventory(int id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryVO @return;

        public getInventoryResponse()
        {
        }

        public getInventoryResponse(BriviRen.WSProxy.WcfInventoryService.inventoryVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "submitReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class submitReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest;

        public submitReturnRequest()
        {
        }

        public submitReturnRequest(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest)
        {
            this.returnRequest = returnRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "submitReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class submitReturnRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.dataFile @return;

        public submitReturnRequestResponse()
        {
        }

        public submitReturnRequestResponse(BriviRen.WSProxy.WcfInventoryService.dataFile @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria;

        public countInventory()
        {
        }

        public countInventory(BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countInventoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countInventoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countInventoryResponse()
        {
        }

        public countInventoryResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateCounterMapping", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateCounterMapping
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("counters", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.counterVO[] counters;

        public updateCounterMapping()
        {
        }

        public updateCounterMapping(BriviRen.WSProxy.WcfInventoryService.counterVO[] counters)
        {
            this.counters = counters;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "updateCounterMappingResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class updateCounterMappingResponse
    {
        public updateCounterMappingResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransfer", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransfer
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long transferId;

        public getTransfer()
        {
        }

        public getTransfer(long transferId)
        {
            this.transferId = transferId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getTransferResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getTransferResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO @return;

        public getTransferResponse()
        {
        }

        public getTransferResponse(BriviRen.WSProxy.WcfInventoryService.transferVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria;

        public countTransferRequest()
        {
        }

        public countTransferRequest(BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countTransferRequestResponse()
        {
        }

        public countTransferRequestResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnRequestByNumber", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnRequestByNumber
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string requestNumber;

        public getReturnRequestByNumber()
        {
        }

        public getReturnRequestByNumber(string requestNumber)
        {
            this.requestNumber = requestNumber;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnRequestByNumberResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnRequestByNumberResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO @return;

        public getReturnRequestByNumberResponse()
        {
        }

        public getReturnRequestByNumberResponse(BriviRen.WSProxy.WcfInventoryService.returnRequestVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "restoreCounter", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class restoreCounter
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id;

        public restoreCounter()
        {
        }

        public restoreCounter(int id)
        {
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "restoreCounterResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class restoreCounterResponse
    {
        public restoreCounterResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventoryByCode", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventoryByCode
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;

        public getInventoryByCode()
        {
        }

        public getInventoryByCode(string arg0)
        {
            this.arg0 = arg0;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getInventoryByCodeResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getInventoryByCodeResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryVO @return;

        public getInventoryByCodeResponse()
        {
        }

        public getInventoryByCodeResponse(BriviRen.WSProxy.WcfInventoryService.inventoryVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long requestId;

        public getReturnRequest()
        {
        }

        public getReturnRequest(long requestId)
        {
            this.requestId = requestId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "getReturnRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class getReturnRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnRequestVO @return;

        public getReturnRequestResponse()
        {
        }

        public getReturnRequestResponse(BriviRen.WSProxy.WcfInventoryService.returnRequestVO @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "overwriteSystemQty", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class overwriteSystemQty
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 1)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arg1;

        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 2)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg2;

        public overwriteSystemQty()
        {
        }

        public overwriteSystemQty(long arg0, int arg1, string arg2)
        {
            this.arg0 = arg0;
            this.arg1 = arg1;
            this.arg2 = arg2;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "overwriteSystemQtyResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class overwriteSystemQtyResponse
    {
        public overwriteSystemQtyResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countReturnOrder", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countReturnOrder
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.returnOrderSCO searchCriteria;

        public countReturnOrder()
        {
        }

        public countReturnOrder(BriviRen.WSProxy.WcfInventoryService.returnOrderSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countReturnOrderResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countReturnOrderResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countReturnOrderResponse()
        {
        }

        public countReturnOrderResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addCounter", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addCounter
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.counterVO counter;

        public addCounter()
        {
        }

        public addCounter(BriviRen.WSProxy.WcfInventoryService.counterVO counter)
        {
            this.counter = counter;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addCounterResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addCounterResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int @return;

        public addCounterResponse()
        {
        }

        public addCounterResponse(int @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "createTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class createTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transferVO;

        public createTransferRequest()
        {
        }

        public createTransferRequest(BriviRen.WSProxy.WcfInventoryService.transferVO transferVO)
        {
            this.transferVO = transferVO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "createTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class createTransferRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public createTransferRequestResponse()
        {
        }

        public createTransferRequestResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchTransferRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchTransferRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria;

        public searchTransferRequest()
        {
        }

        public searchTransferRequest(BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "searchTransferRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class searchTransferRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferRequestVO[] @return;

        public searchTransferRequestResponse()
        {
        }

        public searchTransferRequestResponse(BriviRen.WSProxy.WcfInventoryService.transferRequestVO[] @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransferThenConfirm", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransferThenConfirm
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transfer;

        public addTransferThenConfirm()
        {
        }

        public addTransferThenConfirm(BriviRen.WSProxy.WcfInventoryService.transferVO transfer)
        {
            this.transfer = transfer;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addTransferThenConfirmResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addTransferThenConfirmResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;

        public addTransferThenConfirmResponse()
        {
        }

        public addTransferThenConfirmResponse(string @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "transferInventory", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class transferInventory
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transactionVO transaction;

        public transferInventory()
        {
        }

        public transferInventory(BriviRen.WSProxy.WcfInventoryService.transactionVO transaction)
        {
            this.transaction = transaction;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "transferInventoryResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class transferInventoryResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool @return;

        public transferInventoryResponse()
        {
        }

        public transferInventoryResponse(bool @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addInventoryCheck", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addInventoryCheck
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck;

        public addInventoryCheck()
        {
        }

        public addInventoryCheck(BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck)
        {
            this.inventoryCheck = inventoryCheck;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "addInventoryCheckResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class addInventoryCheckResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public addInventoryCheckResponse()
        {
        }

        public addInventoryCheckResponse(long @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "createTransferFromRequest", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class createTransferFromRequest
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferVO transferVO;

        public createTransferFromRequest()
        {
        }

        public createTransferFromRequest(BriviRen.WSProxy.WcfInventoryService.transferVO transferVO)
        {
            this.transferVO = transferVO;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "createTransferFromRequestResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class createTransferFromRequestResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;

        public createTransferFromRequestResponse()
        {
        }

        public createTransferFromRequestResponse(string @return)
        {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferHistoryForExport", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferHistoryForExport
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria;

        public countTransferHistoryForExport()
        {
        }

        public countTransferHistoryForExport(BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContract(WrapperName = "countTransferHistoryForExportResponse", WrapperNamespace = "http://webservices.rms.briviren.example/", IsWrapped = true)]
    public partial class countTransferHistoryForExportResponse
    {
        [System.ServiceModel.MessageBodyMember(Namespace = "http://webservices.rms.briviren.example/", Order = 0)]
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;

        public countTransferHistoryForExportResponse()
        {
        }

        public countTransferHistoryForExportResponse(long @return)
        {
            this.@return = @return;
        }
    }
}
