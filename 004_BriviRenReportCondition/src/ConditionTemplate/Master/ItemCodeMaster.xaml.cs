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
        /// <summary>
        /// The code lookup button handler and value handling come from the AbsConditionTemplate
        /// base class.
        /// </summary>
        public ItemCodeMaster()
        {
            InitializeComponent();        
        }
    }
}
