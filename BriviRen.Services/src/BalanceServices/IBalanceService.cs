using System.Collections.Generic;
using BriviRen.Security;
using BriviRen.Services.Models.Balance;

namespace BriviRen.Services.BalanceServices
{
    /// <summary>
    /// Interface IBalanceService.
    /// </summary>
    /// <seealso cref="BriviRen.Security.ISSMBussinessService" />
    public abstract class IBalanceService : ISSMBussinessService
    {
        /// <summary>
        /// Gets the list customer balance.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> getListCustomerBalance();

        /// <summary>
        /// Gets the type list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getTypeList();

        /// <summary>
        /// Gets the list customer by code.
        /// </summary>
        /// <param name="TxtCustomerCode">The text customer code.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> getListCustomerByCode(string TxtCustomerCode);

        /// <summary>
        /// Gets the month list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getMonthList();

        /// <summary>
        /// Gets the year list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getYearList();

        /// <summary>
        /// Gets the customer code list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getCustomerCodeList();

        /// <summary>
        /// Gets the list customer.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> getListCustomer();

        /// <summary>
        /// Adds the new customer balance.
        /// </summary>
        /// <param name="customerCode">The customer code.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="customerAdd">The customer add.</param>
        /// <param name="customerBal">The customer bal.</param>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        /// <param name="type">The type.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> addNewCustomerBalance(string customerCode, string customerName, string customerAdd, string customerBal, string year, string month, string type);

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public abstract void save();
        /// <summary>
        /// Gets the list customer transfer.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> getListCustomerTransfer();
        /// <summary>
        /// Adds the new customer.
        /// </summary>
        /// <param name="customerCode">The customer code.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="customerAdd">The customer add.</param>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        /// <param name="type">The type.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public abstract List<CustomerDetail> addNewCustomer(string customerCode, string customerName, string customerAdd, string year, string month, string type);

        /// <summary>
        /// Saves the customer list.
        /// </summary>
        public abstract void saveCustomerList();
    }

}
