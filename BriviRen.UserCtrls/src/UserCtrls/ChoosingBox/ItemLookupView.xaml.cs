/*
 * A WPF window that hosts ItemLookupViewModel. The parameterized constructor builds the model and
 * closes the window when the model raises Close. It also passes the callback's strings to
 * SetIdentify to resolve the field headers, then binds the model as DataContext. ViewModelContext
 * lets callers read the chosen items after the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BriviRen.Common.Promotion;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// Interaction logic for ItemLookupView.xaml
    /// </summary>
    public partial class ItemLookupView : Window
    {
        ItemLookupViewModel ViewModel;
        public ItemLookupView()
        {
            InitializeComponent();
            // Keeps the window 20 pixels shorter than the primary screen.
            MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }

        public ItemLookupView(string p_type, IEnumerable<Item> p_items, IEnumerable<Item> selectedItem = null, Func<string[]> callback = null) : this()
        {
            ViewModel = new ItemLookupViewModel(p_type, p_items, selectedItem);
            ViewModel.Close += ViewModel_Close;
            if (callback != null)
                ViewModel.SetIdentify(callback());
            this.DataContext = ViewModel;
            // The headers are read once, after SetIdentify. Without a callback, Code and Name stay
            // unset and the headers are empty.
            txtCode.Header = ViewModel.Code;
            txtName.Header = ViewModel.Name;
        }

        private void ViewModel_Close(bool? dialogResult)
        {
            Close();
        }

        public ItemLookupViewModel ViewModelContext { get { return ViewModel; } }

    }
}
