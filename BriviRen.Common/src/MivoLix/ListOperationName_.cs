/*
 * Keeps a fixed catalogue of operation names as public static string fields, grouped under heading
 * comments by the entity or screen they relate to. Each field's value is the exact text of its own
 * name, except ImportSalesList, whose value is "Import_Bill". The class has no methods, so there
 * is no call order to follow; other code reads these fields and compares or stores the strings
 * they hold. Many of the same strings also appear in ListOperationName_New, so a name stored
 * through one class can match a field of the other, while some related names differ in spelling or
 * letter case.
 */
using System;
using System.Collections.Generic;

namespace MivoLix
{
    /// <summary>
    /// The class is not static but declares no instance members, so an instance exposes nothing
    /// beyond the static fields. The fields are neither const nor readonly: they are read at run
    /// time rather than copied into callers at compile time, they cannot be used as switch case
    /// labels or attribute arguments, and an assignment to one from anywhere changes the value
    /// every later reader sees.
    /// </summary>
    public class ListOperationName_
    {
        // Common List Operations
        public static string A_Common = "A_Common";
        public static string E_Common = "E_Common";
        public static string D_Common = "D_Common";
        public static string V_Common_L = "V_Common_L";
        public static string S_Common = "S_Common";

        // ROLE
        public static string A_Role = "A_Role";
        public static string E_Role = "E_Role";
        public static string D_Role = "D_Role";
        public static string V_Role_L = "V_Role_L";
        public static string S_Role = "S_Role";

        // Inventory
        public static string A_Inventory = "A_Inventory";
        public static string E_Inventory = "E_Inventory";
        public static string D_Inventory = "D_Inventory";
        public static string V_Inventory_L = "V_Inventory_L";
        public static string S_Inventory = "S_Inventory";

        //Location
        public static string A_Location = "A_Location";
        public static string V_Location_L = "V_Location_L";

        //StoreArea
        public static string A_StoreArea = "A_StoreArea";
        public static string V_StoreArea_L = "V_StoreArea_L";

        // Country
        public static string A_Country = "A_Country";
        public static string E_Country = "E_Country";
        public static string D_Country = "D_Country";
        public static string V_Country_L = "V_Country_L";
        public static string S_Country = "S_Country";

        // Province
        public static string A_Province = "A_Province";
        public static string E_Province = "E_Province";
        public static string D_Province = "D_Province";
        public static string V_Province_L = "V_Province_L";
        public static string S_Province = "S_Province";

        // City
        public static string A_City = "A_City";
        public static string E_City = "E_City";
        public static string D_City = "D_City";
        public static string V_City_L = "V_City_L";
        public static string S_City = "S_City";

        // District
        public static string A_District = "A_District";
        public static string E_District = "E_District";
        public static string D_District = "D_District";
        public static string V_District_L = "V_District_L";
        public static string S_District = "S_District";

        // Ward
        public static string A_Ward = "A_Ward";
        public static string E_Ward = "E_Ward";
        public static string D_Ward = "D_Ward";
        public static string V_Ward_L = "V_Ward_L";
        public static string S_Ward = "S_Ward";

        // Street
        public static string A_Street = "A_Street";
        public static string E_Street = "E_Street";
        public static string D_Street = "D_Street";
        public static string V_Street_L = "V_Street_L";
        public static string S_Street = "S_Street";

        // Payment Type
        public static string A_Payment_Type = "A_Payment_Type";
        public static string E_Payment_Type = "E_Payment_Type";
        public static string D_Payment_Type = "D_Payment_Type";
        public static string V_Payment_Type_L = "V_Payment_Type_L";
        public static string S_Payment_Type = "S_Payment_Type";

        // Card Type
        public static string A_Card_Type = "A_Card_Type";
        public static string E_Card_Type = "E_Card_Type";
        public static string D_Card_Type = "D_Card_Type";
        public static string V_Card_Type_L = "V_Card_Type_L";
        public static string S_Card_Type = "S_Card_Type";

        // Membership
        public static string A_Membership = "A_Membership";
        public static string E_Membership = "E_Membership";
        public static string D_Membership = "D_Membership";
        public static string V_Membership_L = "V_Membership_L";
        public static string S_Membership = "S_Membership";

        // Membership Level
        public static string A_Membership_Level = "A_Membership_Level";
        public static string E_Membership_Level = "E_Membership_Level";
        public static string D_Membership_Level = "D_Membership_Level";
        public static string V_Membership_Level_L = "V_Membership_Level_L";
        public static string S_Membership_Level = "S_Membership_Level";

        // Staff
        public static string A_Staff = "A_Staff";
        public static string E_Staff = "E_Staff";
        public static string D_Staff = "D_Staff";
        public static string V_Staff_L = "V_Staff_L";
        public static string S_Staff = "S_Staff";

        // Vendor
        public static string A_Vendor = "A_Vendor";
        public static string E_Vendor = "E_Vendor";
        public static string D_Vendor = "D_Vendor";
        public static string V_Vendor_L = "V_Vendor_L";
        public static string S_Vendor = "S_Vendor";

        // Purchase Plan
        public static string A_PP = "A_PP";
        public static string I_PP = "I_PP";
        public static string E_PP = "E_PP";
        public static string D_PP = "D_PP";
        public static string V_PP_L = "V_PP_L";
        public static string S_PP = "S_PP";

        // Purchase Request
        public static string A_PR = "A_PR";
        public static string I_PR = "I_PR";
        public static string E_PR = "E_PR";
        public static string D_PR = "D_PR";
        public static string V_PR_L = "V_PR_L";
        public static string S_PR = "S_PR";

        // Purchase Order
        public static string A_PO = "A_PO";
        public static string I_PO = "I_PO";
        public static string E_PO = "E_PO";
        public static string D_PO = "D_PO";
        public static string V_PO_L = "V_PO_L";
        public static string S_PO = "S_PO";

        // Goods Receipt
        public static string A_Gds_Receipt = "A_Gds_Receipt";
        public static string E_Gds_Receipt = "E_Gds_Receipt";
        public static string I_Gds_Receipt = "I_Gds_Receipt";
        public static string V_Gds_Receipt_His_L = "V_Gds_Receipt_His_L";
        public static string V_Gds_Receipt_D = "V_Gds_Receipt_D";
        public static string S_Gds_Receipt = "S_Gds_Receipt";

        // Item
        public static string A_Item = "A_Item";
        public static string E_Item = "E_Item";
        public static string C_Item = "C_Item";
        public static string D_Item = "D_Item";
        public static string V_Item_His = "V_Item_His";
        public static string V_Item_L = "V_Item_L";
        public static string S_Item = "S_Item";
        public static string EX_Item = "EX_Item";

        // Price
        public static string A_Price = "A_Price";
        public static string I_Price = "I_Price";
        public static string E_Price = "E_Price";
        public static string D_Price = "D_Price";
        public static string V_Price_L = "V_Price_L";
        public static string S_Price = "S_Price";
        public static string EX_Price = "EX_Price";

        // Printing File
        public static string E_Printing_File = "E_Printing_File";

        // Promotion
        public static string A_Promotion = "A_Promotion";
        public static string I_Promotion = "I_Promotion";
        public static string E_Promotion = "E_Promotion";
        public static string D_Promotion = "D_Promotion";
        public static string V_Promotion_L = "V_Promotion_L";
        public static string S_Promotion = "S_Promotion";

        // Stock Adjustment
        public static string Adj_Stock = "Adj_Stock";

        // Stock Inventory
        public static string S_Stock = "S_Stock";
        /// <summary>
        /// E_Stock_L joins an E_ prefix with the _L suffix; E_Stock_L_Merchandise further down is a
        /// separate, longer string and does not equal this one.
        /// </summary>
        public static string V_Stock_L = "V_Stock_L";
        public static string E_Stock_L = "E_Stock_L";

        // Command Trans Request
        public static string Send_Trans_Request = "Send_Trans_Request";

        // Command Set in Trans Stock or Trans Request or Inv Check
        public static string Set_Source = "Set_Source";
        public static string Set_Des = "Set_Des";
        public static string Set_Req_By_In_Send_Trans_Req = "Set_Req_By_In_Send_Trans_Req";

        // Trans Request
        public static string V_Trans_Request_L = "V_Trans_Request_L";
        public static string S_Trans_Request = "S_Trans_Request";
        /// <summary>
        /// V_Trans_Request_D and V_Trans_Stock_D below end in _D rather than _L, and each sits
        /// beside a separate _L list name in its group.
        /// </summary>
        public static string V_Trans_Request_D = "V_Trans_Request_D";
        public static string Reject_Trans_Request = "Reject_Trans_Request";

        // Trans Stock
        public static string A_Trans_Stock = "A_Trans_Stock";
        public static string V_Trans_Stock_L = "V_Trans_Stock_L";
        public static string S_Trans_Stock = "S_Trans_Stock";
        public static string V_Trans_Stock_D = "V_Trans_Stock_D";
        public static string Confirm_Trans_Stock = "Confirm_Trans_Stock";

        // Check Request
        public static string A_Check_Request = "A_Check_Request";
        public static string V_Check_Request_L = "V_Check_Request_L";

        // Inventory Check
        public static string A_Inv_Check = "A_Inv_Check";
        public static string E_Inv_Check = "E_Inv_Check";
        public static string V_Inv_Check_L = "V_Inv_Check_L";
        public static string S_Inv_Check = "S_Inv_Check";
        public static string V_Inv_Check_D = "V_Inv_Check_D";

        // Scan
        public static string I_U_File_Scan = "I_U_File_Scan";

        // Customer
        public static string A_Customer = "A_Customer";
        public static string E_Customer = "E_Customer";
        public static string D_Customer = "D_Customer";
        public static string V_Customer_L = "V_Customer_L";
        public static string S_Customer = "S_Customer";
        public static string V_Pur_His = "V_Pur_His";
        public static string S_Pur_His = "S_Pur_His";
        public static string V_Mem_His = "V_Mem_His";
        public static string V_Mem_Card = "V_Mem_Card";
        public static string G_Mem_Card_ID = "G_Mem_Card_ID";

        public static string Ex_Customer = "Ex_Customer"; // Authorized to edit profile
        public static string V_VIP_His = "V_VIP_His"; // Authorized to view VIP history
        public static string A_Mem = "A_Mem"; // New membership request
        public static string E_Mem = "E_Mem";// Edit membership status

        // Reminder
        public static string V_Reminder = "V_Reminder";
        public static string G_File = "G_File";//generate file

        // Report
        public static string V_All_Report = "V_All_Report";
        public static string V_Report_By_Role = "V_Report_By_Role";
        public static string P_Report = "P_Report";

        // Main Window
        public static string Change_Pwd = "Change_Pwd";
        public static string V_User_Guide = "V_User_Guide";
        public static string Use_Adv_S_Cust = "Use_Adv_S_Cust";

        // POS
        public static string A_Sales_Receipt = "A_Sales_Receipt";
        public static string Return_Item = "Return_Item";
        public static string Input_Note = "Input_Note";
        public static string Recall_Receipt = "Recall_Receipt";
        public static string V_Sales_Receipt_D = "V_Sales_Receipt_D";
        public static string S_Sales_Receipt = "S_Sales_Receipt";

        /// <summary>
        /// Payin and Payout each have A_, E_ and V_..._L entries, listed as matching pairs.
        /// </summary>
        public static string A_Payin = "A_Payin";
        public static string A_Payout = "A_Payout";
        public static string E_Payin = "E_Payin";
        public static string E_Payout = "E_Payout";
        public static string V_Payin_L = "V_Payin_L";
        public static string V_Payout_L = "V_Payout_L";
        public static string V_Gift_Deposit_L = "V_Gift_Deposit_L";
        public static string S_Gift_Deposit = "S_Gift_Deposit";
        
        
        public static string V_Daily_Report = "V_Daily_Report";
        public static string Sell_Gift_Cert = "Sell_Gift_Cert";

        public static string A_Payment = "A_Payment";
        public static string V_Ex_Rate = "V_Ex_Rate";
        public static string A_Discnt_Bill = "A_Discnt_Bill";
        public static string A_Discnt_Item = "A_Discnt_Item";
        public static string Change_Price = "Change_Price";
        public static string P_Receipt = "P_Receipt";
        public static string Void_Receipt = "Void_Receipt";
        public static string V_Sales_Receipt_L = "V_Sales_Receipt_L";

        // Look Up Sales Receipt History
        public static string P_Sales_History = "P_Sales_History";
        public static string E_Sales_History = "E_Sales_History";
        public static string E_Sales_History_Merchandise = "E_Sales_History_Merchandise";
        public static string S_Sales_History = "S_Sales_History";

        // Closing
        public static string Closing = "Closing";

        // Config
        public static string Config_S = "Config_S";
        public static string Config_R = "Config_R";
        public static string Config_P = "Config_P";
        public static string Sync_Data = "Sync_Data";
        public static string Sync_Sale = "Sync_Sale";
        public static string V_Request = "V_Request";

        // Merchandise
        public static string E_Stock_L_Merchandise = "E_Stock_L_Merchandise";
        public static string V_Report_Merchandise = "V_Report_Merchandise";
        public static string V_Report_Manager = "V_Report_Manager";
        public static string V_Report_Finance = "V_Report_Finance";
        public static string V_Report_Warehouse = "V_Report_Warehouse";

        /// <summary>
        /// "Clean_Database_Local" is not the same string as
        /// ListOperationName_New.Clean_Up_DB_Local, so the two classes hold different names for
        /// this entry.
        /// </summary>
        public static string Clean_Database_Local = "Clean_Database_Local";
        public static string Reprint_Trans_Receipt = "Reprint_Trans_Receipt";

        // Size group
        public static string I_Size_Group= "I_Size_Group";
        public static string Size_Group_L = "Size_Group_L";

        public static string M_Customer = "M_Customer"; //Import Member

        /// <summary>
        /// This is the one field whose value is not its own name: reading ImportSalesList gives
        /// "Import_Bill", the same string as ListOperationName_New.Import_Bill, so both fields
        /// match one stored name.
        /// </summary>
        public static string ImportSalesList = "Import_Bill";

        //Export
        public static string Export_Transfer_History_Detail = "Export_Transfer_History_Detail";

        // Ingredient
        public static string A_Ingredient = "A_Ingredient";
        public static string V_Ingredient_L = "V_Ingredient_L";
    }
}
