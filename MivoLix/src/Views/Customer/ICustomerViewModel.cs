/*
 * Customer view model contract: a duplicate-save flag and a handler receiving the selected
 * customer record.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Interop;


namespace MivoLix.Views.Customer
{
    public interface ICustomerViewModel
    {                
        bool CanSaveDuplicate { get; set; }
                
        void OnCustomer_SelectionChanged(object sender, BriviRen.WSProxy.WcfCustomerService.customerVO selectedCustomer);
    }
}
