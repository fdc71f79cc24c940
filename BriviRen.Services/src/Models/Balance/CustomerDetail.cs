/*
 * Holds one customer's code, name, address and balance as plain read-write properties backed by
 * private fields, with no checks and no change notification, so whatever a caller sets is returned
 * unchanged.
 */
namespace BriviRen.Services.Models.Balance
{
    /// <summary>
    /// One customer entry of the balance and balance transfer files read by XmlBalanceService.
    /// </summary>
    public class CustomerDetail
    {
        private string _customerCode;
        private string _customerName;
        private string _customerAddress;
        /// <summary>
        /// A double, so the balance is a binary floating point value and sums over many customers
        /// can carry small rounding differences.
        /// </summary>
        private double _customerBalance;

        public string CustomerCode
        {
            set { this._customerCode = value; }
            get { return this._customerCode; }
        }

        public string CustomerName
        {
            set { this._customerName = value; }
            get { return this._customerName; }
        }

        public string CustomerAddress
        {
            set { this._customerAddress = value; }
            get { return this._customerAddress; }
        }

        public double CustomerBalance
        {
            set { this._customerBalance = value; }
            get { return this._customerBalance; }
        }
    }
}
