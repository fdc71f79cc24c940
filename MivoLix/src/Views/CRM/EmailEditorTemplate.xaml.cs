/*
 * WPF view extending RichEditModule that adds no behaviour beyond loading the layout declared in
 * its XAML.
 */
using MivoLix.ViewModels.CRM;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for EmailEditorTemplate.xaml
    /// </summary>
    public partial class EmailEditorTemplate : RichEditModule
    {
        public EmailEditorTemplate()
        {
            // Builds the element tree from the paired XAML, so named XAML elements are usable only
            // after this call.
            this.InitializeComponent();
        }
    }


}
