/*
 * Handler receives a customer code and may set the ref flag p_bolCloseMe.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    public interface ICustomerSelectionChanged
    {
        void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_bolCloseMe);
    }
}
