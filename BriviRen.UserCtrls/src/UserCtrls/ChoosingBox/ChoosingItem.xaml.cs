/*
 * A single-choice window: the user picks an Item from a combo box and applies. The constructor
 * that takes a loader runs it on a background thread and sets the combo's items on the UI thread.
 * Apply raises OnUserSelected with the chosen item when there is one, then takes the same path as
 * closing, which raises OnWindowCloseEvent with false and closes.
 */
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.UserCtrls.Delegate;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using System.Threading;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// ChoosingItem.xaml 的互動邏輯
    /// </summary>
    public partial class ChoosingItem : Window
    {
        /// <summary>
        /// 当用户做出选择时触发的事件
        /// </summary>
        public event OnSelectedSingle OnUserSelected;
        public event OnWindowClose OnWindowCloseEvent;

        public ChoosingItem()
        {
            InitializeComponent();
            // Caps the window 20 pixels below the primary screen height.
            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }

        public ChoosingItem(string labelCode)
            : this()
        {
            var label = LanguageManager.GetResource(labelCode);
            this.gb.Header = label;
        }

        public ChoosingItem(Func<List<Item>>  cbxDataSources)
            : this()
        {
            new Thread(() =>
            {
                try
                {
                var sources = cbxDataSources.Invoke();
                // The combo box belongs to the UI thread, so its items are set through the
                // application dispatcher.
                Application.Current.Dispatcher.Invoke(() =>
                    {
                        this.cbxParam.ItemsSource = sources;
                    }
                );
                }
                catch (Exception ex)
                {
                    // An exception from the loader is shown as a message and the combo box stays
                    // empty.
                    DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
                }
            }).Start();
        }

        private void OnApply(object sender, RoutedEventArgs e)
        {
            // With no subscriber or no selected item nothing is raised, but the window still
            // closes.
            if (OnUserSelected != null)
            {
                var item = this.cbxParam.SelectedItem as Item;
                if (item != null)
                {
                    OnUserSelected(item);
                }
            }
            this.OnClose(sender, e);
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            if (OnWindowCloseEvent != null)
            {
                // False is passed whether the window closes by apply or by cancel.
                OnWindowCloseEvent(false);
            }
            Close();
        }
    }
}
