/*
 * Caliburn.Micro screen for customer inventory check that holds no state of its own and closes
 * itself through TryClose.
 */
using BriviRen.Common;
using BriviRen.ServicesInterface;
using System.ComponentModel.Composition;
using System.Windows;
using Action = System.Action;

namespace MivoLix.Views.Inventory
{
    public class CustomerInventoryCheckModel : Caliburn.Micro.Screen
    {
        public CustomerInventoryCheckModel()
        {

        }
        
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.TryClose();
        }
    }
}
