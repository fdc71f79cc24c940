/*
 * A WPF control that lets the user pick promotion products up to a quantity limit and hands the
 * picks back through OnComplete. SetDataSouces filters the offered products with
 * CheckRemainInInventory, merges products that share a group into combined rows with GroupItem,
 * and binds the rows through a SelectableMultiGroupItemModel. Pressing Return in the search box
 * matches the typed code against the bound rows and selects the match or raises its quantity.
 * Apply checks the total selected quantity against MaxItem, expands combined rows into their
 * member products, and raises OnComplete. SetDataSouces has to run before searching or Apply,
 * because both read viewModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.UserCtrls.Delegate;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Common;
using BriviRen.Common.PoS;
using System.Dynamic;
using BriviRen.WSProxy.WcfCatalogService;
using searchTextVO = BriviRen.WSProxy.WcfInventoryService.searchTextVO;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// Interaction logic for SelectableMultiGroupItem.xaml
    /// </summary>
    public partial class SelectableMultiGroupItem : UserControl
    {
        /// <summary>
        /// Raised by Apply with an object whose Items holds the chosen products, plus checkCounter
        /// and bonusDiscount.
        /// </summary>
        public event ChoosingComplete OnComplete;

        /// <summary>
        /// Reused for every search; the constructor sets maxResult and each Return keypress
        /// overwrites upc.
        /// </summary>
        private stockItemSCO _ItemSearchInfo;
        public string PromotionCode { get; set; }
        public bool check { get; set; }
        /// <summary>
        /// When false, CheckRemainInInventory skips every quantity lookup and keeps all products.
        /// </summary>
        public bool checkCounter = true;
        /// <summary>
        /// Holds the limit already multiplied by runtime, as set by SetDataSouces.
        /// </summary>
        public int MaxItem { get; set; }
        List<Product> PromotionProductList;
        internal SelectableMultiGroupItemModel viewModel
        {
            get;
            set;
        }
        /// <summary>
        /// Screen resolved from IoC under the "PRO_PRE_DIA" key; Apply calls BusyChange(false) on
        /// it when the limit is exceeded.
        /// </summary>
        dynamic dynamic { get; set; }

        public dynamic bonusDiscount { get; set; }
        public SelectableMultiGroupItem()
        {
            // Runs on the dispatcher thread, because InitializeComponent and the size settings
            // touch UI objects.
            Application.Current.Dispatcher.Invoke((() =>
            {
                this.InitializeComponent();
                this.MaxHeight = System.Windows.SystemParameters.PrimaryScreenHeight - 20;
                dynamic = IoC.Get<IScreen>("PRO_PRE_DIA");
            }));
            _ItemSearchInfo = new stockItemSCO() { maxResult = BriviRen.Framework.Constants.MAX_RECORD };
        }

        /// <summary>
        /// Returns true only when at least one row remains after filtering and grouping.
        /// listMatchAll, when given, receives one flag per source product. Example: MaxItem 2 with
        /// runtime 3 gives a limit of 6, which appears in the header and is stored in MaxItem.
        /// </summary>
        public bool SetDataSouces(List<Product> sources, int MaxItem, bool check,string promotionName, string PromotionCode, List<bool> listMatchAll = null, bool checkCounter = true, int runtime = 1, dynamic bonusDisount = null)
        {
            // These fields are stored before PagingData because CheckRemainInInventory reads
            // check, checkCounter and PromotionCode.
            this.bonusDiscount = bonusDisount;
            this.check = check;
            this.checkCounter = checkCounter;
            this.PromotionCode = PromotionCode;
            List<Product> resultSources = PagingData(sources, listMatchAll);
            viewModel = new SelectableMultiGroupItemModel(resultSources);
            String message = LanguageManager.GetResource(LanguageKeys.CHOOSING_HEADER);
            Application.Current.Dispatcher.Invoke((() =>
            {
                this.DataContext = viewModel;
                MaterialInput.Visibility = Visibility.Visible;
                // The format arguments are, in order, the promotion name, the total limit and the
                // number of rows after grouping.
                txtSlogan.Text = string.Format(message, promotionName, MaxItem* runtime, resultSources.Count);
            }));

            this.MaxItem = MaxItem * runtime;

            return resultSources != null && resultSources.Any();
        }

        /// <summary>
        /// Filters by inventory first, then merges products into group rows.
        /// </summary>
        public List<Product> PagingData(List<Product> sources, List<bool> listMatchAll)
        {
            List<Product> resultSources = new List<Product>();
            sources = CheckRemainInInventory(sources, listMatchAll);
            // Keeps the filtered product list before it is grouped.
            PromotionProductList = sources;
            return GroupItem(sources);
        }


        /// <summary>
        /// Acts only on Return from txtSearchID with non-empty text. The trimmed text is compared
        /// exactly with each bound row's UPC and SKU. One match is passed straight to Search,
        /// several open a SKU picker, and none shows an error.
        /// </summary>
        public void OnKeyDownHandler(object sender, KeyEventArgs key)
        {
            if (key != null && key.Key == Key.Return)
            {
                if (key.Source != null)
                {
                    TextBox txt = key.Source as TextBox;
                    if (txt.Name == txtSearchID.Name && !string.IsNullOrEmpty(txt.Text))
                    {
                        var upc = new searchTextVO() { like = txt.Text.Trim() };
                        var datasearch = txt.Text.Trim();
                        _ItemSearchInfo.upc = upc;

                        CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchStockItem(_ItemSearchInfo);
                        var lstItemSearch = new BindableCollection<Product>();

                        lstItemSearch = viewModel.ListProducts;
                        List<Product> lstItem = new List<Product>();
                        foreach (var item in lstItemSearch)
                        {
                            if (item.UPC.Equals(datasearch) || item.SKU.Equals(datasearch))
                            {
                                lstItem.Add(item);
                            }
                        }
                        if (lstItem != null)
                        {
                            SelectSKU_DlgModel WD;
                            if (lstItem.Count() == 1)
                            {
                                Search(lstItem[0].SKU);
                                return;

                            }
                            else
                            {
                                // The picker model is built for any count other than one, but it
                                // is shown only when there are several matches.
                                WD = new SelectSKU_DlgModel(lstItem);
                            }
                            if (lstItem.Count > 1)
                            {
                                new WindowManager().ShowDialog(WD);
                                // If the picker closes without a selection, nothing is searched.
                                if (WD.IsSelected != null)
                                {
                                    Search(WD.IsSelected.SKU);
                                    return;
                                }

                            }
                            else
                            {
                                DialogHelper.DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.PRO_CHOOSING_ERR6));
                                return;
                            }
                        }
                        else
                            Search(txt.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first row whose SKU or UPC equals code. A row that is already selected gets
        /// its Quantity raised by one; otherwise it is only marked selected. The row is then moved
        /// to index 0. Example: a match at index 3 is moved with Move(3, 0) and the rows before it
        /// shift down by one.
        /// </summary>
        private void Search(string code)
        {
            BindableCollection<Product> sources;

            try
            {
                string scaned_code = string.Empty;
                scaned_code = code;

                sources = new BindableCollection<Product>();
                // This is the view model's own collection, so the Move below also reorders
                // viewModel.ListProducts.
                sources = viewModel.ListProducts;
                int item_index = 0;
                int target_index = 0;

                bool notFound = true;
                for (int i = 0; i < sources.Count; i++)
                {
                    if (scaned_code.Equals(sources[i].SKU) || scaned_code.Equals(sources[i].UPC))
                    {
                        if (sources[i].IsSelected)
                        {
                            sources[i].Quantity++;
                        }
                        else
                        {
                            sources[i].IsSelected = true;
                        }
                        item_index = i;
                        notFound = false;
                        break;
                    }
                }
                if(notFound)
                {
                    DialogHelper.DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.PRO_CHOOSING_ERR6));
                    return;
                }
                sources.Move(item_index, target_index);

                Application.Current.Dispatcher.Invoke((() =>
                {
                    // The grid gets a new collection, but it holds the same Product objects, so
                    // Apply still sees the selection changes.
                    grid.ItemsSource = new BindableCollection<Product>(sources);
                    txtSearchID.Clear();
                }));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Gives keyboard focus to the TextBox that raised Loaded; the sender must be a TextBox.
        /// </summary>
        private void Got_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus((TextBox)sender);
        }

        /// <summary>
        /// Keeps products that pass the promotion quantity check and appends a matching true or
        /// false to listMatchAll for each product, so the flags line up with sources. Null or empty
        /// input gives an empty list.
        /// </summary>
        public List<Product> CheckRemainInInventory(List<Product> sources, List<bool> listMatchAll)
        {
            List<Product> listResult = new List<Product>();
            if (sources != null && sources.Any())
            {
                for (int i = 0; i < sources.Count; i++)
                {
                    var product = sources[i];
                    var item = new ItemWrapper
                    {
                        SKU = product.SKU,
                        itemType = product.ItemType,
                    };
                    item.Store = item.Store = BriviRen.Framework.Config.GetInstance.Store.ID;
                    if (checkCounter)
                    {
                        // Adds the chosen inventory code to the store key; for example, store "S1"
                        // with code "W2" becomes "S1/W2".
                        if (product.SeletedInventory != null && product.SeletedInventory.Code.Length>0)
                        {
                            item.Store = item.Store + "/" + product.SeletedInventory.Code;
                        }

                        product.MaxQty = CatalogUtils.GetMaxQty(item, PromotionCode);
                        product.FreeQty = CatalogUtils.GetFreeQty(item, PromotionCode);
                        product.AvaiableQty =CatalogUtils.GetAvaiableQty(item);
                        // The check runs only when check is true; a product that fails it is
                        // dropped.
                        if (check && !CatalogUtils.Calculator(0, item,
                                PromotionCode,
                                product.FreeQty, product.AvaiableQty, product.MaxQty))
                        {
                            if (listMatchAll != null)
                                listMatchAll.Add(false);
                            continue;
                        }
                    }
                    if (listMatchAll != null)
                        listMatchAll.Add(true);
                    listResult.Add(product);
                }
            }
            return listResult;
        }

        /// <summary>
        /// Each product's Group is a comma-separated list of names, which are split without
        /// trimming. For each distinct name, the products listing it become one row: a lone product
        /// is added as it is, and two or more become a synthetic row. Example: A "g1", B "g1,g2"
        /// and C "g2" give rows A+B and B+C, so a product can appear in more than one row.
        /// </summary>
        public List<Product> GroupItem(List<Product> sources)
        {
            List<Product> resultSources = new List<Product>();
            List<String> allGroup = new List<string>();
            if (sources != null)
            {
                
                foreach (Product product in sources)
                {
                    allGroup.AddRange(product.Group.Split(','));
                }
                allGroup = allGroup.Distinct().ToList();

                foreach (string item in allGroup)
                {
                    IEnumerable<Product> group = sources.Where(x => x.Group.Split(',').Contains(item));

                    if (group != null && group.Any())
                    {
                        if (group.Count() > 1)
                        {
                            // The synthetic row shows its members' SKUs and names joined by
                            // newlines, starts at quantity 1, and keeps the members in ListItem.
                            resultSources.Add(new Product()
                            {
                                SKU = group.Select(m => m.SKU).ToList().Aggregate((m, n) => m + Environment.NewLine + n),
                                Quantity = 1,
                                ProductName = group.Select(m => m.ProductName).ToList().Aggregate((m, n) => m + Environment.NewLine + n),
                                ListItem = new BindableCollection<Product>(group.ToList())
                            });

                        }
                        else
                        {
                            resultSources.Add(group.First());
                        }
                    }
                }
            }
            return resultSources;
        }

        #region Common
        private void TryClose(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Returns true only when the selected quantities exceed MaxItem. It returns false when
        /// nothing is selected and also after OnComplete has been raised.
        /// </summary>
        public bool Apply(object sender, RoutedEventArgs e)
        {
            List<Product> selectItems = new List<Product>();
            if (viewModel != null)
            {
                IEnumerable<Product> productCheckList = viewModel.ListProducts.Where(x => x.IsSelected);
                if (productCheckList!=null&& productCheckList.Any())
                {
                    // A combined row counts once, with its own quantity. Example: with MaxItem 3,
                    // selected rows of quantity 2 and 2 sum to 4, so an error is shown.
                    if (productCheckList.Sum(t => t.Quantity) > MaxItem)
                    {
                        DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("Message_Selected_Item_Exceed"), this.MaxItem));
                      
                        dynamic.BusyChange(false);
                        return true;
                    }

                    productCheckList.Apply((x) => {

                        // A group row (EnableGroup Visible: GroupItem built it from a
                        // multi-product group and set its ListItem) is expanded into its members,
                        // each given the row's quantity.
                        if (x.EnableGroup == Visibility.Visible)
                            x.ListItem.Apply(y => { y.Quantity = x.Quantity; selectItems.Add(y); });
                        else
                            selectItems.Add(x);
                    });

                    // An ExpandoObject lets Items be added as a dynamic member for the OnComplete
                    // handler.
                    dynamic Result = new ExpandoObject();

                    // Marks each chosen product with dropRuntime and refreshes its ItemType from
                    // the catalog entry with the same SKU, when one is found.
                    selectItems.Apply(x => {
                        x.dropRuntime = true;
                        var SearchItem = CatalogUtils.SearchItemBySku(x.SKU, true);
                        if (SearchItem != null)
                            x.ItemType = SearchItem.itemType;
                    });
                    Result.Items = selectItems;

                    if (OnComplete != null)
                        OnComplete(Result, checkCounter,this.bonusDiscount);


                }

            }
            return false;
        }
    }

    /// <summary>
    /// Holds the rows bound to the control's DataContext.
    /// </summary>
    class SelectableMultiGroupItemModel : PropertyChangedBase
    {
        BindableCollection<Product> _listItem;
        public BindableCollection<Product> ListProducts
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                // Notifies bindings when the whole collection is replaced.
                NotifyOfPropertyChange(() => this.ListProducts);
            }
        }

        /// <summary>
        /// A null list leaves ListProducts null.
        /// </summary>
        public SelectableMultiGroupItemModel(List<Product> itemsSources)
        {
            if (itemsSources != null)
                this.ListProducts = new BindableCollection<Product>(itemsSources);
        }
    }
}
