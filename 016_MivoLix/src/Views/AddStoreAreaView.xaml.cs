using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen for adding a store area, typed to the inventory service.
    /// </summary>
    class AddStoreAreaViewModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        public AddStoreAreaViewModel()
               : base()
        {
        }
    }


    /// <summary>
    /// The screen of AddStoreAreaViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddStoreAreaView : System.Windows.Controls.UserControl
    {
        public AddStoreAreaView()
        {
            InitializeComponent();
        }
    }
}
