// Stand-in for Xceed.Wpf.Toolkit.MessageBox, the toolkit's styled message box: shown here as the
// WPF message box with the same owner, text, caption, buttons, image and default result.
using System.Windows;

namespace Xceed.Wpf.Toolkit
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(Window owner, string messageText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return System.Windows.MessageBox.Show(owner, messageText, caption, button, icon, defaultResult);
        }
    }
}
