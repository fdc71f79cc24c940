/*
 * Numeric range condition that keeps a list of RangeItem from/to pairs. Items[0] mirrors the fixed
 * edFrom and edTo editors, and each added RangeValueUserControl row in gridMain maps to a later
 * entry. Rows and entries must be added and removed together, because the handler finds an entry
 * from its row's position among the grid's children. As an aggregator handler it clears
 * everything, deletes a row, updates a row's bounds or copies another condition's values.
 * NotifyItemsChangedEvent is called after item changes so that subclasses can react.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Caliburn.Micro;
using BriviRen.Common.Aggregator;

namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
    /// <summary>
    /// Interaction logic for RangeValueMaster.xaml
    /// </summary>
    public partial class RangeValueMaster : AbsConditionTemplate, IHandle<object>
    {
        /// <summary>
        /// Starts with one entry, which the fixed editors' handlers write at index 0.
        /// </summary>
        public List<RangeItem> Items { get; set; }

        /// <summary>
        /// Added row controls sit after the four fixed children of gridMain (two labels, two
        /// editors), so child index minus this gives the Items index, e.g. child 4 maps to
        /// Items[1].
        /// </summary>
        private readonly int indexOfUserCtrInGrid = 3;

        public RangeValueMaster()
        {
            InitializeComponent();

            Items = new List<RangeItem>();
            Items.Add(new RangeItem());
        }

        #region Event Handler

        /// <summary>
        /// Dispatches on the message type. A null message is ignored, and each branch returns once
        /// it has handled the message.
        /// </summary>
        public virtual void Handle(object message) {
            if (message == null)
            {
                return;
            }

            if (message is ClearConditionEvent)
            {
                // Resets to the single empty entry the constructor creates, then removes the
                // matching rows.
                Items = new List<RangeItem>();
                Items.Add(new RangeItem());

                // Walks backward so that RemoveAt does not shift children that have not yet been
                // visited; only added row controls are removed, so the fixed labels and editors
                // stay.
                for (int i = gridMain.Children.Count - 1; i >= 0; i--)
                {
                    if (gridMain.Children[i] is RangeValueUserControl)
                    {
                        gridMain.Children.RemoveAt(i);
                    }
                }

                edFrom.Text = null;
                edTo.Text = null;
                NotifyItemsChangedEvent();

                return;
            }

            if (message is RangeControl_DeletedEvent)
            {
                RangeValueUserControl deletedRangeControl = (message as RangeControl_DeletedEvent).UserControl as RangeValueUserControl;
                // The index must be read before Remove, because once the control leaves the
                // collection IndexOf would return -1.
                int indexOfCtrl = gridMain.Children.IndexOf(deletedRangeControl);
                gridMain.Children.Remove(deletedRangeControl);

                Items.RemoveAt(indexOfCtrl - indexOfUserCtrInGrid);

                NotifyItemsChangedEvent();

                return;
            }

            if (message is RangeControl_ValueChangedEvent)
            {
                RangeValueUserControl valueChangedRangeControl = (message as RangeControl_ValueChangedEvent).UserControl as RangeValueUserControl;
                int indexOfCtrl = gridMain.Children.IndexOf(valueChangedRangeControl);

                decimal fromDec;
                // Text that does not parse leaves the previous bound unchanged, whereas the fixed
                // editors' handlers reset theirs to null.
                if (decimal.TryParse(valueChangedRangeControl.edFrom.Text, out fromDec))
                {
                    Items[indexOfCtrl - indexOfUserCtrInGrid].From = fromDec;
                }

                decimal toDec;
                if (decimal.TryParse(valueChangedRangeControl.edTo.Text, out toDec))
                {
                    Items[indexOfCtrl - indexOfUserCtrInGrid].To = toDec;
                }

                NotifyItemsChangedEvent();

                return;
            }

            // Only an exact type match is handled, so a subclass of ReportConditionStateEvent is
            // ignored. The editor texts are copied only when the carried condition is a BillValue.
            if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                if ((message as ReportConditionStateEvent).condition is BillValue)
                {
                    var billCon = (message as ReportConditionStateEvent).condition as BillValue;
                    this.edFrom.Text = billCon.edFrom.Text;
                    this.edTo.Text = billCon.edTo.Text;
                }
            }
        }

        /// <summary>
        /// Empty hook called after the handlers change Items; adding a row through btnAdd_Click
        /// does not call it.
        /// </summary>
        protected virtual void NotifyItemsChangedEvent() { }
        #endregion

        #region Control Event Handler
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The new row gets this template's aggregator, and its entry is appended at the same
            // time so that the row's child position maps to the new last item.
            AddFromToUserControl(new RangeValueUserControl(aggregator));
            Items.Add(new RangeItem());
        }

        private void edFrom_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            decimal frodec;
            // Empty or non-numeric text fails to parse and sets the lower bound to null instead of
            // keeping the old value.
            if (decimal.TryParse(edFrom.Text, out frodec))
            {
                Items[0].From = frodec;
            }
            else
            {
                Items[0].From = null;
            }

            NotifyItemsChangedEvent();
        }

        private void edTo_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            decimal todec;
            if (decimal.TryParse(edTo.Text, out todec))
            {
                Items[0].To = todec;
            }
            else
            {
                Items[0].To = null;
            }

            NotifyItemsChangedEvent();
        }

        #endregion

        #region Other Methods
        private void AddFromToUserControl(RangeValueUserControl userControl)
        {
            RowDefinition rowDef = new RowDefinition();
            gridMain.RowDefinitions.Add(rowDef);

            // Each row control goes into a newly added last grid row and spans three columns.
            Grid.SetRow(userControl, gridMain.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(userControl, 3);

            gridMain.Children.Add(userControl);
        }

        #endregion

        private void edTo_Spin(object sender, DevExpress.Xpf.Editors.SpinEventArgs e)
        {
            // Marking the spin as handled stops the editor from stepping the upper bound up or
            // down.
            e.Handled = true;
        }
    }
}
