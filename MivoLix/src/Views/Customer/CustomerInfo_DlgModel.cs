using System;
using Caliburn.Micro;
using MivoLix.Views.Customer.Model;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// The sale screen's customer dialog: the prepaid services (service cards) the customer
    /// holds, from the local database. Picking a service raises ServiceCardModel's
    /// OnSelectedServiceEvent; OnCustomerUpdated is called when the dialog changed the customer,
    /// so that the sale reloads it.
    /// </summary>
    public class CustomerInfo_DlgModel : Screen
    {
        /// <summary>
        /// The customer shown; the service-card list reads it when it is built.
        /// </summary>
        public string customerCode;

        public Action OnCustomerUpdated;

        public CustomerInfo_DlgModel(string p_customerCode)
        {
            customerCode = p_customerCode;
            DisplayName = p_customerCode;
            ServiceCardModel = new CustomerServiceCardModel(false, this);
        }

        public CustomerServiceCardModel ServiceCardModel { get; private set; }

        /// <summary>
        /// Tells the sale that the customer changed, then closes.
        /// </summary>
        public void CustomerUpdated()
        {
            if (OnCustomerUpdated != null)
            {
                OnCustomerUpdated();
            }
            TryClose(true);
        }

        public void Close()
        {
            TryClose(false);
        }
    }
}
