/*
 * Report condition with a single free-text editor. Each edit-value change copies the editor's Text
 * into InputValue, so after every edit the property holds the current text.
 */
using BriviRen.Common.Report.Template;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.Master
{
    /// <summary>
    /// Interaction logic for FreeTextMaster.xaml
    /// </summary>
    public partial class FreeTextMaster : AbsConditionTemplate
    {
        #region Property

        private string _inputValue;

        public string InputValue
        {
            get { return _inputValue; }
            set { _inputValue = value; }
        }

        #endregion

        public FreeTextMaster()
        {
            InitializeComponent();
        }

        private void inputValue_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            InputValue = inputValue.Text;
        }
    }
}
