using Caliburn.Micro;
using System.Data.OleDb;
using BriviRen.Framework;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    class EditZoneViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Constructor and methods

        public EditZoneViewModel()
           : base()
        {
            // The title is looked up once per instance from the current language resources, so an
            // open tab keeps its old title.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditZoneTitle");
        }

        #endregion
    }


    /// <summary>
    /// The screen of EditZoneViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditZoneView : System.Windows.Controls.UserControl
    {
        public EditZoneView()
        {
            InitializeComponent();
        }
    }
}
