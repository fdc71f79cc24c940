/*
 * A WPF grid control for entering several voucher codes, or service-card serial numbers when the
 * model's IsSerialNo is set, validating each through ISaleLocalService and handing the rows on
 * through ApplyClick. The constructor builds the view on the UI dispatcher, takes or creates a
 * MultiImportVoucherModel, relabels the grid for serial mode and seeds a blank row in auto-new
 * mode. The key-up and row-change handlers attach Validata to an Item and call its ValidateField
 * on new threads. Button_Apply_Click validates every row and rejects duplicate codes, and only
 * then raises ApplyClick with a MultiImportEventArgs holding the rows. An optional caller
 * predicate can reject codes before any service lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.Common.Utils;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Xpf.Grid;
using System.Threading;

namespace BriviRen.UserCtrls.Import
{
    /// <summary>
    /// Interaction logic for MultiImportVoucher.xaml
    /// </summary>
    public partial class MultiImportVoucher : UserControl
    {
        /// <summary>
        /// Optional caller filter: when it is set and returns false for a code, Validata reports
        /// MSG_VOU_004 without calling the sale service; when it is null, this check is skipped.
        /// </summary>
        Func<string, bool> checkValidVoucherCallback;
        public MultiImportVoucher(MultiImportVoucherModel viewModel = null)
        {
            // InitializeComponent, the screen lookup and the DataContext assignment go through
            // Dispatcher.Invoke, which runs them synchronously on the UI thread even when the
            // control is constructed on another thread.
            Application.Current.Dispatcher.Invoke((System.Action)(() =>
            {
                this.InitializeComponent();
                // The screen resolved under this key is kept in the late-bound dynamic property;
                // Button_Apply_Click calls BusyChange(false) on it when it finds a duplicate code.
                dynamic = IoC.Get<IScreen>("PRO_PRE_DIA");
            }));
            
            // Without a supplied model a fresh one is used, with names shown, codes hidden, serial
            // and auto-new modes off and delete shown.
            if (viewModel == null)
                ViewModel = new MultiImportVoucherModel();
            else
                ViewModel = viewModel;

            Application.Current.Dispatcher.Invoke((System.Action)(() => 
            { 
                this.DataContext = ViewModel;
            }));


            grid.KeyUp += grid_KeyUp;
            grid.CurrentItemChanged += grid_CurrentItemChanged;

            // Serial mode swaps the caption and the headers of the grid's second and third columns
            // (indexes 1 and 2) for serial-number texts.
            if (ViewModel.IsSerialNo)
            {
                Application.Current.Dispatcher.Invoke((System.Action)(() =>
                {
                    txt.Text = LanguageManager.GetResource("INPUT_SERIAL_NO");
                    grid.Columns[1].Header = LanguageManager.GetResource("INPUT_SERIAL_NO_NAME");
                    grid.Columns[2].Header = LanguageManager.GetResource("INPUT_SERIAL_NO_CODE");
                }));
            }
            // Auto-new replaces whatever rows the supplied model held with a single blank Item, so
            // rows passed in are dropped in this mode.
            if (ViewModel.IsAutoNew)
            {
                ViewModel.ListItems = new BindableCollection<Item>();
                ViewModel.ListItems.Add(new Item());
            }
        }
        /// <summary>
        /// Chains to the one-argument constructor first, so the callback is stored only after the
        /// view is built; it is read later, in Validata.
        /// </summary>
        public MultiImportVoucher(MultiImportVoucherModel viewModel, Func<string, bool> checkValidVoucherCallback) : this(viewModel)
        {
            this.checkValidVoucherCallback = checkValidVoucherCallback;
        }

        /// <summary>
        /// Also chains to the one-argument constructor, and keeps the caller's ItemSources
        /// collection alongside the optional callback.
        /// </summary>
        public MultiImportVoucher(MultiImportVoucherModel MultiImportVoucherModel, BindableCollection<ItemWrapper> itemSources, Func<string, bool> checkValidVoucherCallback = null) :this(MultiImportVoucherModel)
        {
            ItemSources = itemSources;
            this.checkValidVoucherCallback = checkValidVoucherCallback;
        }

        /// <summary>
        /// Revalidates a row that was left with a code, on a new thread; unlike the key-up handler,
        /// this one does not move focus or add rows.
        /// </summary>
        private void grid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            Item oldItem = e.OldItem as Item;
            if (oldItem != null && !string.IsNullOrEmpty(oldItem.ItemCode))
            {
                new Thread(() => { AddValidateAsync(oldItem); }).Start();
            }
        }

        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Same flow as the key-up handler in MultiImportSpecialVoucher: the current and
            // previous rows are revalidated on new threads, Return moves focus one row down, and
            // Tab keeps the row and returns to the ItemCode column.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                GridControl currentGrid = sender as GridControl;

                if (currentGrid != null)
                {
                    var selectedItem = currentGrid.SelectedItem as Item;
                    new Thread(() => { AddValidateAsync(selectedItem); }).Start();
                    int previousIndex = ViewModel.ListItems.IndexOf(selectedItem) - 1;
                    if (previousIndex > -1)
                    {
                        new Thread(() => { AddValidateAsync(ViewModel.ListItems[previousIndex]); }).Start();
                    }

                    int rowHandle = view.FocusedRowHandle;
                    if (e.Key == Key.Return)
                        rowHandle++;
                    // A blank row is appended only in auto-new mode and only when every row has a
                    // code; without auto-new, Return on the last row gives a handle that is not
                    // valid, so this handler moves no focus.
                    if (ViewModel.IsAutoNew)
                    {
                        if (ViewModel.ListItems.All(x => !string.IsNullOrEmpty(x.ItemCode)))
                        {
                            ViewModel.ListItems.Add(new Item());
                        }
                    }

                    if (grid.IsValidRowHandle(rowHandle))
                    {
                        grid.CurrentColumn = grid.Columns["ItemCode"];
                        view.FocusedRowHandle = rowHandle;
                    }

                    e.Handled = true;

                }
            }
        }

        /// <summary>
        /// Attaches Validata with += and then calls ValidateField; Button_Apply_Click, by contrast,
        /// assigns Validata only when the item has no handler yet.
        /// </summary>
        private void AddValidateAsync(Item selectedItem)
        {
            if (selectedItem != null)
            {
                selectedItem.Validate += Validata;
                selectedItem.ValidateField();
            }
        }

        /// <summary>
        /// Checks only ItemCode and returns null when it is valid. The order is empty code, then
        /// the caller's predicate, then the 20-character limit, then the service lookup, so a code
        /// the predicate rejects never reaches the service.
        /// </summary>
        public string Validata(Item item, string property)
        {
            var error = default(string);

            if (property == "ItemCode")
            {
                if (string.IsNullOrEmpty(item.ItemCode))
                {
                    error = ValidateUtils.ValidateNotEmpty("Voucher code", item.ItemCode);
                }
                else if (checkValidVoucherCallback != null && !checkValidVoucherCallback(item.ItemCode))
                {
                    error = string.Format(LanguageManager.GetResource("MSG_VOU_004"), item.ItemCode);
                }
                else
                {
                    // The service is resolved on each call; iErrCode stays 0 until the length
                    // check or the lookup sets it.
                    var catalog = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                    var iErrCode = 0;
                    var sSku = string.Empty;
                    voucher_gift_tbl voucher = null;
                    // Codes longer than 20 characters get error 9 without any lookup: a
                    // 21-character code yields MSG_INP_007 formatted with the code and the limit
                    // 20.
                    if (item.ItemCode.Length > 20)
                    {
                        iErrCode = 9;
                    }
                    else
                    {
                        // In serial mode the last character of SKU is a flag. A trailing "T" asks
                        // for the service-card lookup with the extra true argument, and the rest
                        // of SKU must equal the card's ref_sku. For example, SKU "ABC123T" must
                        // match ref_sku "ABC123". An empty SKU uses the plain lookup.
                        if (ViewModel.IsSerialNo)
                        {
                            var hasEndT = string.IsNullOrEmpty(item.SKU) ? string.Empty : item.SKU.Substring(item.SKU.Length - 1);
                            var sku = string.IsNullOrEmpty(item.SKU) ? string.Empty : item.SKU.Substring(0, item.SKU.Length - 1);
                            if (hasEndT == "T")
                            {
                                voucher = catalog.GetVoucherServiceCard(item.ItemCode, out iErrCode, true);
                            }
                            else
                            {
                                voucher = catalog.GetVoucherServiceCard(item.ItemCode, out iErrCode);
                            }

                            // The ref_sku cross-check runs only for a trailing "T" and only when
                            // the card has a non-empty ref_sku. On a mismatch the card is dropped,
                            // its ref_sku is kept in sSku for the message and the error becomes 8;
                            // for SKU "XY9T" against ref_sku "AB1", the message shows the code and
                            // "AB1".
                            if (voucher != null && hasEndT == "T" && !string.IsNullOrEmpty(voucher.ref_sku) && !sku.Equals(voucher.ref_sku))
                            {
                                sSku = voucher.ref_sku;
                                voucher = null;
                                iErrCode = 8;
                            }
                        }
                        else
                        {
                            // Outside serial mode the plain voucher lookup is used and the row's
                            // SKU plays no part.
                            voucher = catalog.GetVoucher(item.ItemCode, out iErrCode);
                        }
                    }

                    if (voucher == null)
                    {
                        // Codes 9 and 8 are set in this method, the rest come from the service's
                        // out parameter. Code 1, code 0 and any unlisted code share the default
                        // message, and codes 1, 2, 3 and 5 use serial-number wording in serial
                        // mode.
                        switch (iErrCode)
                        {
                            case 9:
                                error = string.Format(LanguageManager.GetResource("MSG_INP_007"), item.ItemCode, 20);
                                break;
                            case 1:
                            default:
                                if (ViewModel.IsSerialNo)
                                    error = string.Format(LanguageManager.GetResource(LanguageKeys.MSG_VOU_011), item.ItemCode);
                                else
                                    error = string.Format(LanguageManager.GetResource("MSG_POS_020"), item.ItemCode);
                                break;
                            case 4:
                                error = string.Format(LanguageManager.GetResource("MSG_VOU_007"), item.ItemCode);
                                break;
                            case 5:
                                if (ViewModel.IsSerialNo)
                                    error = string.Format(LanguageManager.GetResource(LanguageKeys.MSG_VOU_010), item.ItemCode);
                                else
                                    error = string.Format(LanguageManager.GetResource("MSG_VOU_006"), item.ItemCode);
                                break;
                            case 2:
                                if (ViewModel.IsSerialNo)
                                    error = string.Format(LanguageManager.GetResource(LanguageKeys.MSG_VOU_008), item.ItemCode);
                                else
                                    error = string.Format(LanguageManager.GetResource("MSG_VOU_004"), item.ItemCode);
                                break;
                            case 3:
                                if (ViewModel.IsSerialNo)
                                    error = string.Format(LanguageManager.GetResource(LanguageKeys.MSG_VOU_009), item.ItemCode);
                                else
                                    error = string.Format(LanguageManager.GetResource("MSG_VOU_005"), item.ItemCode);
                                break;
                            case 8:
                                error = string.Format(LanguageManager.GetResource(LanguageKeys.MSG_VOU_014), item.ItemCode, sSku);
                                break;
                            case 10:
                                error = string.Format(LanguageManager.GetResource("MSG_POS_036"), item.ItemCode);
                                break;
                        }
                    }
                    else
                    {
                        // A found voucher's voucher_gift_name is written into the row's UPC, and
                        // error stays null.
                        item.UPC = voucher.voucher_gift_name;
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Returns true when the list is empty or any row fails, and ApplyClick is raised only when
        /// there is no error. An empty list shows MSG_POS_042 and stops; with no ApplyClick
        /// subscriber the rows are not validated and false is returned.
        /// </summary>
        public bool Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Validate here
            bool isError = false;

            if (ViewModel.ListItems == null || ViewModel.ListItems.Count() == 0)
            {
                DialogHelper.DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_POS_042"));
                isError = true;
                return isError;
            }

            if (ApplyClick != null && ViewModel.ListItems != null && ViewModel.ListItems.Any())
            {
                // Works on a snapshot, so the rows that are validated, checked for duplicates and
                // handed to ApplyClick are the same set.
                var listItems = ViewModel.ListItems.ToList();
                foreach (Item item in listItems)
                {
                    // Validata is attached only when the row has no handler yet, and in auto-new
                    // mode only to rows with a code, so the trailing blank row is not given it
                    // here. ValidateField still runs on every row, and all rows are checked, not
                    // just those up to the first failure.
                    if (!ViewModel.IsAutoNew || !string.IsNullOrEmpty(item.ItemCode))
                    {
                        if (item.Validate == null)
                            item.Validate = Validata;
                    }

                    var isErr = item.ValidateField();
                    if (!isError)
                        isError = isErr;
                }

                if (!isError)
                {
                    // Duplicates are found after trimming and lower-casing, so "AB1 " and "ab1"
                    // clash. Only the first clashing group is reported. This runs only after every
                    // row passed validation; blank rows left in auto-new mode are skipped.
                    var listCode = listItems.Where(x => !string.IsNullOrEmpty(x.ItemCode)).GroupBy(x => x.ItemCode.Trim().ToLower());
                    for (int i = 0; i < listCode.Count(); i++)
                    {
                        var items = listCode.ElementAt(i);
                        if (items.Count() > 1)
                        {
                            var message = string.Format(LanguageManager.GetResource("MSG_INP_002"),
                                LanguageManager.GetResource("BONUS_VOUCHER_NO") + ": " + items.ElementAt(0).ItemCode);

                            DialogHelper.DialogHelper.ShowErrorMessage(message);
                            // Clears the busy state on the screen resolved in the constructor,
                            // since the apply stops at this duplicate.
                            dynamic.BusyChange(false);
                            isError = true;
                            break;
                        }
                    }
                }

                if (!isError)
                {
                    // The event carries the whole snapshot, including any blank row left in
                    // auto-new mode.
                    MultiImportEventArgs arges = new MultiImportEventArgs()
                    {
                        SelectedItems = listItems                        
                    };
                    ApplyClick(this, arges);
                }
            }

            return isError;
        }

        /// <summary>
        /// Raises ApplyClick with plain EventArgs, with no validation and no rows attached.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ApplyClick != null)
                ApplyClick(this, new EventArgs());
        }

        public MultiImportVoucherModel ViewModel { get; set; }
        public event EventHandler<EventArgs> ApplyClick;

        /// <summary>
        /// The toolbar delete reuses DeleteButton_Click; passing nulls works because that method
        /// never reads its arguments.
        /// </summary>
        private void BarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DeleteButton_Click(null, null);
        }

        /// <summary>
        /// Removes the selected row from the bound collection unless it is read-only, then clears
        /// the selection either way.
        /// </summary>
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = grid.SelectedItem;
            if (selectedItem != null)
            {
                var listItems = grid.ItemsSource as BindableCollection<Item>;
                if (!((Item)selectedItem).IsReadOnly)
                    listItems.Remove(selectedItem as Item);

                grid.SelectedItem = null;
            }
        }

        public BindableCollection<ItemWrapper> ItemSources { get; set; }
        private dynamic dynamic { get; set; }
    }

    /// <summary>
    /// Passed to ApplyClick by Button_Apply_Click; SelectedItems holds every row of the snapshot,
    /// not only the selected ones.
    /// </summary>
    public class MultiImportEventArgs : EventArgs
    {
        public List<Item> SelectedItems { get; set; }
    }

    /// <summary>
    /// Holds the rows and display flags for MultiImportVoucher; each setter raises a change
    /// notification so bindings follow. The constructor sets the same defaults as the field
    /// initializers.
    /// </summary>
    public class MultiImportVoucherModel : PropertyChangedBase
    {
        public MultiImportVoucherModel()
        {
            _listItem = new BindableCollection<Item>();
            isShowName = true;
            isShowCode = false;
            isSerialNo = false;
            isAutoNew = false;
            isShowDelete = true;
        }

        private BindableCollection<Item> _listItem;
        public BindableCollection<Item> ListItems
        {
            get { return _listItem; }
            set { _listItem = value; NotifyOfPropertyChange(() => ListItems); }
        }

        private bool isShowDelete = true;
        public bool IsShowDelete
        {
            get { return isShowDelete; }
            set { isShowDelete = value; NotifyOfPropertyChange(() => IsShowDelete); }
        }

        private bool isShowName = true;
        public bool IsShowName
        {
            get { return isShowName; }
            set { isShowName = value; NotifyOfPropertyChange(() => IsShowName); }
        }

        private bool isShowCode = false;
        public bool IsShowCode
        {
            get { return isShowCode; }
            set { isShowCode = value; NotifyOfPropertyChange(() => IsShowCode); }
        }

        private bool isSerialNo = false;
        public bool IsSerialNo
        {
            get { return isSerialNo; }
            set { isSerialNo = value; NotifyOfPropertyChange(() => IsSerialNo); }
        }

        private bool isAutoNew = false;
        public bool IsAutoNew
        {
            get { return isAutoNew; }
            set { isAutoNew = value; NotifyOfPropertyChange(() => IsAutoNew); }
        }

        public void getData()
        {

        }
    }
}
