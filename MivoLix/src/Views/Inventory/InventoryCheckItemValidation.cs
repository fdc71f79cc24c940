/*
 * A WPF validation rule that accepts everything: Validate ignores its value and culture and always
 * returns the valid result.
 */
using System.Windows.Controls;
using System.Globalization;

using BriviRen.WSProxy.WcfInventoryService;

namespace MivoLix.Views.Inventory
{
    public class InventoryCheckItemValidation: ValidationRule
    {

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return ValidationResult.ValidResult;
        }
    }
}
