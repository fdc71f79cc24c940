/*
 * Keeps a second catalogue of operation names as public static string fields, grouped under
 * heading comments, many of which state how many entries follow. Each value copies its field name
 * except V_Terminal_L, whose value is "Monitoring". There are no methods and no required call
 * order; other code reads the fields and compares or stores their strings. Many values equal those
 * in ListOperationName_, such as "A_Common" and "Import_Bill", while others differ, such as
 * "ADJ_Stock" against "Adj_Stock" and "Clean_Up_DB_Local" against "Clean_Database_Local".
 */
using System;
using System.Collections.Generic;

namespace MivoLix
{
    /// <summary>
    /// Although the class is not static, it has no instance members. Its fields are static and
    /// neither const nor readonly, so they are read at run time, cannot be switch case labels or
    /// attribute arguments, and any assignment to one affects every later reader in the process.
    /// </summary>
    public class ListOperationName_New
    {
        // Common ( 6 operations )
        public static string A_Common = "A_Common";
        public static string E_Common = "E_Common";
        public static string D_Common = "D_Common";
        public static string V_Common_L = "V_Common_L";
        public static string EXP_Common = "EXP_Common";
        public static string R_Common = "R_Common";

        // Counter ( 6 operations )
        public static string A_Counter = "A_Counter";
        public static string E_Counter = "E_Counter";
        public static string D_Counter = "D_Counter";
        public static string V_Counter_L = "V_Counter_L";
        public static string EXP_Counter = "EXP_Counter";
        public static string R_Counter = "R_Counter";

        // Country ( 4 operations )
        public static string A_Country = "A_Country";
        public static string E_Country = "E_Country";
        public static string D_Country = "D_Country";
        public static string V_Country_L = "V_Country_L";

        // Province ( 4 operations )
        public static string A_Province = "A_Province";
        public static string E_Province = "E_Province";
        public static string D_Province = "D_Province";
        public static string V_Province_L = "V_Province_L";

        // District ( 4 operations )
        public static string A_District = "A_District";
        public static string E_District = "E_District";
        public static string D_District = "D_District";
        public static string V_District_L = "V_District_L";

        // Ward ( 5 operations )
        public static string A_Ward="A_Ward";
        public static string E_Ward="E_Ward";
        public static string D_Ward="D_Ward";
        public static string V_Ward_L="V_Ward_L";
        public static string C_Ward="C_Ward";
        
        // Street ( 4 operations )
        public static string A_Street="A_Street";
        public static string E_Street="E_Street";
        public static string D_Street="D_Street";
        public static string V_Street_L="V_Street_L";
        
        // Card Type ( 4 operations )
        public static string A_Card_Type = "A_Card_Type";
        public static string E_Card_Type = "E_Card_Type";
        public static string D_Card_Type = "D_Card_Type";
        public static string V_Card_Type_L = "V_Card_Type_L";

        // Voucher
        public static string V_Voucher_L = "V_Voucher_L";
        public static string V_Voucher_Request_L = "V_Voucher_Request_L";
        public static string I_Voucher = "I_Voucher";
        public static string D_Voucher = "D_Voucher";
        public static string Auto_Generate_Voucher = "Auto_Generate_Voucher";

        // Mapping MY->SG
        public static string A_Prod_Hier_Conver = "A_Prod_Hier_Conver";
        public static string A_Elredex_Code_Map = "A_Elredex_Code_Map";
        public static string A_Counter_Map = "A_Counter_Map";

        // Role ( 6 operations )
        public static string A_Role = "A_Role";
        public static string E_Role = "E_Role";
        public static string D_Role = "D_Role";
        public static string V_Role_L = "V_Role_L";
        public static string C_Role = "C_Role";
        public static string EXP_Role = "EXP_Role";

        // Loyalty Program ( 4 operations )
        public static string A_Loyalty_Program = "A_Loyalty_Program";
        public static string E_Loyalty_Program = "E_Loyalty_Program";
        public static string D_Loyalty_Program = "D_Loyalty_Program";
        public static string V_Loyalty_Program_L = "V_Loyalty_Program_L";

        // Loyalty Level ( 4 operations )
        public static string A_Loyalty_Level = "A_Loyalty_Level";
        public static string E_Loyalty_Level = "E_Loyalty_Level";
        public static string D_Loyalty_Level = "D_Loyalty_Level";
        public static string V_Loyalty_Level_L = "V_Loyalty_Level_L";

        // Staff ( 5 operations )
        public static string A_Staff = "A_Staff";
        public static string E_Staff = "E_Staff";
        public static string D_Staff = "D_Staff";
        public static string V_Staff_L = "V_Staff_L";
        public static string EXP_Staff = "EXP_Staff";
        public static string V_Reminder = "V_Reminder";
        public static string G_File = "G_File";
        public static string V_Price="V_Price";
        public static string I_Price="I_Price";
        public static string V_Price_L="V_Price_L";
        public static string EXP_Price = "EXP_Price";

        //Main window
        public static string Use_Adv_S_Cust = "Use_Adv_S_Cust";

        //use for POS screen
        public static string A_POS_Customer = "A_POS_Customer";
        public static string E_POS_Customer = "E_POS_Customer";
        public static string A_Sales_Receipt = "A_Sales_Receipt";
        public static string RA_Sales_Receipt = "RA_Sales_Receipt";
        public static string Return_Item = "Return_Item";
        public static string Input_Note = "Input_Note";
        public static string Recall_Receipt = "Recall_Receipt";
        public static string V_Sales_Receipt_D = "V_Sales_Receipt_D";
        public static string V_Daily_Report = "V_Daily_Report";
        public static string Sell_Gift_Cert = "Sell_Gift_Cert";
        public static string V_Ex_Rate = "V_Ex_Rate";
        public static string A_Discnt_Bill = "A_Discnt_Bill";
        public static string A_Discnt_Item = "A_Discnt_Item";
        public static string Change_Price = "Change_Price";
        public static string P_Receipt = "P_Receipt";
        /// <summary>
        /// P_Receipt_VAT and P_Receipt are separate strings, and neither one matches the other.
        /// </summary>
        public static string P_Receipt_VAT = "P_Receipt_VAT";
        public static string Void_Receipt = "Void_Receipt";
        public static string Closing = "Closing";

        // Promotion
        public static string V_Cust_Info = "V_Cust_Info";//in POS NEW
        public static string V_Cust_Info_Details = "V_Cust_Info_Details";//POS NEW
        public static string V_Reward_Info = "V_Reward_Info";//POS NEW
        public static string V_Promo_Info = "V_Promo_Info";//POS NEW
        public static string V_Promo_Applied = "V_Promo_Applied";//POS NEW
        /// <summary>
        /// Hold_Receipt, Unhold_Receipt, V_Hold_Receipt_L and D_Hold_Receipt make up a group of
        /// four names, though it has no heading of its own.
        /// </summary>
        public static string Hold_Receipt="Hold_Receipt";
        public static string Unhold_Receipt = "Unhold_Receipt";
        public static string V_Hold_Receipt_L = "V_Hold_Receipt_L";
        public static string D_Hold_Receipt = "D_Hold_Receipt";
        public static string Return_Bill = "Return_Bill";
        public static string Auto_Complete_Item = "Auto_Complete_Item";
        public static string V_Sales_Receipt_L = "V_Sales_Receipt_L";
        public static string E_Sales_History = "E_Sales_History";
        public static string A_Promotion = "A_Promotion";
        public static string E_Promotion = "E_Promotion";
        public static string D_Promotion = "D_Promotion";
        public static string V_Promotion_L = "V_Promotion_L";
        public static string C_Promotion = "C_Promotion";
        public static string P_Promotion = "P_Promotion";
        public static string UNP_Promotion = "UNP_Promotion";
        /// <summary>
        /// V_Customer_L, E_Customer, D_Customer, M_Customer, A_Mem, E_Mem, V_Pur_His, V_Mem_His,
        /// V_Mem_Card and G_Mem_Card_ID hold the same strings as their namesakes in
        /// ListOperationName_. The consent-form names, V_Earning_Pts, V_Received_Gift, V_eWallet,
        /// EXP_Customer, Define_Check_Dup_Rule, ADJ_Point and V_CustomerBarcode_L appear only here.
        /// </summary>
        public static string V_Customer_L = "V_Customer_L";
        public static string E_Customer = "E_Customer";
        public static string E_Consent_Form = "E_Consent_Form";
        public static string A_Consent_Form = "A_Consent_Form";
        public static string A_Mem = "A_Mem";
        public static string E_Mem = "E_Mem";
        public static string V_Pur_His = "V_Pur_His";
        public static string V_Mem_His="V_Mem_His";
        public static string V_Mem_Card = "V_Mem_Card";
        public static string V_Earning_Pts = "V_Earning_Pts";
        public static string V_Received_Gift = "V_Received_Gift";
        public static string V_eWallet = "V_eWallet";
        public static string D_Customer = "D_Customer";
        public static string M_Customer = "M_Customer";
        public static string EXP_Customer = "EXP_Customer";
        public static string Define_Check_Dup_Rule = "Define_Check_Dup_Rule";
        public static string G_Mem_Card_ID = "G_Mem_Card_ID";
        public static string ADJ_Point = "ADJ_Point";
        public static string V_CustomerBarcode_L = "V_CustomerBarcode_L";

        //Cust Feedback
        public static string A_Cust_Feedback = "A_Cust_Feedback";
        public static string E_Cust_Feedback = "E_Cust_Feedback";
        public static string D_Cust_Feedback = "D_Cust_Feedback";
        public static string V_Cust_Feedback_L = "V_Cust_Feedback_L";
        public static string EXP_Cust_Feedback = "EXP_Cust_Feedback";

        // Subscription List ( 5 operations )
        public static string A_Sub_List = "A_Sub_List";
        public static string E_Sub_List = "E_Sub_List";
        public static string C_Sub_List = "C_Sub_List";
        public static string D_Sub_List = "D_Sub_List";
        public static string V_Sub_List = "V_Sub_List";

        // Email Template ( 4 operations )
        public static string A_Email_Temp = "A_Email_Temp";
        public static string E_Email_Temp = "E_Email_Temp";
        public static string D_Email_Temp = "D_Email_Temp";
        public static string V_Email_Temp_L = "V_Email_Temp_L";

        // Marketing Campaign ( 4 operations )
        public static string A_Mark_Camp_Email = "A_Mark_Camp_Email";
        public static string E_Mark_Camp_Email = "E_Mark_Camp_Email";
        public static string D_Mark_Camp = "D_Mark_Camp";
        public static string V_Mark_Camp_L = "V_Mark_Camp_L";
        
        // CRM Program ( 7 operations )
        public static string A_CRM_Program = "A_CRM_Program";
        public static string E_CRM_Program = "E_CRM_Program";
        public static string D_CRM_Program = "D_CRM_Program";
        public static string V_CRM_Program_L = "V_CRM_Program_L";
        public static string C_CRM_Program = "C_CRM_Program";
        public static string P_CRM_Program = "P_CRM_Program";
        public static string UNP_CRM_Program = "UNP_CRM_Program"; // Unpublish a CRM Program

        //Report Variance
        public static string A_Rep_Variance = "A_Rep_Variance";
        public static string E_Rep_Variance = "E_Rep_Variance";
        public static string D_Rep_Variance = "D_Rep_Variance";
        public static string V_Rep_Variance_L = "V_Rep_Variance_L";
        public static string C_Rep_Variance = "C_Rep_Variance";
        public static string I_Rep_Variance = "I_Rep_Variance";

        //Report Program
        public static string A_Rep_Program = "A_Rep_Program";
        public static string E_Rep_Program = "E_Rep_Program";
        public static string D_Rep_Program = "D_Rep_Program";
        public static string V_Rep_Program_L = "V_Rep_Program_L";
        public static string C_Rep_Program = "C_Rep_Program";
        
        // Purchase Plan ( 3 operations )
        public static string E_Pur_Plan = "E_Pur_Plan";
        public static string D_Pur_Plan = "D_Pur_Plan";
        public static string V_Pur_Plan_L = "V_Pur_Plan_L";
        
        // Purchase Request
        public static string A_Pur_Req = "A_Pur_Req";
        public static string E_Pur_Req = "E_Pur_Req";
        public static string D_Pur_Req = "D_Pur_Req";
        public static string V_Pur_Req_L = "V_Pur_Req_L";
        public static string APP_Pur_Req = "APP_Pur_Req";
        public static string EXP_Pur_Req = "EXP_Pur_Req";
        public static string A_SIT_Level = "A_SIT_Level";
        public static string APP_List = "APP_List";
        public static string Merge_Pur_Req = "Merge_Pur_Req";
        public static string Split_Manual_Pur_Req = "Split_Manual_Pur_Req";
        public static string S_Pur_Req = "S_Pur_Req";

        // Purchase order ( 5 operations )
        public static string A_Pur_Ord = "A_Pur_Ord";
        public static string V_Pur_Ord = "V_Pur_Ord";
        public static string D_Pur_Ord = "D_Pur_Ord";
        public static string V_Pur_Ord_L = "V_Pur_Ord_L";
        public static string EXP_Pur_Ord = "EXP_Pur_Ord";

        // ASN ( 5 operations )
        public static string I_ASN = "I_ASN";
        public static string V_ASN = "V_ASN";
        public static string D_ASN = "D_ASN";
        public static string V_ASN_L = "V_ASN_L";
        public static string EXP_ASN = "EXP_ASN";

        // Good Receipt ( 6 operations )
        public static string A_Good_Receipt = "A_Good_Receipt";
        public static string V_Good_Receipt = "V_Good_Receipt";
        public static string V_Good_Receipt_His = "V_Good_Receipt_His";
        public static string EXP_Good_Receipt = "EXP_Good_Receipt";
        public static string D_Good_Receipt = "D_Good_Receipt";
        public static string A_Good_Receipt_MN = "A_Good_Receipt_MN";

        // Adjustment Stock
        public static string ADJ_Stock = "ADJ_Stock";

        // Retail Inventory
        public static string V_Retail_Inventory = "V_Retail_Inventory";
        public static string EXP_Retail_Inventory = "EXP_Retail_Inventory";
        public static string V_All_R_Inventories = "V_All_R_Inventories";

        // Service Inventory
        public static string V_Service_Inventory = "V_Service_Inventory";
        public static string EXP_Service_Inventory = "EXP_Service_Inventory";
        public static string V_All_S_Inventories = "V_All_S_Inventories";

        // Transfer Stock
        public static string CR_Trans_Request = "CR_Trans_Request";
        public static string App_Trans_Request = "App_Trans_Request";
        public static string CR_Inter_Trans_Stock = "CR_Inter_Trans_Stock";
        public static string CR_Exter_Trans_Stock = "CR_Exter_Trans_Stock";
        public static string A_Stock_Manual = "A_Stock_Manual";
        public static string A_Stock_Import = "A_Stock_Import";
        public static string CF_Trans_Stock = "CF_Trans_Stock";
        public static string V_Trans_Stock_His = "V_Trans_Stock_His";
        public static string V_Trans_Stock = "V_Trans_Stock";
        public static string EXP_Trans_Stock_His = "EXP_Trans_Stock_His";

        // Physical Count
        public static string A_Phy_Count_Req = "A_Phy_Count_Req";
        public static string V_Phy_Count_Req_L = "V_Phy_Count_Req_L";
        public static string A_Phy_Count = "A_Phy_Count";
        public static string V_Phy_Count_His = "V_Phy_Count_His";
        public static string V_Phy_Count = "V_Phy_Count";
        public static string EXP_Phy_Count = "EXP_Phy_Count";

        // Return Request ( 5 operations )
        public static string A_Return_Req = "A_Return_Req";
        public static string E_Return_Req = "E_Return_Req";
        public static string D_Return_Req = "D_Return_Req";
        public static string V_Return_Req_L = "V_Return_Req_L";
        public static string CF_Return_Req = "CF_Return_Req";
        
        // Return Order ( 4 operations )
        public static string A_Return_Ord = "A_Return_Ord";
        public static string CF_Return_Ord = "CF_Return_Ord";
        public static string V_Return_Ord = "V_Return_Ord";
        public static string V_Return_Ord_L = "V_Return_Ord_L";

        // Service ( 6 operations )
        public static string A_Service = "A_Service";
        public static string E_Service = "E_Service";
        public static string C_Service = "C_Service";
        public static string D_Service = "D_Service";
        public static string V_Service_L = "V_Service_L";
        public static string EXP_Service_L = "EXP_Service_L";

        // Service substitution ( 7 operations )
        public static string A_Substitution = "A_Substitution";
        public static string E_Substitution = "E_Substitution";
        public static string D_Substitution = "D_Substitution";
        public static string EXP_Substitution = "EXP_Substitution";
        public static string P_Substitution = "P_Substitution";
        public static string UP_Substitution = "UP_Substitution";
        public static string V_Substitution_List = "V_Substitution_List";

        // Item ( 4 operations )
        public static string E_Item = "E_Item";
        public static string V_Item_L = "V_Item_L";
        public static string EXP_Item_L = "EXP_Item_L";
        public static string I_Item = "I_Item";

        /// <summary>
        /// Metric and Sales Target have no heading; each uses the four A_, E_, D_ and V_..._L
        /// names.
        /// </summary>
        public static string A_Metric = "A_Metric";
        public static string E_Metric = "E_Metric";
        public static string D_Metric = "D_Metric";
        public static string V_Metric_L = "V_Metric_L";

        public static string A_Sales_Target = "A_Sales_Target";
        public static string E_Sales_Target = "E_Sales_Target";
        public static string D_Sales_Target = "D_Sales_Target";
        public static string V_Sales_Target_L = "V_Sales_Target_L";

        // Report
        public static string R_Fran_Link_Sale = "R_Fran_Link_Sale";
        public static string R_Link_Sale_Diag = "R_Link_Sale_Diag";
        public static string R_Retail_KPI = "R_Retail_KPI";
        public static string R_Voucher = "R_Voucher";
        public static string R_Cust_Sell_Out = "R_Cust_Sell_Out";
        /// <summary>
        /// Names ending in "_VALVORIA" are separate report permissions from their base names, for
        /// example R_OSA and R_OSA_VALVORIA.
        /// </summary>
        public static string R_Cust_Sell_Out_VALVORIA = "R_Cust_Sell_Out_VALVORIA";
        public static string R_Target = "R_Target";
        public static string R_Bill_Value = "R_Bill_Value";
        public static string R_BA_Uni_Size = "R_BA_Uni_Size";
        public static string R_CRM_Gift = "R_CRM_Gift";
        public static string R_CRM_Gift_VALVORIA = "R_CRM_Gift_VALVORIA";
        /// <summary>
        /// R_Stock_Move and R_Stock_Movement_Report are two distinct strings, as are R_Sell_Out and
        /// R_Base_Sell_Out further down.
        /// </summary>
        public static string R_Stock_Move = "R_Stock_Move";
        public static string R_OSA = "R_OSA";
        public static string R_OSA_VALVORIA = "R_OSA_VALVORIA";
        public static string R_Base_Sell_Out = "R_Base_Sell_Out";
        public static string R_CRM_Product = "R_CRM_Product";
        public static string R_Service = "R_Service";
        public static string R_DR_ByBA = "R_DR_ByBA";
        public static string R_DR_ByAxis = "R_DR_ByAxis";
        public static string R_DR_ByAxis_VALVORIA = "R_DR_ByAxis_VALVORIA";
        public static string R_DR_ByCustomer = "R_DR_ByCustomer";
        public static string R_Discrepancy_Transfer_Report = "R_Discrepancy_Transfer_Report";
        public static string R_Cash_Balance = "R_Cash_Balance";
        public static string R_Goods_Receipt_Report = "R_Goods_Receipt_Report";
        public static string R_Detailed_Daily_Sales_Report = "R_Detailed_Daily_Sales_Report";
        public static string R_Stock_Tranfer_Report = "R_Stock_Tranfer_Report";
        public static string R_Stock_Movement_Report = "R_Stock_Movement_Report";

        /// <summary>
        /// This second block of report names follows without a heading of its own.
        /// </summary>
        public static string R_CRM_Counter = "R_CRM_Counter";
        public static string R_Sampling = "R_Sampling";
        public static string R_Tester = "R_Tester";
        public static string R_Cust_Analysis = "R_Cust_Analysis";
        public static string R_Sell_Out = "R_Sell_Out";
        public static string R_Top_Bottom = "R_Top_Bottom";
        public static string R_Stock = "R_Stock";
        public static string R_Aver_Bill = "R_Aver_Bill";

        // Configuration
        public static string Config_S = "Config_S";
        public static string Config_P = "Config_P";
        public static string Config_Boost = "Config_Boost";
        public static string Config_Daily_Report = "Config_Daily_Report";

        /// <summary>
        /// Sync_Sale, V_Request, Sync_Data, Import_Bill and Change_Pwd hold the same strings as in
        /// ListOperationName_, where "Import_Bill" sits in the ImportSalesList field.
        /// </summary>
        public static string Sync_Sale = "Sync_Sale";
        public static string V_Request = "V_Request";
        public static string Sync_Data = "Sync_Data";
        public static string Import_Bill = "Import_Bill";
        public static string D_Failed_Request = "D_Failed_Request";
        public static string Clean_Up_DB_Local = "Clean_Up_DB_Local";
        public static string Change_Pwd = "Change_Pwd";

        //Scheduler
        public static string Sche_Stock = "Sche_Stock";
        public static string Sche_Customer = "Sche_Customer";
        public static string Sche_CustNotGetBack = "Sche_CustNotGetBack";
        public static string Sche_Rep_Tester = "Sche_Rep_Tester";
        public static string Sche_Rep_Service = "Sche_Rep_Service";
        public static string R_Daily_Sales_All = "R_Daily_Sales_All";

        //Monitoring
        public static string V_Terminal_L = "Monitoring";

        //Feedback
        public static string E_Cust_CallingList_Resp = "E_Cust_CallingList_Resp";
        public static string D_Cust_CallingList = "D_Cust_CallingList";
        public static string V_Cust_CallingList_L = "V_Cust_CallingList_L";
        public static string EXP_Cust_CallingList_L = "EXP_Cust_CallingList_L";

        //Survey
        public static string E_Survey_Resp = "E_Survey_Resp";
        public static string D_Survey = "D_Survey";
        public static string V_Survey_L = "V_Survey_L";

        /// <summary>
        /// These three names stand after the Survey group without a heading.
        /// </summary>
        public static string A_Counter_Brand = "A_Counter_Brand";
        public static string A_MaterialCode_Map = "A_MaterialCode_Map";
        public static string R_Customer_Care = "R_Customer_Care";

        /// <summary>
        /// The last four report names stand under no heading. R_Services is a separate string from
        /// R_Service above.
        /// </summary>
        public static string R_Summary_Sampling = "R_Summary_Sampling";
        public static string R_Services = "R_Services";
        public static string R_Detailed_Sales_Lan = "R_Detailed_Sales_Lan";
        public static string R_BRIDATO_Promotion_Report = "R_BRIDATO_Promotion_Report";

    }
}
