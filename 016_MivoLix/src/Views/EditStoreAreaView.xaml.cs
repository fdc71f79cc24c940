using Caliburn.Micro;
using System.Data.OleDb;
using BriviRen.Framework;
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Master_Data.Inventory.ValueObject;
using System.ComponentModel;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class EditStoreAreaViewModel : MDITabViewBase<ISSMInventoryService>
    {
        public EditStoreAreaViewModel()
            : base()
        {
            // The title comes from the current language resources once, at construction; later
            // language changes don't retitle this tab.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditStoreAreaTitle");
           
        }
    }


    /// <summary>
    /// The screen of EditStoreAreaViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditStoreAreaView : System.Windows.Controls.UserControl
    {
        public EditStoreAreaView()
        {
            InitializeComponent();
        }
    }
}
