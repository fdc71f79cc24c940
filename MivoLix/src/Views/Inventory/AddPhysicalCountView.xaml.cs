/*
 * Shows, hides or locks DevExpress grid columns and buttons of a count view according to the view
 * model's Status and FirstCheck values. The DataContextChanged handler caches the view model, and
 * the Loaded handler reads it, so the layout is applied only if a matching DataContext is set
 * before the control loads. Changes made after loading are not reapplied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for AddPhysicalCountView.xaml
    /// </summary>
    public partial class AddPhysicalCountView : UserControl
    {
        /// <summary>
        /// Null until a DataContext of type AddPhysicalCountViewModel is assigned.
        /// </summary>
        AddPhysicalCountViewModel vm;

        public AddPhysicalCountView()
        {
            InitializeComponent();
        }

        //设置Column，按钮可见性，根据他们来决定可编辑性和可见性
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a view model the columns and buttons keep their XAML defaults.
            if (vm == null)
                return;

            if (vm.Status == 0)
            {
                //根据流程FirstCheck决定Column、按钮可见性和可编辑性
                if (vm.FirstCheck)
                {
                    ClmnCheckQty2.Visible = false;
                    ClmnStatus2.Visible = false;
                }
                else
                {
                    ClmnStatus1.Visible = false;
                    ClmnCheckQty1.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                }

                // These three quantity columns are hidden in status 0 whatever FirstCheck is.
                ClmnGrapQty2.Visible = false;
                ClmnGrapQty.Visible = false;
                ClmnSysQty.Visible = false;

                BtnOver1.Visibility = Visibility.Collapsed;
                BtnOver2.Visibility = Visibility.Collapsed;
            }
            else if (vm.Status == 1 || vm.Status == 2)
            {
                //隐藏确认状态，只读盘点数、隐藏附件、保存、提交按钮
                ClmnStatus1.Visible = false;
                ClmnStatus2.Visible = false;
                StatusPanel.Visibility = Visibility.Collapsed;
                BtnUpload.Visibility = Visibility.Collapsed;
                BtnSubmit.Visibility = Visibility.Collapsed;
                BtnSave.Visibility = Visibility.Collapsed;

                // Both count columns are read-only for statuses 1 and 2. Any other Status value
                // leaves the layout untouched.
                ClmnCheckQty1.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                ClmnCheckQty2.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

                //复核Related
                if (vm.Status == 2)
                {
                    BtnOver1.Visibility = Visibility.Collapsed;
                    BtnOver2.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The "as" cast yields null for any other DataContext type, so Loaded then skips all
            // changes.
            vm = DataContext as AddPhysicalCountViewModel;
        }
    }
}
