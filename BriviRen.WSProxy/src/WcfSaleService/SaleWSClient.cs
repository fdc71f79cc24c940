namespace BriviRen.WSProxy.WcfSaleService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaleWSClient : System.ServiceModel.ClientBase<SaleWS>, SaleWS {
        
        public SaleWSClient() {
        }
        
        public SaleWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SaleWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SaleWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SaleWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getPaymentByReCeiptNumberResponse BriviRen.WSProxy.WcfSaleService.SaleWS.getPaymentByReCeiptNumber(getPaymentByReCeiptNumber request) {
            return base.Channel.getPaymentByReCeiptNumber(request);
        }
        
        public paymentVO[] getPaymentByReCeiptNumber(string receiptNumber) {
            getPaymentByReCeiptNumber inValue = new getPaymentByReCeiptNumber();
            inValue.receiptNumber = receiptNumber;
            getPaymentByReCeiptNumberResponse retVal = ((SaleWS)(this)).getPaymentByReCeiptNumber(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        countSalesReceiptResponse BriviRen.WSProxy.WcfSaleService.SaleWS.countSalesReceipt(countSalesReceipt request) {
            return base.Channel.countSalesReceipt(request);
        }
        
        public long countSalesReceipt(saleReceiptSCO searchCriteria) {
            countSalesReceipt inValue = new countSalesReceipt();
            inValue.searchCriteria = searchCriteria;
            countSalesReceiptResponse retVal = ((SaleWS)(this)).countSalesReceipt(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        syncSaleReceiptResponse BriviRen.WSProxy.WcfSaleService.SaleWS.syncSaleReceipt(syncSaleReceipt request) {
            return base.Channel.syncSaleReceipt(request);
        }
        
        public saleReceiptVO[] syncSaleReceipt(saleReceiptSCO searchCriteria) {
            syncSaleReceipt inValue = new syncSaleReceipt();
            inValue.searchCriteria = searchCriteria;
            syncSaleReceiptResponse retVal = ((SaleWS)(this)).syncSaleReceipt(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSalesReceiptItemForExportResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchSalesReceiptItemForExport(searchSalesReceiptItemForExport request) {
            return base.Channel.searchSalesReceiptItemForExport(request);
        }
        
        public dataFile searchSalesReceiptItemForExport(saleReceiptSCO searchCriteria) {
            searchSalesReceiptItemForExport inValue = new searchSalesReceiptItemForExport();
            inValue.searchCriteria = searchCriteria;
            searchSalesReceiptItemForExportResponse retVal = ((SaleWS)(this)).searchSalesReceiptItemForExport(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        addSalesReceiptResponse BriviRen.WSProxy.WcfSaleService.SaleWS.addSalesReceipt(addSalesReceipt request) {
            return base.Channel.addSalesReceipt(request);
        }
        
        public long addSalesReceipt(saleReceiptVO salesReceipt) {
            addSalesReceipt inValue = new addSalesReceipt();
            inValue.salesReceipt = salesReceipt;
            addSalesReceiptResponse retVal = ((SaleWS)(this)).addSalesReceipt(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        syncGiftCertificateResponse BriviRen.WSProxy.WcfSaleService.SaleWS.syncGiftCertificate(syncGiftCertificate request) {
            return base.Channel.syncGiftCertificate(request);
        }
        
        public giftCertificateVO[] syncGiftCertificate(saleReceiptSCO searchCriteria) {
            syncGiftCertificate inValue = new syncGiftCertificate();
            inValue.searchCriteria = searchCriteria;
            syncGiftCertificateResponse retVal = ((SaleWS)(this)).syncGiftCertificate(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteSalesReceiptResponse BriviRen.WSProxy.WcfSaleService.SaleWS.deleteSalesReceipt(deleteSalesReceipt request) {
            return base.Channel.deleteSalesReceipt(request);
        }
        
        public void deleteSalesReceipt(saleReceiptVO salesReceipt) {
            deleteSalesReceipt inValue = new deleteSalesReceipt();
            inValue.salesReceipt = salesReceipt;
            deleteSalesReceiptResponse retVal = ((SaleWS)(this)).deleteSalesReceipt(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        addPaymentResponse BriviRen.WSProxy.WcfSaleService.SaleWS.addPayment(addPayment request) {
            return base.Channel.addPayment(request);
        }
        
        public long addPayment(paymentVO payment) {
            addPayment inValue = new addPayment();
            inValue.payment = payment;
            addPaymentResponse retVal = ((SaleWS)(this)).addPayment(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchVoucherGiftResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchVoucherGift(searchVoucherGift request) {
            return base.Channel.searchVoucherGift(request);
        }
        
        public voucherGiftVO[] searchVoucherGift(voucherGiftSCO voucherGiftSCO) {
            searchVoucherGift inValue = new searchVoucherGift();
            inValue.voucherGiftSCO = voucherGiftSCO;
            searchVoucherGiftResponse retVal = ((SaleWS)(this)).searchVoucherGift(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSalesReceiptResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchSalesReceipt(searchSalesReceipt request) {
            return base.Channel.searchSalesReceipt(request);
        }
        
        public saleReceiptInfoVO searchSalesReceipt(saleReceiptSCO searchCriteria) {
            searchSalesReceipt inValue = new searchSalesReceipt();
            inValue.searchCriteria = searchCriteria;
            searchSalesReceiptResponse retVal = ((SaleWS)(this)).searchSalesReceipt(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        countVoucherGiftResponse BriviRen.WSProxy.WcfSaleService.SaleWS.countVoucherGift(countVoucherGift request) {
            return base.Channel.countVoucherGift(request);
        }
        
        public long countVoucherGift(voucherGiftSCO voucherGiftSCO) {
            countVoucherGift inValue = new countVoucherGift();
            inValue.voucherGiftSCO = voucherGiftSCO;
            countVoucherGiftResponse retVal = ((SaleWS)(this)).countVoucherGift(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchPaymentResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchPayment(searchPayment request) {
            return base.Channel.searchPayment(request);
        }
        
        public paymentVO[] searchPayment(paymentSCO searchCriteria) {
            searchPayment inValue = new searchPayment();
            inValue.searchCriteria = searchCriteria;
            searchPaymentResponse retVal = ((SaleWS)(this)).searchPayment(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchGiftCertificateForClosingResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchGiftCertificateForClosing(searchGiftCertificateForClosing request) {
            return base.Channel.searchGiftCertificateForClosing(request);
        }
        
        public giftCertificateVO[] searchGiftCertificateForClosing(giftCertificateSCO searchCriteria) {
            searchGiftCertificateForClosing inValue = new searchGiftCertificateForClosing();
            inValue.searchCriteria = searchCriteria;
            searchGiftCertificateForClosingResponse retVal = ((SaleWS)(this)).searchGiftCertificateForClosing(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        syncPaymentResponse BriviRen.WSProxy.WcfSaleService.SaleWS.syncPayment(syncPayment request) {
            return base.Channel.syncPayment(request);
        }
        
        public paymentVO[] syncPayment(saleReceiptSCO searchCriteria) {
            syncPayment inValue = new syncPayment();
            inValue.searchCriteria = searchCriteria;
            syncPaymentResponse retVal = ((SaleWS)(this)).syncPayment(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchPaymentForClosingResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchPaymentForClosing(searchPaymentForClosing request) {
            return base.Channel.searchPaymentForClosing(request);
        }
        
        public paymentVO[] searchPaymentForClosing(paymentSCO searchCriteria) {
            searchPaymentForClosing inValue = new searchPaymentForClosing();
            inValue.searchCriteria = searchCriteria;
            searchPaymentForClosingResponse retVal = ((SaleWS)(this)).searchPaymentForClosing(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        addGiftCertificateResponse BriviRen.WSProxy.WcfSaleService.SaleWS.addGiftCertificate(addGiftCertificate request) {
            return base.Channel.addGiftCertificate(request);
        }
        
        public long addGiftCertificate(giftCertificateVO giftCertificate) {
            addGiftCertificate inValue = new addGiftCertificate();
            inValue.giftCertificate = giftCertificate;
            addGiftCertificateResponse retVal = ((SaleWS)(this)).addGiftCertificate(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updatePaymentResponse BriviRen.WSProxy.WcfSaleService.SaleWS.updatePayment(updatePayment request) {
            return base.Channel.updatePayment(request);
        }
        
        public void updatePayment(paymentVO payment) {
            updatePayment inValue = new updatePayment();
            inValue.payment = payment;
            updatePaymentResponse retVal = ((SaleWS)(this)).updatePayment(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSalesReceiptForClosingResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchSalesReceiptForClosing(searchSalesReceiptForClosing request) {
            return base.Channel.searchSalesReceiptForClosing(request);
        }
        
        public saleReceiptVO[] searchSalesReceiptForClosing(saleReceiptSCO searchCriteria) {
            searchSalesReceiptForClosing inValue = new searchSalesReceiptForClosing();
            inValue.searchCriteria = searchCriteria;
            searchSalesReceiptForClosingResponse retVal = ((SaleWS)(this)).searchSalesReceiptForClosing(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getPaymentByPaymentNumberResponse BriviRen.WSProxy.WcfSaleService.SaleWS.getPaymentByPaymentNumber(getPaymentByPaymentNumber request) {
            return base.Channel.getPaymentByPaymentNumber(request);
        }
        
        public paymentVO getPaymentByPaymentNumber(string paymentNumber) {
            getPaymentByPaymentNumber inValue = new getPaymentByPaymentNumber();
            inValue.paymentNumber = paymentNumber;
            getPaymentByPaymentNumberResponse retVal = ((SaleWS)(this)).getPaymentByPaymentNumber(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSalesReceiptInfoResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchSalesReceiptInfo(searchSalesReceiptInfo request) {
            return base.Channel.searchSalesReceiptInfo(request);
        }
        
        public saleReceiptInfoVO searchSalesReceiptInfo(saleReceiptSCO searchCriteria) {
            searchSalesReceiptInfo inValue = new searchSalesReceiptInfo();
            inValue.searchCriteria = searchCriteria;
            searchSalesReceiptInfoResponse retVal = ((SaleWS)(this)).searchSalesReceiptInfo(inValue);
            return retVal.@return;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updateGiftCertificateResponse BriviRen.WSProxy.WcfSaleService.SaleWS.updateGiftCertificate(updateGiftCertificate request) {
            return base.Channel.updateGiftCertificate(request);
        }
        
        public void updateGiftCertificate(giftCertificateVO giftCertificate) {
            updateGiftCertificate inValue = new updateGiftCertificate();
            inValue.giftCertificate = giftCertificate;
            updateGiftCertificateResponse retVal = ((SaleWS)(this)).updateGiftCertificate(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSalesReceiptItemResponse BriviRen.WSProxy.WcfSaleService.SaleWS.searchSalesReceiptItem(searchSalesReceiptItem request) {
            return base.Channel.searchSalesReceiptItem(request);
        }
        
        public saleReceiptItemVO[] searchSalesReceiptItem(saleReceiptSCO searchCriteria) {
            searchSalesReceiptItem inValue = new searchSalesReceiptItem();
            inValue.searchCriteria = searchCriteria;
            searchSalesReceiptItemResponse retVal = ((SaleWS)(this)).searchSalesReceiptItem(inValue);
            return retVal.@return;
        }
    }
}
