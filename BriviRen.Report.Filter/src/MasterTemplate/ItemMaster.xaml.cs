/*
 * A filter control built on AbsFilterTemplate that shows a titled group with a combo editor and a
 * bindable string list, Items, while subclasses override the edit-value hook to react to changes.
 */
namespace BriviRen.Report.Filter.MasterTemplate
{
    using System.Windows;
    using System.Windows.Controls;
    using Caliburn.Micro;
    using BriviRen.Common.Report.Template;
    using DevExpress.Xpf.Editors;

    /// <summary>
    /// Interaction logic for ItemMaster.xaml
    /// </summary>
    public partial class ItemMaster : AbsFilterTemplate
    {
        public ItemMaster()
        {
            InitializeComponent();
            Items = new BindableCollection<string>();
        }

        public ItemMaster(string name)
        {
            InitializeComponent();
            gpName.Header = name;
            // NullText is appended to rather than replaced, so the name follows any prompt text
            // already there.
            cbChoose.NullText += name;
            Items = new BindableCollection<string>();
        }
        
        public BindableCollection<string> Items { get; set; }

        /// <summary>
        /// Empty here; derived filters override it to act on each edit.
        /// </summary>
        protected virtual void edChoose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
        }
    }
}
