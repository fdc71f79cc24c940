/*
 * Report condition template that holds a single TransactionValue and updates its unit and value
 * totals whenever the matching editors change. After each update it calls an overridable
 * notification hook. The message handler and the hook are empty virtual methods meant for
 * subclasses.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BriviRen.Common;
using DevExpress.Xpf.Editors;
using BriviRen.Transformer.Report.VO;
using BriviRen.Common.Report;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
	/// <summary>
	/// Interaction logic for HighTransactionMaster.xaml
	/// </summary>
	public partial class HighTransactionMaster : Common.Report.Template.AbsConditionTemplate, Caliburn.Micro.IHandle<object>
	{
      public List<TransactionValue> Items { get; set; }
		public HighTransactionMaster()
		{
			InitializeComponent();
         // Both edit handlers write to Items[0], so this single entry must exist before any edit
         // event fires.
         Items = new List<TransactionValue>();
         Items.Add(new TransactionValue());
		}

		public virtual void Handle( object message )
		{

		}

		protected virtual void NotifyItemsChangedEvent()
		{
		}

		private void edUnit_EditValueChanged( object sender, EditValueChangedEventArgs e )
		{
			decimal value = 0;
			// Text that does not parse as a decimal in the current culture, including empty text,
			// sets the total to null instead of keeping the old value.
			if ( decimal.TryParse( edUnit.Text, out value ) )
            Items[0].TotalUnit = value;
			else
            Items[0].TotalUnit = null;
			NotifyItemsChangedEvent();
		}
		private void edValue_EditValueChanged( object sender, EditValueChangedEventArgs e )
		{
			decimal value = 0;
			if ( decimal.TryParse( edValue.Text, out value ) )
            Items[0].TotalValue = value;
			else
            Items[0].TotalValue = null;
			NotifyItemsChangedEvent();
		}

      private void edTo_Spin(object sender, SpinEventArgs e)
      {
         // Marking the spin as handled stops the editor from applying its default spin step.
         e.Handled = true;
      }
	}
}
