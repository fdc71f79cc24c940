/*
 * Code-behind for the complaint editing view; the constructor builds the XAML-defined UI and
 * nothing else.
 */
#region

using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using BriviRen;
using BriviRen.Language;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using UserControl = System.Windows.Controls.UserControl;

#endregion

namespace MivoLix.Views.CRM
{
    /// <summary>
    ///     Interaction logic for EditComplaintView.xaml
    /// </summary>
    public partial class EditComplaintView : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the controls that are declared in the XAML.
        /// </summary>
        public EditComplaintView()
        {
            InitializeComponent();
        }
    }
}
