/*
 * Point-of-sale constants. Enums cover item actions, item categories, payment direction, search
 * targets and advanced-search screens. Structs holding only string constants cover open/closed
 * flags, pay-in and payment-for types, payment groups, staff roles and staff types. These codes
 * are strings, so they match as text and not as numbers.
 */
namespace MivoLix.Views
{
    public enum ItemAction
    {
        Action_Return_Item = 0,
        Action_Delete_Item = 1,
        Action_Change_Price_Item = 2,
        Action_Bill_Discount = 3,
        Action_Clear_Receipt = 4,
        Action_Hold_Receipt = 5,
        Action_Show_Receipt = 6,
        Action_Show_Promotion = 7,
        Action_Show_Reward = 8,
    }

    /// <summary>
    /// Numbering starts at 1, so default(ItemCategory), which is 0, names no member.
    /// </summary>
    public enum ItemCategory
    {
        Card = 1,
        Sell_Gift_Certificate = 2,
        Payout = 3,
        PayinDeposit = 4,
        PayinService = 5,
        PayinTip = 6,
        Gift_Certificate = 7,
    }

    /// <summary>
    /// Const members are static, so they are read through the type name, e.g.
    /// OPEN_CLOSE_STATUS.Open is "1".
    /// </summary>
    public struct OPEN_CLOSE_STATUS
    {
        public const string Open = "1";
        public const string Closed = "0";
    }

    public struct PAYIN_TYPE
    {
        public const string Deposit = "0";
        public const string Service = "1";
        /// <summary>
        /// Codes are strings compared as text, so "1" and "100" are distinct and "100" is not a
        /// number here.
        /// </summary>
        public const string GiftCertificate = "100";
        public const string DepositAndGiftCertificate = "101";
    }

    public enum PAYMENT_FOR
    {
        Order = 0,
        In = 1,
        Out = 2,
    }

    public struct PAYMENT_FOR_TYPE
    {
        /// <summary>
        /// Deposit "0" and Service "1" reuse the same codes as PAYIN_TYPE, and Tip adds "2".
        /// </summary>
        public const string Deposit = "0";
        public const string Service = "1";
        public const string Tip = "2";
    }

    public struct PAYMENT_TYPE_GROUP
    {
        public const string Incoming = "IN";
        public const string Deduction = "DE";
    }

    public enum POSSearchType
    {
        Search_Customer = 0,
        Search_Salesman = 1,
    }

    public struct STAFF_ROLE_NAME
    {
        public const string BA = "BA";
        public const string CounterManager = "CounterManager";
        public const string Marketing = "Marketing";
        public const string DemandPlanner = "DemandPlanner";
        public const string MaterialMgtStaff = "MaterialMgtStaff";
        /// <summary>
        /// The value contains "&amp;", which the identifier cannot, so it differs from the member
        /// name.
        /// </summary>
        public const string Training_EducationManager = "Training&EducationManager";
        public const string RetailManager = "RetailManager";
        public const string SalesAdmin = "SalesAdmin";
        public const string BusinessController = "BusinessController";
        public const string BusinessUnitManager = "BusinessUnitManager";
        public const string Admin = "Admin";
    }

    public struct STAFF_TYPE
    {
        public const string Manager = "0";
        public const string Merchandise = "1";
        public const string Operation = "2";
        public const string Marketing = "3";
        public const string Warehouse = "4";
        public const string Cashier = "5";
    }

    public enum ShowAdvanceSearch
    {
        User = 0,
        SalesReceipt = 1,
        Item = 2,
        Store = 3,
        Stock = 4,
        Customer = 5,
    }
}
