/*
 * A window that reads an optional decimal cost from its text box, passes it to every CostEvent
 * subscriber, and then closes itself. An empty box sends null rather than zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriviRen.UserCtrls.Utils;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Xpf.Editors;

namespace BriviRen.UserCtrls.Import
{
    /// <summary>
    /// Interaction logic for ImportCost.xaml
    /// </summary>
    public partial class ImportCost : Window
    {
        public event ImportCostDelegate CostEvent;

        public ImportCost()
        {
            InitializeComponent();

            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }

        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_Apply(object sender, RoutedEventArgs e)
        {
            decimal? cost = null;
            if(!string.IsNullOrEmpty(this.txtCost.Text))
            {
                // Parsing uses the current culture, so text that is not a number raises
                // FormatException here, before the event fires and before the window closes.
                cost = Convert.ToDecimal(this.txtCost.Text);
            }

            if(this.CostEvent != null)
            {
                this.CostEvent(cost);
            }

            // Apply closes through the cancel handler, so a successful apply always notifies first
            // and then closes.
            Button_Cancel(null, null);
        }
    }
}
