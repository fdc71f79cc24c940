namespace BriviRen.WSProxy.WcfSaleService
{
    public partial class voucherGiftVO
    {
        /// <summary>
        /// Face value for the voucher grid and export; the serialized field is voucherValue.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal VoucherValue
        {
            get { return this.voucherValue; }
        }
    }
}
