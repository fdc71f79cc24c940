/*
 * Code-behind for a report condition template built on AbsConditionTemplate: the constructor loads
 * the XAML layout, and the edit-value handler is an empty virtual method that subclasses can
 * override.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.Common;
using DevExpress.Xpf.Editors;
using BriviRen.Transformer.Report.VO;
using BriviRen.Common.Report;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for ExpiredControlMaster.xaml
    /// </summary>
	 public partial class ExpiredControlMaster : Common.Report.Template.AbsConditionTemplate
    {
	    public ExpiredControlMaster()
	    {
		    InitializeComponent();
	    }


	    protected virtual void edChoose_EditValueChanged( object sender, EditValueChangedEventArgs e )
	    {
	    }
    }
}
