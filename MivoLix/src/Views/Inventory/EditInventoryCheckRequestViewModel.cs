/*
 * A Caliburn.Micro Screen subclass that adds no state or behavior beyond its base class.
 */
using Caliburn.Micro;

namespace MivoLix.Views.Inventory
{
    public class EditInventoryCheckRequestViewModel : Screen
    {
        public EditInventoryCheckRequestViewModel()
        {
        }
    }
}
