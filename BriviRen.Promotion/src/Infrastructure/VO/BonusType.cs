using System;

namespace BriviRen.Promotion.Infrastructure.VO
{
    /// <summary>
    /// All Bonus Types
    /// </summary>
    [Flags]
    public enum BonusType
    {
        /// <summary>
        /// Bonus discount on order
        /// </summary>
        [System.Xml.Serialization.XmlEnum("0")]
        Bonus_Order_Discount = 0,
        /// <summary>
        /// Bonus discount on item
        /// </summary>
        [System.Xml.Serialization.XmlEnum("1")]
        Bonus_Item_Discount = 1,
        /// <summary>
        /// Bonus Give Coupon
        /// </summary>
        [System.Xml.Serialization.XmlEnum("2")]
        Bonus_Give_Coupon = 2,
        /// <summary>
        /// Bonus Free Product
        /// </summary>
        [System.Xml.Serialization.XmlEnum("3")]
        Bonus_Free_Product = 3,
        /// <summary>
        /// Bonus product by Departmet
        /// </summary>
        [System.Xml.Serialization.XmlEnum("4")]
        Bonus_Department = 4,
        /// <summary>
        /// Bonus product by Sub departmet
        /// </summary>
        [System.Xml.Serialization.XmlEnum("5")]
        Bonus_Sub_Department = 5,
        /// <summary>
        /// Bonus product by Class
        /// </summary>
        [System.Xml.Serialization.XmlEnum("6")]
        Bonus_Class = 6,
        /// <summary>
        /// Bonus product by Sub class
        /// </summary>
        [System.Xml.Serialization.XmlEnum("7")]
        Bonus_Sub_Class = 7,
        /// <summary>
        /// Bonus product by brand
        /// </summary>
        [System.Xml.Serialization.XmlEnum("8")]
        Bonus_Brand = 8,
        /// <summary>
        /// Bonus shipping
        /// </summary>
        [System.Xml.Serialization.XmlEnum("9")]
        Bonus_Shipping = 9,
        /// <summary>
        /// Bonus product by customer group
        /// </summary>
        [System.Xml.Serialization.XmlEnum("10")]
        Bonus_Give_Customer_Group = 10,
        /// <summary>
        /// Bonus Give A Gift
        /// </summary>
        [System.Xml.Serialization.XmlEnum("11")]
        Bonus_Give_A_Gift = 11,
        /// <summary>
        /// Bonus Number Of Items
        /// </summary>
        [System.Xml.Serialization.XmlEnum("12")]
        Bonus_Number_Of_Items = 12,
        /// <summary>
        /// Bonus Earning Point
        /// </summary>
        [System.Xml.Serialization.XmlEnum("13")]
        Bonus_Earning_Point = 13,
        /// <summary>
        /// Bonus Alert
        /// </summary>
        [System.Xml.Serialization.XmlEnum("14")]
        Bonus_Alert = 14,
        /// <summary>
        /// Bonus Sex
        /// </summary>
        [System.Xml.Serialization.XmlEnum("15")]
        Bonus_Item_Sex = 15,
        /// <summary>
        /// Number Item Apply
        /// </summary>
        [System.Xml.Serialization.XmlEnum("16")]
        Number_Item_Apply = 16,
        /// <summary>
        /// Bonus Free Gift
        /// </summary>
        [System.Xml.Serialization.XmlEnum("17")]
        Bonus_Free_Gift = 17,
        /// <summary>
        /// Bonus Free Service
        /// </summary>
        [System.Xml.Serialization.XmlEnum("18")]
        Bonus_Free_Service = 18,
        /// <summary>
        /// Bonus Free Service And Card
        /// </summary>
        [System.Xml.Serialization.XmlEnum("19")]
        Bonus_Free_Service_Card = 19,
        /// <summary>
        /// Bonus Discount Item
        /// </summary>
        [System.Xml.Serialization.XmlEnum("20")]
        Bonus_Disount_Item = 20,
        /// <summary>
        /// Bonus Earning Point For Item
        /// </summary>
        [System.Xml.Serialization.XmlEnum("21")]
        Bonus_Earning_Point_Item = 21,
        /// <summary>
        /// Bonus Referal Rewards
        /// </summary>
        [System.Xml.Serialization.XmlEnum("22")]
        Bonus_Referal_Earning_Point = 22,
				/// <summary>
				/// Bonus Order Discount With Limitation
				/// </summary>
				[System.Xml.Serialization.XmlEnum("23")]
				Bonus_Order_Discount_With_Limitation = 23
    }

    /// <summary>
    /// ALL condition types
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// Add group rule
        /// </summary>
        Add_Group_Type,
        /// <summary>
        /// Add condition rule
        /// </summary>
        Add_Condition_Type,
        /// <summary>
        /// Product price
        /// </summary>
        Product_Price_Type,
        /// <summary>
        /// Product Category
        /// </summary>
        Product_Category_Type,
        /// <summary>
        /// Item name
        /// </summary>
        Item_Name_Type,
        /// <summary>
        /// SKU
        /// </summary>
        SKU_Type,
        /// <summary>
        /// Item quantity
        /// </summary>
        Qty_Type,
        /// <summary>
        /// Total cost
        /// </summary>
        TotalCost_Type,
        /// <summary>
        /// Membership type
        /// </summary>
        Membership_Type,
        /// <summary>
        /// Total price
        /// </summary>
        TotalPrice_Type,
        /// <summary>
        /// Department condition
        /// </summary>
        Department_Type,
        /// <summary>
        /// Sub department condition
        /// </summary>
        SubDepartment_Type,
        /// <summary>
        /// Class condition
        /// </summary>
        Class_Type,
        /// <summary>
        /// Sub class condition
        /// </summary>
        SubClass_Type,
        /// <summary>
        /// Brand condition
        /// </summary>
        Brand_Type,
        /// <summary>
        /// Membership level condition
        /// </summary>
        MembershipLevel_Type,
        /// <summary>
        /// Customer group condition
        /// </summary>
        CustomerGroup_Type,
        /// <summary>
        /// Order sub total condition
        /// </summary>
        Order_Sub_Total,
        /// <summary>
        /// Color condition
        /// </summary>
        Color,
        /// <summary>
        /// Size condition
        /// </summary>
        Size,
        /// <summary>
        /// Display mark condition
        /// </summary>
        Display_Mark_Type,
        /// <summary>
        /// Expected Renvenue
        /// </summary>
        Expected_Renvenue_Type,
        /// <summary>
        /// Region
        /// </summary>
        Region_Type,
        /// <summary>
        /// Area
        /// </summary>
        Area_Type,
        /// <summary>
        /// Distributor
        /// </summary>
        Distributor_Type,
        /// <summary>
        /// Referal Num
        /// </summary>
        Referal_Num_Type,

        /// <summary>
        /// Happy BirthDay
        /// </summary>
        Happy_BirthDay_Type,
        /// <summary>
        /// Unit price on item
        /// </summary>
        Item_Price_Type,
        /// <summary>
        /// Sex (Male,Female,Other)
        /// </summary>
        Item_Sex_Type,
        /// <summary>
        /// Total discount on item
        /// </summary>
        Discount_On_Item_Type,
        /// <summary>
        /// Applied time
        /// </summary>
        Applied_Time_Type,
        /// <summary>
        /// Payment
        /// </summary>
        Payment_Type,
        /// <summary>
        /// Buyer time
        /// </summary>
        Buyer_Time_Type,
        /// <summary>
        /// Customer Earning point
        /// </summary>
        Customer_Earning_Point_Type,
        /// <summary>
        /// Earning point
        /// </summary>
        Earning_Point_Type,
        /// <summary>
        /// Source Origin
        /// </summary>
        Source_Origin,
        /// <summary>
        /// Referal by
        /// </summary>
        Referal_By_Type,
        /// <summary>
        /// New or repeat customer
        /// </summary>
        New_Repeat_Customer_Type,
        /// <summary>
        /// Lapse customer
        /// </summary>
        Lapse_Customer_Type,
        /// <summary>
        /// Join date
        /// </summary>
        Join_Date_Type,
    }
}
