using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of NoteEntry_DlgModel (which NoteEntry_Dlg.xaml.cs holds): the note of a price
    /// change, appended to the note the line already has.
    /// </summary>
    public partial class NoteEntry_Dlg : Window
    {
        public NoteEntry_Dlg()
        {
            InitializeComponent();
        }
    }
}
