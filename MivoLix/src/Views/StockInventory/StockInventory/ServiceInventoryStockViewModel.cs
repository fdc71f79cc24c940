/*
 * Specializes DisplayInventoryStockViewModel. After the base constructor runs, it sets StockType
 * to 1 and its own icon.
 */
using System.Windows;
using System.ServiceModel;
using MivoLix.Views.Common;

namespace MivoLix.Views.StockInventory.StockInventory
{
    public class ServiceInventoryStockViewModel : MivoLix.Views.Inventory.DisplayInventoryStockViewModel
    {
        #region Constructers
        public ServiceInventoryStockViewModel()
            : base()
        {
             StockType = 1;
             IconLogo = "../../../images/NavigatorIcon/NewIcon/inventory_service.png";

            System.Windows.Data.XmlDataProvider provider = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            // Called last so the load sees StockType already set to 1.
            LoadData();
           
        }

        #endregion Constructers
    }
}
