/*
 * Validates a whole binding group of inventory check records. The group is invalid if any record
 * has a status other than 1. Items of other types are skipped, and a null group counts as valid.
 */
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

using BriviRen.WSProxy.WcfInventoryService;

namespace MivoLix.Views.Inventory
{
    public class InventoryCheckRequestValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The direct cast throws if the value is not a BindingGroup; only null reaches the
            // valid-result shortcut.
            BindingGroup bindingGroup = (BindingGroup)value;
            if (bindingGroup == null)
                return ValidationResult.ValidResult;

            // The builder stays null while every record passes, so null doubles as the "all valid"
            // signal at the end.
            StringBuilder errorMessages = null;

            foreach (var item in bindingGroup.Items)
            {
                inventoryCheckVO user = item as inventoryCheckVO;
                if (user != null)
                {
                    if (user.status != 1 )
                    {
                        if (errorMessages == null)
                            errorMessages = new StringBuilder();           
                    }
                }
            }

            // The result carries whatever text the builder holds; the loop above creates it but
            // adds no text.
            if (errorMessages != null)
                return new ValidationResult(false, errorMessages.ToString());
            return ValidationResult.ValidResult;
        }
    }
}
