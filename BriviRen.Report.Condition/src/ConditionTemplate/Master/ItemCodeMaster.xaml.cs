using System.Windows;

using BriviRen.Common.Report.Template;
using DevExpress.Xpf.Grid;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for ItemCodeMaster.xaml
    /// </summary>
    public partial class ItemCodeMaster : AbsConditionTemplate
    {
        public ItemCodeMaster()
        {
            InitializeComponent();        
        }

        /// <summary>
        /// Empty here; derived panels override it to open their code lookup.
        /// </summary>
        protected virtual void ButtonEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
