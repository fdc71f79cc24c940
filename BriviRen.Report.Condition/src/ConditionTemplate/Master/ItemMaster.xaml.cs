/*
 * Selection condition control whose combo box is bound to a Caliburn.Micro BindableCollection of
 * ItemMap entries, so entries added to Items appear in the list. The selection and button-click
 * handlers are empty virtual hooks, and the combobox property exposes the editor to subclasses.
 */
using Caliburn.Micro;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for ItemMaster.xaml
    /// </summary>
    public partial class ItemMaster : AbsConditionTemplate
    {
        public BindableCollection<ItemMap> Items { get; set; }

        public ItemMaster()
        {
            InitializeComponent();

            // Created after InitializeComponent so that cbChoose exists when its ItemsSource is
            // set; assigning a new collection to Items later would not rebind the combo box.
            Items = new BindableCollection<ItemMap>();
            
            cbChoose.ItemsSource = Items;
        }

        #region Event Handler
        protected virtual void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
        }

        protected DevExpress.Xpf.Editors.ComboBoxEdit combobox
        {
            get
            {
                return cbChoose;
            }
        }

        protected virtual void ButtonEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
        }


        #endregion
    }
}
