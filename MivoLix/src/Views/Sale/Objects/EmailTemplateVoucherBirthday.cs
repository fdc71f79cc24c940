namespace MivoLix.Views.Sale.Objects
{
    /// <summary>
    /// Slots @0 to @5 of the birthday-voucher e-mail template, in the order the template reads them.
    /// </summary>
    public enum EmailTemplateVoucherBirthday
    {
        SaleDate = 0,
        SaleTime = 1,
        AmountCash = 2,
        VoucherGiftCode = 3,
        StoreCode = 4,
        StoreName = 5
    }
}
