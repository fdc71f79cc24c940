using Caliburn.Micro;
using System.Data.OleDb;
using BriviRen.Framework;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BriviRen.ServicesInterface.MDITab;
using System.ComponentModel.Composition;
using BriviRen.Services.InventoryServices;
using System.ComponentModel;

namespace MivoLix.Views
{
    class EditLocationViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region Constructor and methods

        public EditLocationViewModel()
           : base()
        {
            // The title is read from the language resources only here, so switching language later
            // leaves an open tab's title unchanged.
            this.DisplayName = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider).GetLanguageByTagName("EditLocationTitle");

        }

        #endregion
    }


    /// <summary>
    /// The screen of EditLocationViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditLocationView : System.Windows.Controls.UserControl
    {
        public EditLocationView()
        {
            InitializeComponent();
        }
    }
}
