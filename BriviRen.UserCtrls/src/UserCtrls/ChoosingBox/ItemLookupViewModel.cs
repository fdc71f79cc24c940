/*
 * A screen model for looking up items. ItemsSources holds the items offered, and Source holds the
 * chosen ones wrapped with a Selected flag. Items reach Source from the constructor's
 * preselection, from each assignment to SelectedItems, and from Excel Import. SetIdentify resolves
 * the header texts, and TryClose raises Close for the hosting window.
 */
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace BriviRen.UserCtrls.ChoosingBox
{
    public class ItemLookupViewModel : Screen
    {
        private string _codeLabel;
        public BindableCollection<Item> _itemSources;
        private SelectableObjectListT<Item> _source;
        private IList _selectedItems;
        /// <summary>
        /// Delegates with an empty type and no items, so both lists start empty.
        /// </summary>
        public ItemLookupViewModel() : this(string.Empty, null, null)
        {
        }
        private Visibility _isBusy = Visibility.Collapsed;

        public ItemLookupViewModel(string p_type, IEnumerable<Item> p_items, IEnumerable<Item> selectedItem = null)
        {
            // The type string is used as the label as it is, with no resource lookup.
            CodeLabel = p_type;
            type = p_type;
            _source = new SelectableObjectListT<Item>();

            if (p_items != null)
                ItemsSources = new BindableCollection<Item>(p_items);
            else ItemsSources = new BindableCollection<Item>();

            if (selectedItem != null)
            {
                // Each preselected item is wrapped with Selected set to true, and Source is
                // notified once per item.
                Array.ForEach(selectedItem.ToArray(), x =>
                {
                    _source.Add(new SelectableObjectT<Item>(x, true));
                    NotifyOfPropertyChange(() => Source);
                });
            }
        }
        public event TryClose Close;
        #region Property
        public string Code { get; set; }
        public string Name { get; set; }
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
        public BindableCollection<Item> ItemsSources
        {
            get
            {
                return _itemSources;
            }

            set
            {
                _itemSources = value;
                NotifyOfPropertyChange(() => ItemsSources);
            }
        }

        public SelectableObjectListT<Item> Source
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

        public IList SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            // Every assignment appends the Items in the new list to Source through UpdateList, so
            // assigning a list that was already applied adds its items again.
            set
            {
                _selectedItems = value;
                NotifyOfPropertyChange(() => SelectedItems);
                UpdateList();
            }
        }
        #endregion

        /// <summary>
        /// The first value is the resource key for the code header and the second the key for the
        /// name header; any further values are ignored. When no values are given, Code and Name
        /// keep their values, but notifications still fire.
        /// </summary>
        public void SetIdentify(params string[] values)
        {
            if (values != null && values.Any())
            {
                Code = LanguageManager.GetResource(values.ElementAtOrDefault(0));
                if (values.Length > 1)
                    Name = LanguageManager.GetResource(values.ElementAtOrDefault(1));
            }
            NotifyOfPropertyChange(() => Code);
            NotifyOfPropertyChange(() => Name);
        }

        /// <summary>
        /// Only forwards the result to Close, without calling the base implementation.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            if (Close != null)
            {
                Close(dialogResult);
            }
        }

        private string type { get; set; }
        private ISSMMasterDataService dataServices { get; set; }

        /// <summary>
        /// Nhập file excell
        /// </summary>
        public void Import()
        {
            string path = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenExcelFileDialog("ItemImport");
            if (!string.IsNullOrEmpty(path))
            {
                // Runs on a worker thread. Rows are compared by their ItemCode, as the other
                // dialog does. Unlike the other dialog, no message is shown when the file has no
                // items.
                Thread th = new Thread(() =>
                {
                    // Runs on the worker thread, so the busy overlay changes from there.
                    BusyChage(true);
                    try
                    {
                    List<Item> items = BriviRen.Common.Utils.ImportUtils.GetItems(path);
                    if (items != null && items.Any())
                    {
                        items.Apply(t =>
                        {
                            // The match is exact and case-sensitive. A listed wrapper is set to
                            // selected, and an unmatched item is appended as a new selected
                            // wrapper.
                            var item = Source.Where(x => x.Item.ItemCode.Equals(t.ItemCode)).FirstOrDefault();
                            if (item != null)
                            {
                                item.Selected = true;
                            }
                            else
                            {
                                Source.Add(new SelectableObjectT<Item>(t, true));
                            }
                        });
                    }
                    // Source is notified once after the loop so the bindings pick up the changed
                    // Selected flags.
                    BusyChage(false);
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
        public void Add()
        {

        }

        /// <summary>
        /// Entries that are not Items are skipped; Source is notified after each entry.
        /// </summary>
        private void UpdateList()
        {
            for (int i = 0; i < SelectedItems.Count; i++)
            {
                Item calendar = SelectedItems[i] as Item;
                if (calendar != null)
                    Source.Add(new SelectableObjectT<Item>(calendar, true));
                NotifyOfPropertyChange(() => Source);
            }
        }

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
        /// Maps true to Visible and false to Collapsed on IsBusy.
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
