/*
 * Declares six view models with empty constructors, so all of their behavior comes from their base
 * classes. Only the group-adding model derives from MDITabViewBase over the inventory service; the
 * other five are plain Caliburn.Micro screens.
 */
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views.MasterData.Customer
{
    public class AddCustomerGroup_ViewModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        public AddCustomerGroup_ViewModel()
        {

        }
    }

    public class EditCustomerGroup_ViewModel : Screen
    {
        public EditCustomerGroup_ViewModel()
        {

        }
    }

    public class DisplayCustomerGroup_ViewModel : Screen
    {
        public DisplayCustomerGroup_ViewModel()
        {

        }
    }

    public class AddCustomerType_ViewModel : Screen
    {
        public AddCustomerType_ViewModel()
        {

        }
    }

    public class EditCustomerType_ViewModel : Screen
    {
        public EditCustomerType_ViewModel()
        {

        }
    }

    public class DisplayCustomerType_ViewModel : Screen
    {
        public DisplayCustomerType_ViewModel()
        {

        }
    }
}
