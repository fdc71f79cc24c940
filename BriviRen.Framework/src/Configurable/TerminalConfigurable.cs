/*
 * Contracts for reading terminal, store and point-of-sale settings. ITerminalInfo covers a
 * terminal's identity and connection values, IStoreInfo the store's descriptive text and image and
 * barcode paths, and IPOSInfo the sale-behaviour switches, receipt counts and sync timing. Callers
 * depend only on these getters. Only ITerminalInfo.ID and Channel and IStoreInfo.MasterNote can be
 * assigned; every other member is read-only.
 */
using System;

namespace BriviRen.Framework.Configurable
{

    public interface ITerminalInfo
    {
        /// <summary>
        /// Uses the ClientType enum, so an unset value reads as Other = 0.
        /// </summary>
        ClientType ClientType { get; }
        String ID { get; set; }
        String Language { get; }
        String Division { get; }

        /// <summary>
        /// Channel is settable and, unlike ServerURL or DatabaseIP, has no matching key in
        /// ConfigKeyID.
        /// </summary>
        String Channel { get; set; }

        String ServerURL { get; }
        String ServerUser { get; }
        String ServerPass { get; }
        String BankURL { get; }
        String DatabaseIP { get; }
        String DatabaseName { get; }
        String DatabaseUser { get; }
        String DatabasePass { get; }
        String URLReport { get; }
        String ServerReportURL { get; }
        String EmailSmsCampaign { get; }
    }

    public interface IStoreInfo
    {
        String CustomerPrefix { get; }
        String DBCode { get; }
        String ID { get; }
        String BrandCode { get; }
        String Name { get; }
        String Address { get; }
        String Description { get; }
        String Phone { get; }
        String Fax { get; }
        String Website { get; }
        String ImagePath { get; }
        String ProductImagePath { get; }
        String CustomerImagePath { get; }
        String PaymentImagePath { get; }
        String StaffImagePath { get; }
        String BarcodeAppPath { get; }
        String BarcodeInput { get; }
        String BarcodeOutput { get; }
        String MasterNote { get; set; }
    }

    public interface IPOSInfo
    {

        Boolean IsCleanupDB { get; }
        Boolean IsOverwriteServerConfig { get; }
        Boolean IsSellItemNotExistInCatalog { get; }
        Boolean IsAllowSellItemOutOfStock { get; }
        Boolean IsAllowPrintDiscountOnItem { get; }
        Boolean IsAllowSyncDataFromserver { get; }
        /// <summary>
        /// Nullable, so callers must handle the case where no rate is present before doing
        /// arithmetic.
        /// </summary>
        Decimal? ExchangeRate { get; }
        Boolean IsOverrideForDiscountOnBill { get; }
        Boolean IsOverrideForDiscountOnItem { get; }
        Boolean IsOverrideForChangePrice { get; }
        Boolean IsOverrideForReturnItem { get; }
        Boolean IsOverrideForEditPayin { get; }
        Boolean IsOverrideForEditPayout { get; }
        Boolean IsPromptForSalesman { get; }
        Boolean IsPromptForCustomer { get; }
        Boolean IsPromptForPrintReceipt { get; }
        Boolean IsPromptForCloseScreen { get; }

        Boolean IsAllowRelogin { get; }
        /// <summary>
        /// The receipt counts are UInt32, so they can never be negative.
        /// </summary>
        UInt32 NumberOfBill { get; }
        UInt32 NumberOfDepositReceipt { get; }
        UInt32 NumberOfServiceReceipt { get; }
        UInt32 NumberOfTransferReceipt { get; }
        /// <summary>
        /// Returns Immediately, WhenClosing or Manual as 0, 1 or 2.
        /// </summary>
        UploadType UploadType { get; }
        UInt32 UploadInterval { get; }
        UInt32 DownloadInterval { get; }

        String DBVersion { get; }
        bool IsAllowPrintCRMPointsOnBill { get; }
        bool IsAllowMergeItemOnBill { get; }
    }
}
