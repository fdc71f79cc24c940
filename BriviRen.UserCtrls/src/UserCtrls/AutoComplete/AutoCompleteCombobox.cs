using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace BriviRen.UserCtrls.AutoComplete
{
    /// <summary>
    /// An editable combo box whose drop-down lists only the entries that contain the typed text
    /// (ignoring case), e.g. the provinces and districts of the customer screens. The screen hands
    /// it its entries with UpdateSources; an empty text lists them all.
    /// </summary>
    public class AutoCompleteCombobox : ComboBox
    {
        private List<string> m_sources = new List<string>();

        public AutoCompleteCombobox()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
            StaysOpenOnEdit = true;
        }

        /// <summary>
        /// Replaces the entries offered; a null list offers none. The typed text is kept.
        /// </summary>
        public void UpdateSources(IEnumerable<string> p_sources)
        {
            m_sources = p_sources == null ? new List<string>() : p_sources.Where(x => x != null).ToList();
            ItemsSource = Filter(Text);
        }

        /// <summary>
        /// The entries that contain the text, in their order; all of them for an empty text.
        /// </summary>
        public IList<string> Filter(string p_text)
        {
            if (string.IsNullOrWhiteSpace(p_text))
            {
                return m_sources.ToList();
            }
            string text = p_text.Trim();
            return m_sources.Where(x => x.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Escape || e.Key == Key.Tab)
            {
                return;
            }
            string typed = Text;
            ItemsSource = Filter(typed);
            // Resetting the items clears the selection, which must not clear what was typed.
            Text = typed;
            IsDropDownOpen = ((IList<string>)ItemsSource).Count > 0;
        }
    }
}
