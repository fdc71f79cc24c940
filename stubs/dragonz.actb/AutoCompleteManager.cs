// Stand-in for dragonz.actb, namespace dragonz.actb.core: the manager that attaches a suggestion
// list to a WPF TextBox. Compile-only: it holds its text box and settings and shows nothing.
using System.Windows.Controls;
using dragonz.actb.provider;

namespace dragonz.actb.core
{
    public class AutoCompleteManager
    {
        public AutoCompleteManager()
        {
        }

        public AutoCompleteManager(TextBox textBox)
        {
            AttachTextBox(textBox);
        }

        public TextBox TextBox { get; private set; }

        /// <summary>Source of the suggestions; null switches suggesting off.</summary>
        public IAutoCompleteDataProvider DataProvider { get; set; }

        /// <summary>Asks the provider on a background thread.</summary>
        public bool Asynchronous { get; set; }

        /// <summary>Completes the text box with the first suggestion while typing.</summary>
        public bool AutoAppend { get; set; }

        public void AttachTextBox(TextBox textBox)
        {
            TextBox = textBox;
        }
    }
}
