using System;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using BriviRen.Framework;
using MivoLix.Views.Common;

namespace MivoLix.Views
{
    public class NoteEntry_DlgModel : Screen
    {
        public String Note { get; set; }

        public NoteEntry_DlgModel(ref String p_strNote)
            : base()
        {
            Note = p_strNote;
            NotifyOfPropertyChange("Note");
        }

        public String NoteText { get; set; }
        public XmlNode SelectedNoteTemplate { get; set; }

        /// <summary>
        /// Drops the template text up to and including the first '/' and the character after it.
        /// For "A/ text" this leaves "text". With no '/', the text is kept whole.
        /// </summary>
        public void SelectionChanged()
        {
            String selectedText = SelectedNoteTemplate.InnerText;
            int pos = -2;
            if (selectedText != null)
            {
                for (int n = 0; n < selectedText.Length; n++)
                {
                    if (selectedText[n] == '/')
                    {
                        pos = n;
                        break;
                    }
                }

                // The start index is kept within the text, so a '/' as the last character
                // leaves an empty string.
                selectedText = selectedText.Substring(Math.Min(pos + 2, selectedText.Length));
                NoteText = selectedText;

                NotifyOfPropertyChange(() => NoteText);
            }
        }

        public void OnOK()
        {
            if (!string.IsNullOrWhiteSpace(NoteText))
            {
                // The template text is appended on a new line. Empty or whitespace-only text
                // leaves Note unchanged.
                Note = Note + "\r\n" + NoteText;
            }
            TryClose(true);
        }

        public void TextBox_PreviewKeyUp(TextBox sender, KeyEventArgs p_KeyArgs)
        {
            if ((Key.D0 <= p_KeyArgs.Key && p_KeyArgs.Key <= Key.Z) ||
                (Key.NumPad0 <= p_KeyArgs.Key && p_KeyArgs.Key <= Key.NumPad9) ||
                Key.Space == p_KeyArgs.Key)
            {
                String currentText = sender.Text;
                int selectedIndex = sender.CaretIndex;
                // Runs after a letter, digit or space key. If the character at the caret is a '_'
                // placeholder, it is removed so typed text replaces the blanks. The caret is put
                // back in place because setting Text moves it.
                if (selectedIndex + 1 < currentText.Length)
                    if ('_' == currentText[selectedIndex])
                    {
                        sender.Text = currentText.Substring(0, selectedIndex) + currentText.Substring(selectedIndex + 1);
                        sender.CaretIndex = selectedIndex;
                    }
            }
        }
    }
}
