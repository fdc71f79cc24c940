namespace BriviRen.WSProxy.WcfReportService {
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfReportService.ReportWS")]
    public interface ReportWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReportService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WcfReportService.runDailyReportImmediatelyResponse runDailyReportImmediately(WcfReportService.runDailyReportImmediately request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReportService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReportService.requestDataResponse requestData(WcfReportService.requestData request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public enum requestCommand {
        
        REPORT_LIST,
        
        R_Fran_Link_Sale,
        
        R_Link_Sale_Diag,
        
        R_Retail_KPI,
        
        R_Voucher,
        
        R_Cust_Sell_Out,
        
        R_Target,
        
        R_Bill_Value,
        
        R_BA_Uni_Size,
        
        R_CRM_Gift,
        
        R_Stock_Move,
        
        R_OSA,
        
        R_CRM_Product,
        
        R_Service,
        
        R_DR_ByBA,
        
        R_DR_ByAxis,
        
        R_DR_ByCustomer,
        
        R_DR_Sale,
        
        R_Detail_Sale,
        
        R_Return,
        
        R_Promotion,
        
        R_Daily_Customer,
        
        R_CRM_Redeem,
        
        R_Customer_Analysis,
        
        R_Cash,
        
        R_Retail_Result,
        
        R_Target_KPI,
        
        R_Daily_Sell_Out,
        
        R_CRM_By_Sales,
        
        R_VALVORIA_Service,
        
        R_CRM_Report,
        
        P_R_CRM_Report,
        
        P_P_CRM_Report,
        
        R_Sampling_Report,
        
        P_Clock_In_Out_Report,
        
        P_Daily_By_Customer_Report,
        
        P_Daily_By_Customer_Class_Report,
        
        P_Daily_By_BA_Report,
        
        P_Survey_Report,
        
        P_Bill_Value_Report,
        
        P_Promotion_Report,
        
        P_CRM_By_Sales_Report,
        
        P_Stock_Movement_Report,
        
        P_Daily_Sale_Report,
        
        P_Target_Report,
        
        P_CRM_Report,
        
        R_Expired_Customer_Report,
        
        P_Detail_Sale_Report,
        
        P_CRM_Redeem_Report,
        
        P_Daily_By_Franchise,
        
        R_Referral_Report,
        
        R_Stock_Move_N,
        
        R_Accumulate,
        
        R_Discrepancy_Transfer_Report,
        
        R_Cash_Balance,
        
        R_Goods_Receipt_Report,
        
        R_Stock_Tranfer_Report,
        
        R_Detailed_Daily_Sales_Report,
        
        R_Stock_Movement_Report,
        
        R_Customer_Care,
        
        R_Summary_Sampling,
        
        R_Services,
        
        R_Detailed_Sales_Lan,
        
        R_BRIDATO_Promotion_Report,
        
        R_DR_ByAxis_VALVORIA,
        
        R_Detail_Sale_VALVORIA,
        
        R_Return_VALVORIA,
        
        R_Cust_Sell_Out_VALVORIA,
        
        R_Consent_Form_VALVORIA,
        
        BAP_DAILY_REPORT,
        
        BA_DAILY_REPORT,
        
        BA_UNIFORM_SIZE_REPORT,
        
        BRIDATO_PROMOTION_REPORT,
        
        BillValueRpt,
        
        CONSENT_FORM_REPORT_VALVORIA,
        
        COUNTER_DIAGNOSE,
        
        CRM,
        
        CRMCallPharmacyByMonth,
        
        CRMSalesByMonth,
        
        CRM_GIFT,
        
        CRM_PRODUCT_REPORT,
        
        CRM_REDEEM_REPORT,
        
        CUSTOMER_ANALYSIS,
        
        CashBalanceRpt,
        
        Cmd_68_BRIDATOCustomerBirthdayReport,
        
        Cmd_69_BRIDATOCustomerDoingServiceReport,
        
        CounterBillValueRpt,
        
        DAILY_SELL_OUT_TRACKING,
        
        DETAIL_SALE_REPORT_VALVORIA,
        
        EXCEL_TARGET_KPI_TAB,
        
        ExportRetailResult,
        
        FRAN_LINK_SALE,
        
        GENERATE,
        
        GET_DATA,
        
        GET_PHARMACY_TARGET_REPORT,
        
        GenerateSrvReport,
        
        GetFileExcel,
        
        GetHostProvincePharmacySalesReportByFranchise,
        
        ISSUING_CARD,
        
        MStockMovementDetailReport,
        
        OnShelfAvVALVORIA,
        
        OnShelfAvailabilityReport,
        
        PROMOTION,
        
        PROMOTION_GIFT,
        
        PROMOTION_PHARMACY,
        
        PharmacyDailySales,
        
        RECEIVING_CARD,
        
        REPORT_4,
        
        REPORT_6,
        
        REPORT_9,
        
        REPORT_BAKERY_SERVICES,
        
        REPORT_COVER_CHANGES,
        
        REPORT_CRM_REPORT,
        
        REPORT_CUSTOMER_EXPIRATION,
        
        REPORT_DAILYAXIS_VALVORIA,
        
        REPORT_DAILYCUSTOMER,
        
        REPORT_DAILYSALE,
        
        REPORT_DETAIL_SALE,
        
        REQUEST_VALIDATE_REPORT_BUSINESS_ALL_SALE,
        
        REQUEST_VALIDATE_REPORT_CATEGORY_PROVINCE_BY_PERIOD,
        
        REQUEST_VALIDATE_REPORT_GOOD_RECEIPT,
        
        REQ_REPORT_CLOCK_IN_OUT,
        
        ROUTINE_SAMPLE_BEAUTY_SALON_ONLY,
        
        RPT_ACCUMULATION_LOYALTY_POINT_NEW,
        
        RPT_STOCK_MOVEMENT_NEW,
        
        RS011_DETAILED_SALES_BY_LAN,
        
        RS012_SELLOUT_CUSTOMER,
        
        ReportMonthly,
        
        Report_DetailByFocusAxis,
        
        Report_LayoutReturnReport,
        
        Report_LayoutRoutineSampleReport,
        
        RetailKPIDetailReport,
        
        SAMPLING_SURVEY_DYNAMIC_CONDITION,
        
        SCM_RP_022_IT_RPT,
        
        STOCK_MOVEMENT,
        
        STOCK_TRANSFER,
        
        SUMMARY_SAMPLING,
        
        customerDailyReport,
        
        customerInActiveReport,
        
        doAccountReceivableReport,
        
        doSupportsWorkReport,
        
        processTransformDailySale,
        
        provideDetailSaleReportCommand,
        
        salesPerformance,
        
        saveReportBRIDATOConsentForm,
        
        saveReportNoneTransForm,
    }
}
