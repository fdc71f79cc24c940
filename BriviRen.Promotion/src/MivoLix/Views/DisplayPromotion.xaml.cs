/*
 * A WPF user control whose content is defined in its XAML markup; the code-behind only builds that
 * content when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.Common;
using BriviRen.UserCtrls.Combobox;
using BriviRen.Services;
using DevExpress.Xpf.Grid;

namespace MivoLix.Views
{
    /// <summary>
    /// View for showing data 
    /// </summary>
    public partial class DisplayPromotion : UserControl
    {
        #region Constructor
        

        public DisplayPromotion()
        {
            // Loads the XAML-defined layout, so named elements exist only after this call.
            InitializeComponent();
        }



        #endregion
    }
}
