/*
 * A view model for a tab that shows one completed sales receipt. Assigning ReceiptNumberInfo
 * drives everything: its setter fills ItemsSource and PaymentList, either from the remote sale
 * service or from the local PoS store through PrintReceiptUtilities. It then reads the receipt
 * note and the applied promotions, and renumbers the item rows. The constructor fixes, once, the
 * print permission, the row-detail visibility and whether pharmacy or retail panels show. Printing
 * reuses the same SaleReceiptInfo and collections, so a receipt must be assigned before
 * Open_PrintDlg is called.
 */
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Report.Template;
using BriviRen.Security;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Utilities;
using MivoLix.Views.Sale.Objects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MivoLix.Views
{
    /// <summary>
    /// Sales receipt
    /// </summary>
    public class DisplaySalesReceiptModel : MDITabViewBase<ISSMSaleService>
    {
        #region Pharmacy and retail print panels
        /// <summary>
        /// PharmacyModeV and RetailModeV are always opposites. Both are derived from pharmacyMode,
        /// which changes only in the constructor.
        /// </summary>
        public Visibility PharmacyModeV
        {
            get
            {
                if(pharmacyMode)
                    return Visibility.Visible;
                else return Visibility.Collapsed;
            }
        }
        public Visibility RetailModeV
        {
            get
            {
                if (pharmacyMode)
                    return Visibility.Collapsed;
                else return Visibility.Visible;
            }
        }
        /// <summary>
        /// Set in the constructor to true when the terminal channel is "P" and to false otherwise.
        /// </summary>
        private bool pharmacyMode;
        #endregion


        /// <summary>
        /// Renumbers rows 1-based in their current order, so three rows get 1, 2 and 3. The setter
        /// calls it after either load path, so rows from the local loader are numbered the same way
        /// as online rows.
        /// </summary>
        private void UpdateSequence()
        {
            int i = 1;
            foreach (var itemWrapper in this.ItemsSource)
            {
                itemWrapper.Sequence = i;
                ++i;
            }
        }

        public Visibility IsVALVORIADivision
        {
            get
            {
                // The VALVORIA panel is shown only for terminals whose division is exactly "VALVORIA".
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public string Note { get; set; }
        public List<string> ListPromotionApplied { get; set; }
        /// <summary>
        /// Computed from ReceiptNumberInfo on each read, so the ReceiptNumberInfo setter raises a
        /// change notification for it after a new receipt is loaded.
        /// </summary>
        public string CustomerMembership
        {
            get
            {
                return ReceiptNumberInfo.SaleReceiptVO.membershipInfo;
            }
        }
        /// <summary>
        /// Holds the same object as ReceiptNumberInfo.SaleReceiptVO. The online loader writes
        /// fetched item and payment lists back onto it, which caches them for later loads of that
        /// object.
        /// </summary>
        public saleReceiptVO SaleReceiptInfo { get; private set; }
        private bool b_AllowPrintReceipt;
        /// <summary>
        /// Set from the P_Receipt authorization when the view model is constructed.
        /// </summary>
        private bool AllowPrintReceipt
        {
            get
            {
                return this.b_AllowPrintReceipt;
            }
            set
            {
                this.b_AllowPrintReceipt = value;
                this.NotifyOfPropertyChange(() => this.AllowPrintReceipt);
            }
        }

        /// <summary>
        /// Danh sách hàng hóa đã bán
        /// </summary>
        public ObservableCollection<ItemWrapper> ItemsSource { get; set; }

        /// <summary>
        /// Danh sách các hình thức thanh toán
        /// </summary>
        public ObservableCollection<PaymentParam> PaymentList { get; private set; }

        /// <summary>
        /// Catalog service
        /// </summary>
        private ICatalogService catalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
        private ReceiptNumberInfo _ReceiptNumberInfo;

        private bool _AllStatus;
        public bool AllStatus
        {
            get { return _AllStatus; }
            set
            {
                _AllStatus = value;
                this.NotifyOfPropertyChange(() => AllStatus);
            }
        }

        /// <summary>
        /// Chosen once in the constructor from Constants.POS_SHOW_DETAIL_ITEM: rows expand when
        /// selected, or details stay collapsed.
        /// </summary>
        public DataGridRowDetailsVisibilityMode ShowDetailItemVis { get; set; }

        public DisplaySalesReceiptModel()
        {
            AllStatus = false;
            ItemsSource = new ObservableCollection<ItemWrapper>();
            PaymentList = new ObservableCollection<PaymentParam>();

            if (Constants.POS_SHOW_DETAIL_ITEM)
            {
                ShowDetailItemVis = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else
            {
                ShowDetailItemVis = DataGridRowDetailsVisibilityMode.Collapsed;
            }

            CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            // Asks the security service whether the current user holds the P_Receipt operation.
            AllowPrintReceipt = securityService.Authorize(ListOperationName_New.P_Receipt);

            // Channel "P" selects the pharmacy panels and any other channel the retail ones. Both
            // visibility properties are notified in either branch.
            if (Config.GetInstance.Terminal.Channel.Equals("P"))
            {
                pharmacyMode = true;
                NotifyOfPropertyChange(() => PharmacyModeV);
                NotifyOfPropertyChange(() => RetailModeV);
            }
            else
            {
                pharmacyMode = false;
                NotifyOfPropertyChange(() => PharmacyModeV);
                NotifyOfPropertyChange(() => RetailModeV);
            }
        }

        public ReceiptNumberInfo ReceiptNumberInfo
        {
            get
            {
                return _ReceiptNumberInfo;
            }

            // The setter is the entry point that loads a receipt into the view.
            set
            {
                this._ReceiptNumberInfo = value;

                // Note and promotions are cleared before the null check. Assigning null, or a
                // receipt without SaleReceiptVO, blanks them but leaves the previous items and
                // payments in place.
                this.Note = string.Empty;
                this.ListPromotionApplied = null;
                if (this._ReceiptNumberInfo != null && this._ReceiptNumberInfo.SaleReceiptVO != null)
                {
                    var presenter = Application.Current.MainWindow.DataContext;

                    // Only an explicit true takes the remote path; any other value loads from the
                    // local PoS store.
                    if (this._ReceiptNumberInfo.IsGetDataFromRemote == true)
                    {
                        // Load sales receipt from remote service
                        this.SaleReceiptInfo = this._ReceiptNumberInfo.SaleReceiptVO;
                        LoadSaleReceiptOnline();
                    }
                    else
                    {
                        // Load sales receipt from database PoS
                        this.SaleReceiptInfo = this._ReceiptNumberInfo.SaleReceiptVO;
                        LoadSaleReceiptLocal();
                    }
                    this.NotifyOfPropertyChange(() => this.SaleReceiptInfo);
                    this.NotifyOfPropertyChange(() => this.CustomerMembership);
                    // Read after loading, so the note comes from the same SaleReceiptVO that
                    // supplied the items.
                    this.Note = this.SaleReceiptInfo.note;
                    this.NotifyOfPropertyChange(() => this.Note);
                    this.NotifyOfPropertyChange(() => this.CustomerMembership);
                    // An empty promotionInfo leaves ListPromotionApplied null. Otherwise the text
                    // is first read as a JSON array of PromotionAppliedWrapper, and each entry's
                    // Display is added.
                    if(!string.IsNullOrEmpty(this.SaleReceiptInfo.promotionInfo))
                    {
                        this.ListPromotionApplied = new List<string>();
                        try
                        {
                            var _lstResult = JsonConvert.DeserializeObject<BindableCollection<PromotionAppliedWrapper>>(this.SaleReceiptInfo.promotionInfo);
                            // A JSON literal null deserializes to null and leaves the list empty
                            // but not null.
                            if(_lstResult != null)
                            {
                                foreach(var item in _lstResult)
                                {
                                    this.ListPromotionApplied.Add(item.Display);
                                }
                            }
                            
                        }
                        catch(Exception ex)
                        {
                            // Text that is not valid JSON is treated as plain lines: "A\nB" gives
                            // the two entries "A" and "B".
                            var _arr = this.SaleReceiptInfo.promotionInfo.Split('\n');
                            foreach ( var item in _arr)
                            {
                                this.ListPromotionApplied.Add(item);
                            }
                        }
                        
                    }
                    // Raised on every load with a receipt, so the view also drops promotions from
                    // the previous receipt.
                    this.NotifyOfPropertyChange(() => this.ListPromotionApplied);
                    this.UpdateSequence();     
                }
            }
        }

        /// <summary>
        /// Clears and refills the existing ItemsSource and PaymentList instances, so bound views
        /// see collection changes. An exception is logged, not rethrown, and any rows added before
        /// it stay.
        /// </summary>
        private void LoadSaleReceiptOnline()
        {
            this.ItemsSource.Clear();
            this.PaymentList.Clear();
            try
            {
                // Pre-incremented below, so the first item gets sequence 1.
                int sequence = 0;

                if (this.SaleReceiptInfo != null)
                {
                    ISSMSaleService saleService = CALDAVIOUnityContainer.Current.GetInstance<ISSMSaleService>();
                    // Load detail of sale receipt
                    if (this.SaleReceiptInfo.saleReceiptItemList == null || this.SaleReceiptInfo.saleReceiptItemList.Count() == 0)
                    {
                        saleReceiptSCO saleReceiptCriteria = new saleReceiptSCO()
                        {
                            saleReceiptId = this.SaleReceiptInfo.saleReceiptId,
                            saleReceiptIdSpecified = true,
                            channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel
                        };

                        this.SaleReceiptInfo.saleReceiptItemList = saleService.searchSalesReceiptItem(saleReceiptCriteria);
                    }

                    if (this.SaleReceiptInfo.saleReceiptItemList != null)
                    {
                        foreach (var saleItem in this.SaleReceiptInfo.saleReceiptItemList)
                        {
                            var itemWrapper = new ItemWrapper();
                            itemWrapper.SKU = saleItem.sku;
                            // One catalog lookup per sold item, used only for its UPC.
                            var item = catalogService.GetItemByCode(saleItem.sku);
                            itemWrapper.Upc = item.upc;
                            itemWrapper.Sequence = ++sequence;
                            itemWrapper.OrgPriceVND = saleItem.priceVnd;
                            itemWrapper.OrgPriceUSD = saleItem.priceUsd;
                            itemWrapper.CostVND = saleItem.costVnd;
                            itemWrapper.CostUSD = saleItem.costUsd;
                             
                            if (saleItem.salemanCodes != null && saleItem.salemanCodes.Any())
                            {
                                // Codes are joined in reverse order, e.g. ["A","B","C"] gives "C,
                                // B, A". An empty array leaves ListBA unset.
                                itemWrapper.ListBA = saleItem.salemanCodes.Aggregate((b1, b2) => b2 + ", " + b1);
                            }

                            // Items without itemVO, and SKUs containing the free-voucher prefix,
                            // take their name from the sale line's description instead of the
                            // catalog English name and image.
                            if (saleItem.itemVO != null && !saleItem.sku.Contains(Constants.PREFIX_FREE_VOUCHER))
                            {
                                itemWrapper.ItemName = saleItem.itemVO.itemNameEn;
                                itemWrapper.ImagePath = saleItem.itemVO.imagePath1;
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(itemWrapper.ItemName))
                                {
                                    itemWrapper.ItemName = saleItem.description;
                                }
                            }
                            itemWrapper.SellPriceVND = saleItem.changePriceVnd;
                            // Casting through long drops any fractional part, so a quantity of 2.7
                            // becomes 2.
                            itemWrapper.Quantity = (decimal)(long)saleItem.quantity;
                            // discountType 0 stores the discount as a percentage and 1 as an
                            // amount. Any other value sets neither.
                            if (saleItem.discountType == 0)
                            {
                                itemWrapper.DiscountPercent = saleItem.discount;
                            }
                            else if (1 == saleItem.discountType)
                            {
                                itemWrapper.DiscountAmount = saleItem.discount;
                            }

                            itemWrapper.Note = saleItem.note;

                            this.ItemsSource.Add(itemWrapper);
                        }
                    }

                    // Payments are fetched by receipt number only when the receipt carries none,
                    // and the result is stored back on it.
                    if (this.SaleReceiptInfo.paymentList == null || this.SaleReceiptInfo.paymentList.Count() == 0)
                    {
                        this.SaleReceiptInfo.paymentList = saleService.getPaymentByReceiptNumber(this.SaleReceiptInfo.receiptNumber);
                    }

                    if (this.SaleReceiptInfo.paymentList != null && this.SaleReceiptInfo.paymentList.Count() > 0)
                    {
                        // Only the detail lines of the first payment entry are shown; further
                        // entries in paymentList are not read.
                        if (SaleReceiptInfo.paymentList[0].paymentDetailVOs != null)
                        {
                            foreach (var payment in SaleReceiptInfo.paymentList[0].paymentDetailVOs)
                            {
                                PaymentParam item = new PaymentParam { Amount = payment.amount, Description = "", Note = payment.paymentDetail, PaymentTypeID = payment.paymentTypeId };
                                this.PaymentList.Add(item);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The error goes to the log at level 1, and the view keeps whatever was loaded so
                // far.
                logWriter.Write(string.Format("DisplaySalesReceiptModel::LoadSaleReceiptOnline() throw exception [{0}]", ex.ToString()), "General", 1);
            }

            // PaymentList gets no property notification here because its instance is unchanged, so
            // collection events already reach the view.
            this.NotifyOfPropertyChange(() => this.ItemsSource);
        }

        /// <summary>
        /// Unlike the online path, this builds new collections through PrintReceiptUtilities and
        /// swaps them in. ItemsSource and PaymentList therefore become new instances, and both
        /// properties must be notified for bindings to follow.
        /// </summary>
        private void LoadSaleReceiptLocal()
        {
            ObservableCollection<ItemWrapper> _ItemsSource = new ObservableCollection<ItemWrapper>();
            ObservableCollection<PaymentParam> _PaymentList = new ObservableCollection<PaymentParam>();
            PrintReceiptUtilities.LoadSaleReceiptLocal(this.SaleReceiptInfo, ref _ItemsSource, ref _PaymentList);

            this.ItemsSource = _ItemsSource;
            this.NotifyOfPropertyChange(() => this.ItemsSource);

            this.PaymentList = _PaymentList;
            this.NotifyOfPropertyChange(() => this.PaymentList);
        }

        /// <summary>
        /// Delegates the full-screen toggle to the main view.
        /// </summary>
        public void MainFullScreen()
        {
            this.MainView.MainFullScreen();
        }

        /// <summary>
        /// Receives key event arguments as an object. Anything that is not KeyEventArgs, and any
        /// key other than F11, is ignored.
        /// </summary>
        public void KeyUp(Object obj, Object source)
        {
            var evt = obj as KeyEventArgs;
            if (evt != null)
            {
                if (evt.Key == Key.F11)
                {
                    MainFullScreen();
                }
            }
        }

        /// <summary>
        /// Expects the loaded view to be a DisplaySalesReceipt and gives keyboard focus to its F11
        /// button.
        /// </summary>
        public void OnLoad(object e)
        {
            ((UIElement)(e as DisplaySalesReceipt).m_btnF11).Focus();
        }

        /// <summary>
        /// Prints from the current receipt, item rows and payment list, so the output matches what
        /// the view shows.
        /// </summary>
        public void Open_PrintDlg()
        {
            PrintReceiptUtilities.PrintReceipt(this.SaleReceiptInfo, this.ItemsSource, this.PaymentList);
        }

    }
}
