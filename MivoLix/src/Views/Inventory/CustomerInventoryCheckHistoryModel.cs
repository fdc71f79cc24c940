/*
 * Caliburn.Micro screen for customer inventory check history that holds a search keyword and
 * closes itself through TryClose.
 */
using BriviRen.Common;
using BriviRen.ServicesInterface;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Action = System.Action;


namespace MivoLix.Views.Inventory
{
    public class CustomerInventoryCheckHistoryModel : Caliburn.Micro.Screen
    {
        public CustomerInventoryCheckHistoryModel()
        {

        }

        /// <summary>
        /// This is a plain auto-property, so setting it raises no change notification.
        /// </summary>
        public String CustomerInventoryCheckSearchKeyword { get; set; }
    

        private void CloseButton_Click(object sender, 
            System.Windows.RoutedEventArgs e)
        {
            this.TryClose();
        }
        
    }
}
