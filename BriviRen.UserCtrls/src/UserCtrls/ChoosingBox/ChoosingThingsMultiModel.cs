/*
 * A Caliburn.Micro screen model for a dialog that picks several Item records. Each constructor
 * resolves the code and name labels from language resources and keeps the full list in
 * backupSource. It then builds Source with any already chosen items marked and moved to the top.
 * Pressing Return in a search box runs SearchItem: for the "Item" type it queries the catalog
 * service and puts the matches at the top as selected, and for other types it filters the kept
 * list. Import reads items from an Excel file on a worker thread. TryClose only raises Close, so
 * the hosting view decides how to close.
 */
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BriviRen.Common.Utils;
using System.Windows;
using Caliburn.Micro;
using System.Windows.Input;
using System.Windows.Threading;

namespace BriviRen.UserCtrls.ChoosingBox
{
    public class ChoosingThingsMultiModel : Screen
    {
        #region Biến
        /// <summary>
        /// The unfiltered list given to the constructor. SearchItem's local branch filters this
        /// list rather than Source, so one filter never narrows the next.
        /// </summary>
        IEnumerable<Item> backupSource;
        private string _codeLabel;
        private string _nameLabel;
        /// <summary>
        /// Both search texts start empty rather than null, so the Length checks in SearchItem can
        /// run before anything is typed.
        /// </summary>
        private string _itemCode = string.Empty;
        private string _itemName = string.Empty;
        private BindableCollection<Item> _source;
        private Visibility isCondition;
        /// <summary>
        /// Optional criteria from the caller. SearchItem reuses this object when it is set and
        /// builds a new one when it is null.
        /// </summary>
        private itemSCO itemSearch;
        /// <summary>
        /// When true, the code box holds a UPC: the label reads "UPC", the query filters on upc,
        /// and results take their code from upc instead of sku.
        /// </summary>
        private bool searchMode;
        #endregion

        #region khởi tạo
        /// <summary>
        /// Khởi tạo với tham số
        /// </summary>
        /// <param name="p_type">Loại đối tượng</param>
        /// <param name="p_items">Danh sách</param>
        /// <param name="isCondition">Visibility điều kiện không bắt buộc là Visibility.Visible, điều kiện bắt buộc là Visibility.Collapsed</param>
        /// <param name="p_selectedCodes">Danh sách đã chọn hiển thị lên đầu</param>
        public ChoosingThingsMultiModel(string p_type, IEnumerable<Item> p_items, itemSCO condition, IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
        {
            // The resource key is built from the type and upper-cased, so "Item" looks up
            // "ITEM_CODE" and "ITEM_NAME".
            CodeLabel = LanguageManager.GetResource((p_type + "_Code").ToUpper());
            NameLabel = LanguageManager.GetResource((p_type + "_Name").ToUpper());
            type = p_type;
            backupSource = p_items;
            itemSearch = condition;
            IsCondition = isCondition;
            InitializeSource(p_selectedCodes);
        }

        /// <summary>
        /// Khởi tạo với tham số
        /// </summary>
        /// <param name="p_type">Loại đối tượng</param>
        /// <param name="p_items">Danh sách</param>
        /// <param name="isCondition">Visibility điều kiện không bắt buộc là Visibility.Visible, điều kiện bắt buộc là Visibility.Collapsed</param>
        /// <param name="p_selectedCodes">Danh sách mã đã chọn hiển thị lên đầu</param>
        public ChoosingThingsMultiModel(string p_type, IEnumerable<Item> p_items, itemSCO condition, bool searchMode, IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
        {
            // Only the code label depends on searchMode; the name label is resolved the same way
            // in every case.
            if (searchMode)
            {
                CodeLabel = LanguageManager.GetResource("UPC");
            }
            else
            {
                CodeLabel = LanguageManager.GetResource((p_type + "_Code").ToUpper());
            }
            NameLabel = LanguageManager.GetResource((p_type + "_Name").ToUpper());
            type = p_type;
            backupSource = p_items;
            itemSearch = condition;
            IsCondition = isCondition;
            this.searchMode = searchMode;
            InitializeSource(p_selectedCodes);
        }

        /// <summary>
        /// Khởi tạo với tham số
        /// </summary>
        /// <param name="p_type">Loại đối tượng</param>
        /// <param name="p_items">Danh sách</param>
        /// <param name="isCondition">Visibility điều kiện không bắt buộc là Visibility.Visible, điều kiện bắt buộc là Visibility.Collapsed</param>
        /// <param name="p_selectedCodes">Danh sách đã chọn hiển thị lên đầu</param>
        public ChoosingThingsMultiModel(string p_type, IEnumerable<Item> p_items, IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
        {
            // No criteria object is taken here, so itemSearch stays null and searchMode stays
            // false; SearchItem then builds a fresh itemSCO and matches codes against sku.
            CodeLabel = LanguageManager.GetResource((p_type + "_Code").ToUpper());
            NameLabel = LanguageManager.GetResource((p_type + "_Name").ToUpper());
            type = p_type;
            backupSource = p_items;
            IsCondition = isCondition;
            InitializeSource(p_selectedCodes);
        }

        /// <summary>
        /// Builds Source from backupSource, or empty when there is none. Items whose ItemCode
        /// appears among the selected ones are flagged and sorted first. Example: source A, B, C
        /// with C selected gives C, A, B. The sort is stable on the bool key (true before false),
        /// so the unselected items keep their order.
        /// </summary>
        private void InitializeSource(IEnumerable<Item> p_selectedCodes)
        {
            try
            {
                if (backupSource != null)
                    Source = new BindableCollection<Item>(backupSource);
                else
                    Source = new BindableCollection<Item>();
                if (p_selectedCodes != null)
                {
                    var codes = p_selectedCodes.Select(x => x.ItemCode).ToList();
                    Source.Where(x => codes.Contains(x.ItemCode)).Apply(x => x.IsSelected = true);
                    // Sorting creates a new list, and Source is replaced by a new collection so
                    // its property-change notification fires.
                    var smallCor = Source.OrderByDescending(x => x.IsSelected).ToList();
                    Source = new BindableCollection<Item>(smallCor);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the "Promotion" category and not rethrown, so Source may
                // stay as it was assigned before the failure.
                Logger.Write(ex, "Promotion");
            }
        }
        #endregion

        /// <summary>
        /// Raised by TryClose; the hosting view subscribes to it and closes the window.
        /// </summary>
        public event TryClose Close;

        #region Property
        public string CodeLabel
        {
            get
            {
                return _codeLabel;
            }

            set
            {
                _codeLabel = value;
                NotifyOfPropertyChange(() => CodeLabel);
            }
        }

        public string NameLabel
        {
            get
            {
                return _nameLabel;
            }

            set
            {
                _nameLabel = value;
                NotifyOfPropertyChange(() => NameLabel);
            }
        }

        public string ItemCode
        {
            get
            {
                return _itemCode;
            }

            set
            {
                _itemCode = value;
                NotifyOfPropertyChange(() => ItemCode);
            }
        }

        public string ItemName
        {
            get
            {
                return _itemName;
            }

            set
            {
                _itemName = value;
                NotifyOfPropertyChange(() => ItemName);
            }
        }

        /// <summary>
        /// Picks the branch in SearchItem: only the exact, case-sensitive value "Item" goes to the
        /// catalog service.
        /// </summary>
        private string type { get; set; }

        public BindableCollection<Item> Source
        {
            get
            {
                return _source;
            }

            set
            {
                _source = value;
                NotifyOfPropertyChange(() => Source);
            }
        }

        public Visibility IsCondition
        {
            get
            {
                return isCondition;
            }

            set
            {
                isCondition = value;
                NotifyOfPropertyChange(() => IsCondition);
            }
        }

        /// <summary>
        /// Flips the wrapper's Selected flag, then notifies through the dispatcher of the calling
        /// thread.
        /// </summary>
        public void CheckUncheckItem(SelectableObjectT<Item> p_selectedItem)
        {
            p_selectedItem.Selected = !p_selectedItem.Selected;
            p_selectedItem.NotifySelectedChanged(Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// Tìm kiếm Item theo ItemCode, ItemName
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="_textBox"></param>
        public void ItemKeyUp(object obj, object _textBox, bool isItemName)
        {
            // The text goes straight into the backing field, so no property-change event fires and
            // the box keeps what the user typed. The other criterion keeps its last value, and
            // only the Return key starts a search.
            KeyEventArgs key = obj as KeyEventArgs;
            if (isItemName)
                _itemName = _textBox.ToString();
            else _itemCode = _textBox.ToString();
            if (key != null && key.Key == Key.Return)
            {
                SearchItem();
            }
        }
        public void SearchItem()
        {
            try
            {
                // With both criteria empty the search does nothing, and Source is left unchanged.
                if (ItemName.Length == 0 && ItemCode.Length == 0) return;
                if (type.Equals("Item"))
                {
                    // When a condition was passed in, that same object is filled in and reused.
                    // Its name and code criteria are restored after each query.
                    var itemSearchTemp = itemSearch == null ? new itemSCO() : itemSearch;
                    var prevName = itemSearchTemp.itemName;
                    var prevUpc = itemSearchTemp.upc;
                    var prevSku = itemSearchTemp.sku;
                    // The name uses a "like" match and the code an exact "eq" match. Both can be
                    // set at once, and then the query carries both criteria.
                    if (ItemName.Length > 0)
                        itemSearchTemp.itemName = new searchTextVO() { like = ItemName };
                    if (ItemCode.Length > 0)
                    {
                        if (searchMode)
                            itemSearchTemp.upc = new searchTextVO() { eq = ItemCode };
                        else
                            itemSearchTemp.sku = new searchTextVO() { eq = ItemCode };
                    }
                    itemVO[] items;
                    try
                    {
                        // The catalog service is resolved from the container on every search.
                        items = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().GetItemsList(itemSearchTemp);
                    }
                    finally
                    {
                        itemSearchTemp.itemName = prevName;
                        itemSearchTemp.upc = prevUpc;
                        itemSearchTemp.sku = prevSku;
                    }
                    // Each match is inserted at index 0, so the matches end up at the top in
                    // reverse order: results X, Y, Z show as Z, Y, X, all flagged as selected.
                    // Nothing checks whether the same code is already listed, so repeating a
                    // search adds the items again.
                    if (items != null && items.Count() > 0)
                    {
                        items.Apply(x =>
                        {
                            Item item = new Item();
                            item.ItemCode = searchMode ? x.upc : x.sku ;
                            // Double quotes, apostrophes and "@" are removed from the Vietnamese
                            // name before it is shown.
                            item.ItemName = x.itemNameVn.Replace("\"", "").Replace("'", "").Replace("@", "");
                            item.Type = x.materialType;
                            item.IsSelected = true;
                            Source.Insert(0, item);
                        });
                        // The search boxes are cleared only when something was found. When nothing
                        // is found they keep their text and a "data not found" message appears.
                        ItemCode = string.Empty;
                        ItemName = string.Empty;
                    }
                    else DialogHelper.DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                }
                else
                {
                    // A case-insensitive substring match on code and name, and a blank criterion
                    // matches everything. Example: code "ab" matches "XAB1", and name "" accepts
                    // any name.
                    var result = backupSource.Where(m => (string.IsNullOrWhiteSpace(ItemCode) || m.ItemCode.IndexOf(ItemCode, StringComparison.OrdinalIgnoreCase) != -1)
                                           && (string.IsNullOrWhiteSpace(ItemName) || !(m.ItemName.IndexOf(ItemName, StringComparison.OrdinalIgnoreCase) == -1)));
                    // Source is replaced by the filtered items; counting the result afterwards
                    // runs the filter a second time.
                    Source = new BindableCollection<Item>(result);
                    if (result == null || result.Count() == 0)
                        DialogHelper.DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from the service call, is logged and swallowed, so the
                // user sees no error.
                LogUtil.logWriter.Write(ex, "Promotion");
            }
        }

        /// <summary>
        /// Nhập file excell
        /// </summary>
        public void Import()
        {
            // An empty path means the user cancelled the file dialog, and nothing is imported.
            string path = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenExcelFileDialog("ItemImport");
            if (!string.IsNullOrEmpty(path))
            {
                // The file is read off the UI thread so the window can show the busy indicator;
                // property-change notifications are raised from this worker thread.
                Thread th = new Thread(() =>
                {
                    BusyChage(true);
                    try
                    {
                    List<Item> items = ImportUtils.GetItems(path);
                    if (items != null && items.Any())
                    {
                        items.Apply(t =>
                        {
                            // Rows are matched by exact, case-sensitive ItemCode. A listed item is
                            // just flagged, while a new one is flagged and appended at the end,
                            // unlike search results, which go to the top.
                            Item item = Source.Where(x => x.ItemCode.Equals(t.ItemCode)).FirstOrDefault();
                            if (item != null)
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                t.IsSelected = true;
                                Source.Add(t);
                            }
                        });
                    }
                    else
                    {
                        // The busy indicator is hidden before the message box opens, so it does
                        // not stay up while the box waits for the user.
                        BusyChage(false);
                        DialogHelper.DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                    }
                    BusyChage(false);
                    // Raised once after the loop, so the bindings re-read Source after the
                    // selection flags on existing items have changed.
                    NotifyOfPropertyChange(() => Source);
                    }
                    catch (Exception ex)
                    {
                        LogUtil.logWriter.Write(ex, "Promotion");
                        BusyChage(false);
                    }
                });
                th.Start();
            }
        }

        /// <summary>
        /// Does not call the base implementation; it only forwards the dialog result to Close, and
        /// does nothing when nothing is subscribed.
        /// </summary>
        public override void TryClose(bool? dialogResult = default(bool?))
        {
            if (Close != null)
            {
                Close(dialogResult);
            }
        }
        #endregion

        /// <summary>
        /// Kept as a Visibility so the busy overlay can bind to it directly.
        /// </summary>
        private Visibility _isBusy = Visibility.Collapsed;

        public Visibility IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Maps true to Visible and false to Collapsed on IsBusy, which raises its own
        /// notification.
        /// </summary>
        private void BusyChage(bool value)
        {
            if (value)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }
    }
}
