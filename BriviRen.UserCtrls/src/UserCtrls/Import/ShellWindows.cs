/*
 * Defines a fixed-size dialog that opens at screen centre and stays out of the taskbar. It hosts a
 * UserControl that SetContent places in ctx. Apply checks the content's type and calls that
 * content's apply method. A false return means the work is done, so windowResult becomes true and
 * the window closes. Execute is hidden and does nothing in this class.
 */
using BriviRen.UserCtrls.ChoosingBox;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.Import
{
    public partial class ShellWindows : Window
    {
        /// <summary>
        /// Stays false when the window is closed by any other route than a successful Apply.
        /// </summary>
        public bool windowResult = false;

        public ShellWindows()
        {
            InitializeComponent();
            this.ResizeMode = System.Windows.ResizeMode.NoResize;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.ShowInTaskbar = false;
            // Derived windows make Execute visible in their own constructors, which run after this
            // one.
            btnExecute.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The three type checks run one after another and independently. Content matching none of
        /// them leaves the window open and windowResult unchanged.
        /// </summary>
        protected virtual void OnApply(object sender, RoutedEventArgs e)
        {
            if (ctx.Content is MultiImportVoucher)
                if (!(ctx.Content as MultiImportVoucher).Button_Apply_Click(sender, e))
                {
                    windowResult = true;
                    OnClose(sender, e);
                }

            if (ctx.Content is SelectableMultiGroupItem)
                if (!(ctx.Content as SelectableMultiGroupItem).Apply(sender, e))
                {
                    windowResult = true;
                    OnClose(sender, e);
                }

            if (ctx.Content is Choosing)
                if (!(ctx.Content as Choosing).OnApply(sender, e))
                {
                    windowResult = true;
                    OnClose(sender, e);
                }
        }

        protected virtual void OnExecute(object sender, RoutedEventArgs e)
        {
        }

        public void SetContent(UserControl content)
        {
            ctx.Content = content;
        }

        protected void OnClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
