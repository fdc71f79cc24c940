namespace BriviRen.WSProxy.WcfSaleService {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfSaleService.SaleWS")]
    public interface SaleWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.getPaymentByReCeiptNumberResponse getPaymentByReCeiptNumber(WcfSaleService.getPaymentByReCeiptNumber request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.countSalesReceiptResponse countSalesReceipt(WcfSaleService.countSalesReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.syncSaleReceiptResponse syncSaleReceipt(WcfSaleService.syncSaleReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchSalesReceiptItemForExportResponse searchSalesReceiptItemForExport(WcfSaleService.searchSalesReceiptItemForExport request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.addSalesReceiptResponse addSalesReceipt(WcfSaleService.addSalesReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.syncGiftCertificateResponse syncGiftCertificate(WcfSaleService.syncGiftCertificate request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        WcfSaleService.deleteSalesReceiptResponse deleteSalesReceipt(WcfSaleService.deleteSalesReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.addPaymentResponse addPayment(WcfSaleService.addPayment request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchVoucherGiftResponse searchVoucherGift(WcfSaleService.searchVoucherGift request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchSalesReceiptResponse searchSalesReceipt(WcfSaleService.searchSalesReceipt request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.countVoucherGiftResponse countVoucherGift(WcfSaleService.countVoucherGift request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchPaymentResponse searchPayment(WcfSaleService.searchPayment request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchGiftCertificateForClosingResponse searchGiftCertificateForClosing(WcfSaleService.searchGiftCertificateForClosing request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.syncPaymentResponse syncPayment(WcfSaleService.syncPayment request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchPaymentForClosingResponse searchPaymentForClosing(WcfSaleService.searchPaymentForClosing request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.addGiftCertificateResponse addGiftCertificate(WcfSaleService.addGiftCertificate request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        WcfSaleService.updatePaymentResponse updatePayment(WcfSaleService.updatePayment request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchSalesReceiptForClosingResponse searchSalesReceiptForClosing(WcfSaleService.searchSalesReceiptForClosing request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.getPaymentByPaymentNumberResponse getPaymentByPaymentNumber(WcfSaleService.getPaymentByPaymentNumber request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchSalesReceiptInfoResponse searchSalesReceiptInfo(WcfSaleService.searchSalesReceiptInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        WcfSaleService.updateGiftCertificateResponse updateGiftCertificate(WcfSaleService.updateGiftCertificate request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSaleService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSaleService.baseVO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSaleService.searchSalesReceiptItemResponse searchSalesReceiptItem(WcfSaleService.searchSalesReceiptItem request);
    }
}
