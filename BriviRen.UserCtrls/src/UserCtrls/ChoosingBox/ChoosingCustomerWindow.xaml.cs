/*
 * Shows customers from service records as a checkable grid, pre-checking those whose code is in
 * the given list. Text boxes filter the rows, and the filtered lists share the same CustomerMap
 * objects as the full list, so a check mark stays when the filter changes. Select copies the codes
 * of the checked rows into CustomerCodes and closes the window with DialogResult true. Only rows
 * the grid is showing at that moment are read.
 */
using DevExpress.Xpf.Grid;
using BriviRen.WSProxy.WcfCustomerService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// ChoosingCustomerWindow.xaml 的互動邏輯
    /// </summary>
    public partial class ChoosingCustomerWindow
    {
        /// <summary>
        /// The full, unfiltered row list, which Search never changes; it stays null with the
        /// parameterless constructor or a null customer list, and Search then does nothing.
        /// </summary>
        List<CustomerMap> customerMaps;
        /// <summary>
        /// Null until Select runs, which replaces it with a new list, empty if nothing was checked;
        /// closing through the Close handler leaves it untouched.
        /// </summary>
        public List<string> CustomerCodes;

        public ChoosingCustomerWindow()
        {
            InitializeComponent();
        }

        public ChoosingCustomerWindow(List<customerVO> customerList, List<string> customerSelects)
        {
            InitializeComponent();
            if (customerList != null)
            {
                customerMaps = new List<CustomerMap>();
                foreach (var x in customerList)
                {
                    var isSelect = false;
                    // A null selection list pre-checks nothing; the match is exact and
                    // case-sensitive on customerCode.
                    if (customerSelects != null && customerSelects.Contains(x.customerCode))
                    {
                        isSelect = true;
                    }
                    customerMaps.Add(GetDataFromVO(x, isSelect));
                }
                ItemGrid.ItemsSource = customerMaps;
            }
        }

        /// <summary>
        /// The customer's phone is taken from tel2.
        /// </summary>
        CustomerMap GetDataFromVO(customerVO vo, bool isSelect)
        {
            return new CustomerMap()
            {
                CustomerCode = vo.customerCode,
                CustomerName = vo.fullName,
                CustomerPhone = vo.tel2,
                IsSelected = isSelect
            };
        }

        private void Search(object sender, System.Windows.RoutedEventArgs e)
        {
            if (customerMaps == null)
            {
                return;
            }

            // Filters combine with AND, and each one builds a new list with ToList. For example,
            // code text "ab" upper-cases to "AB" and keeps code "xAB1"; if the name box is then
            // empty, that filter is skipped.
            var query = customerMaps;
            if (!string.IsNullOrEmpty(CustomerCodeTbx.Text))
            {
                query = query.Where(x => x.CustomerCode != null && x.CustomerCode.ToUpper().Contains(CustomerCodeTbx.Text.ToUpper())).ToList();
            }
            if (!string.IsNullOrEmpty(CustomerNameTbx.Text))
            {
                query = query.Where(x => x.CustomerName != null && x.CustomerName.ToUpper().Contains(CustomerNameTbx.Text.ToUpper())).ToList();
            }
            if (!string.IsNullOrEmpty(CustomerPhoneTbx.Text))
            {
                // Unlike code and name, phone matching is not upper-cased, so it is
                // case-sensitive.
                query = query.Where(x => x.CustomerPhone != null && x.CustomerPhone.Contains(CustomerPhoneTbx.Text)).ToList();
            }

            ItemGrid.ItemsSource = query;
        }

        /// <summary>
        /// Only the boxes are emptied; the grid keeps its current filtered rows until Search runs
        /// again.
        /// </summary>
        void Clear(object sender, System.Windows.RoutedEventArgs e)
        {
            CustomerCodeTbx.Text = string.Empty;
            CustomerNameTbx.Text = string.Empty;
            CustomerPhoneTbx.Text = string.Empty;
        }

        void Select(object sender, System.Windows.RoutedEventArgs e)
        {
            // Search always assigns a List, so this cast succeeds after filtering too; it yields
            // null only if the grid was never given rows.
            var itemSources = ItemGrid.ItemsSource as List<CustomerMap>;
            this.CustomerCodes = new List<string>();
            if (itemSources != null && itemSources.Count > 0)
            {
                foreach (var customerSource in itemSources)
                {
                    if (customerSource.IsSelected)
                    {
                        this.CustomerCodes.Add(customerSource.CustomerCode);
                    }
                }
            }

            DialogResult = true;
            Close();
        }

        void Close(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Affects only the rows being shown, not rows hidden by the current filter.
        /// </summary>
        void CheckAll(object sender, System.Windows.RoutedEventArgs e)
        {
            var itemSources = ItemGrid.ItemsSource as List<CustomerMap>;
            if (itemSources != null && itemSources.Count > 0)
            {
                foreach (var customerSource in itemSources)
                {
                    customerSource.IsSelected = true;
                }
            }

            // CustomerMap raises no change notifications, so the grid must be refreshed to redraw
            // changed check boxes.
            ItemGrid.RefreshData();
        }

        void UncheckAll(object sender, System.Windows.RoutedEventArgs e)
        {
            var itemSources = ItemGrid.ItemsSource as List<CustomerMap>;
            if (itemSources != null && itemSources.Count > 0)
            {
                foreach (var customerSource in itemSources)
                {
                    customerSource.IsSelected = false;
                }
            }
            ItemGrid.RefreshData();
        }
    }

    /// <summary>
    /// A plain row object with auto-properties; the grid binds IsSelected to its check-box column.
    /// </summary>
    public class CustomerMap
    {
        public bool IsSelected { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
    }
}
