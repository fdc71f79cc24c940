/*
 * A DevExpress combo box exposing a bindable collection of QuestionDTO records.
 */
using System.Linq;
using System.Windows;

using DevExpress.Xpf.Editors;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Transformer.Survey;
using BriviRen.Transformer.MasterData;

namespace BriviRen.UserCtrls.Combobox
{
    /// <summary>
    /// Interaction logic for CBQuestion.xaml
    /// </summary>
    public partial class CBQuestion : ComboBoxEdit
    {
        //data from DB
        public BindableCollection<QuestionDTO> QuestionDatasSource { get; set; }

        /// <summary>
        /// loadData is called during construction, right after InitializeComponent, not from a
        /// Loaded event.
        /// </summary>
        public CBQuestion()
        {
            InitializeComponent();
            loadData();
        }

        private void loadData()
        {
        }
    }
}
