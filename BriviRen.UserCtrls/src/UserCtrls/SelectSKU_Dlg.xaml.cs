/*
 * Supplies a dialog model that shows a list of products and lets the user pick one, together with
 * the window type the dialog is shown in.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls
{
    internal class SelectSKU_DlgModel : Screen
    {
        public SelectSKU_DlgModel(List<Product> items)
        {
            this.itemsSource = items;
        }

        private List<Product> itemsSource;

        public List<Product> ItemsSource
        {
            get { return itemsSource; }
            set {
                itemsSource = value;
                base.NotifyOfPropertyChange(() => ItemsSource);
            }
        }

        public Product IsSelected {
            get;
            set;
        }

        public void DoSelect()
        {
            base.TryClose();
        }

        /// <summary>
        /// Clears both the list and the selection before closing, so a reader of IsSelected gets
        /// null after a cancel.
        /// </summary>
        public void DoCancel()
        {
            ItemsSource = null;
            IsSelected = null;
            base.TryClose();
        }

        /// <summary>
        /// Closes the same way as DoSelect, keeping whatever selection is bound.
        /// </summary>
        public void m_grid_MouseDoubleClick()
        {
            base.TryClose();
        }
    }

    public partial class SelectSKU_Dlg : Window
    {
        public SelectSKU_Dlg()
        {
            InitializeComponent();
        }
    }
}
