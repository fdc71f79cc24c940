/*
 * Carries a customer's identifiers and contact details between parts of the application as a plain
 * object. Every string field starts empty rather than null.
 */
namespace MivoLix.Models.EventObject
{
    public class CustomerInfoEO
    {
        #region Fields

        public string CustomerID = "";
        public string CustomerPhone = "";
        public string CustomerName = "";
        public string CustomerMembership = "";
        public string CustomerFirstName = "";
        public string CustomerLastName = "";
        public string CustomerBarcode = "";
        public bool isSaleSreen;

        #endregion

        #region Constructor

        public CustomerInfoEO() { }

        /// <summary>
        /// Fills only the four given fields. First name, last name and barcode stay empty, and
        /// isSaleSreen stays false.
        /// </summary>
        public CustomerInfoEO( string cusID, string cusPhone, string cusName, string cusMembership )
        {
            CustomerID = cusID;
            CustomerPhone = cusPhone;
            CustomerName = cusName;
            CustomerMembership = cusMembership;
        }

        #endregion
    }
}
