/*
 * Exposes whether a physical count is completed as a bindable flag plus two opposite Visibility
 * values. For example, IsCompleted true gives VisCompleted Visible and VisOpen Collapsed.
 */
using MivoLix.Views.Common;
using EntLib = Microsoft.Practices.EnterpriseLibrary;
using System.ServiceModel;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using System.Windows;

using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfInventoryService;


namespace MivoLix.Views.Inventory
{
    public class EditPhysicalCountViewModel : MDITabViewBase<ISSMInventoryService>
    {
   
        #region UIProperties

        bool isCompleted;
        public bool IsCompleted
        {
            get
            {
                return isCompleted;
            }
            set 
            {
                // VisCompleted and VisOpen are derived from this field, so their notifications are
                // raised here as well.
                isCompleted = value;
                NotifyOfPropertyChange(() => IsCompleted);
                NotifyOfPropertyChange(() => VisCompleted);
                NotifyOfPropertyChange(() => VisOpen);
            }
        }


        public Visibility VisCompleted
        {
            
            get
            {
                if (!isCompleted) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public Visibility VisOpen
        {
            get
            {
                if (!isCompleted) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        #endregion
    }
}
