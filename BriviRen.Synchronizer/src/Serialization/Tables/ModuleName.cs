/*
 * Defines module names as string constants. Because they are const, each value is copied into
 * every compiled caller, so changing one means rebuilding the assemblies that use it. The struct
 * holds no instance data.
 */
namespace BriviRen.Synchronizer.Serialization.Tables
{
    using System;

    public struct ModuleName
    {
        public const String Catalog = "CATALOG";

        public const String Customer = "CUSTOMER";

        public const String Inventory = "INVENTORY";

        public const String Master = "MASTER";

        public const String Promotion = "PROMOTION";

        public const String Purchase = "PURCHASE";

        public const String Sale = "SALE";

        public const String User = "USER";

        public const String Survey = "SURVEY";

        public const String Config = "CONFIG";

        public const String SaleHistory = "SALEHISTORY";

        public const String Voucher = "VOUCHER";

        public const String Upload = "UPLOAD";
    }
}
