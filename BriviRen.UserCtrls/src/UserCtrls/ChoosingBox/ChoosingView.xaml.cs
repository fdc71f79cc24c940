/*
 * A WPF user control that builds its visual tree and resolves a named screen from Caliburn.Micro's
 * IoC container, both on the application's dispatcher thread.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// Interaction logic for ChoosingView.xaml
    /// </summary>
    public partial class ChoosingView : UserControl
    {
        /// <summary>
        /// Typed dynamic so members of the resolved screen bind at run time.
        /// </summary>
        protected dynamic dynamic;

        public ChoosingView()
        {
            // Invoke is synchronous, so both steps finish before the constructor returns, even off
            // the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                InitializeComponent();
                this.dynamic = IoC.Get<IScreen>("PRO_PRE_DIA");
            });
        }

        virtual public bool OnApply(object sender, RoutedEventArgs e) {
            throw new System.NotImplementedException("Button Applied");
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {}
    }
}
