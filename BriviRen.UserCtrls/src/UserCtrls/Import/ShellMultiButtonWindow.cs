/*
 * Extends the shell dialog by making the Execute button visible and relabelling Apply from a
 * language resource. Both actions call the hosted content's method of the same name through
 * dynamic binding. A false return sets windowResult to true and closes the window.
 */
using BriviRen.Language;
using BriviRen.UserCtrls.ChoosingBox;
using System.Windows;

namespace BriviRen.UserCtrls.Import
{
    public class ShellMultiButtonWindow : ShellWindows
    {
        public ShellMultiButtonWindow()
            : base()
        {
            btnExecute.Visibility = System.Windows.Visibility.Visible;
            btnApply.Content = LanguageManager.GetResource("POS_BTN_001");
        }

        protected override void OnApply(object sender, RoutedEventArgs e)
        {
            // With dynamic, content lacking a matching method fails only at run time with a binder
            // exception.
            dynamic content = ctx.Content;
            if (!content.OnApply(sender, e))
            {
                windowResult = true;
                OnClose(sender, e);
            }
        }

        protected override void OnExecute(object sender, RoutedEventArgs e)
        {
            dynamic content = ctx.Content;
            if (!content.OnExecute(sender, e))
            {
                windowResult = true;
                OnClose(sender, e);
            }
        }
    }
}
