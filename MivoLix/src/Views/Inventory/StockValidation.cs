/*
 * A validation rule applied to a whole binding group: it goes through the group's items, looks at
 * each stock item's itemVO, and returns an invalid result only when error messages have been
 * collected, otherwise ValidResult.
 */
using BriviRen.Language;
using BriviRen.WSProxy.WcfInventoryService;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;


namespace MivoLix.Views.Inventory
{
    public class StockValidation : ValidationRule
    {

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The value is cast to BindingGroup, so the rule must be attached to a binding group;
            // any other value throws InvalidCastException.
            BindingGroup group = (BindingGroup)value;
            StringBuilder errorMessages = null;

            foreach (object item in group.Items)
            {
                // The as cast skips items that are not stock items instead of failing on them.
                stockItemVO stockItem = item as stockItemVO;
                if (stockItem != null)
                {
                    itemVO stockCode = stockItem.itemVO;
                }
            }

            if (errorMessages != null)
                return new ValidationResult(false, errorMessages.ToString());

            return ValidationResult.ValidResult;
        }
    }
}
