/*
 * Enumerates five auto-complete categories: customer name, phone and ID, and item name and ID.
 */
using System.Windows.Controls;
using System.Windows;

namespace BriviRen.UserCtrls.AutoComplete
{
    public enum AutoCompleteType
    {
        CustomerName, CustomerPhone, CustomerID, ItemName, ItemID
    }
}
