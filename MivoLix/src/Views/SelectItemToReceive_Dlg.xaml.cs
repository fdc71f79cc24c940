namespace MivoLix.Views
{
    /// <summary>
    /// The dialog of SelectItemToReceive_DlgModel: purchase order lines to receive.
    /// </summary>
    public partial class SelectItemToReceive_Dlg
    {
        public SelectItemToReceive_Dlg()
        {
            InitializeComponent();
        }
    }
}
