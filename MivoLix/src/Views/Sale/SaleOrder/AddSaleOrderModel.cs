/*
 * Backs a sales-order entry tab. The user types, scans or picks SKUs, and each one is looked up in
 * the local database for its name, store stock and current price. After a lot number is confirmed,
 * the line is inserted at the top of ItemsSource. Changes to the lines, customer, fees or discount
 * are pushed through UpdateOrderInfo and UpdateBill, which recompute SubTotal, BillDiscount and
 * Total in BillInfo. Choosing a customer also reads that customer's debit and discount from
 * promotion.xml, loaded once in the constructor, and a family of rule predicates answers questions
 * about the current lines and customer. Saving reads one XML file of orders, appends a new order
 * or updates the one with the same order number, and rewrites the whole file.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Serialization;
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Models.Sales;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfInventoryService;

#endregion

namespace MivoLix.Views.Sale.SaleOrder
{
    internal partial class AddSaleOrderModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase,ICustomerSelectionChanged
    {
        #region Fields

        /// <summary>
        /// Backing field for the grid's selected row; the setter uses it to hook that row's change
        /// event.
        /// </summary>
        private ItemWrapper _SelectedItem;
        /// <summary>
        /// Discount percent taken from the matching customer node in promotion.xml by the
        /// CustomerCode setter, and reset to 0 when no node matches.
        /// </summary>
        private decimal DiscountPersentBaseCustomer;

        private string _OrderNumber;
        /// <summary>
        /// Resolved from the container when the model is built; it is used to generate order
        /// numbers, in the constructor and again in SaveNew after each save.
        /// </summary>
        private readonly IMasterLocalService masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
        /// <summary>
        /// Debit of the current customer as read from promotion.xml; zero when the customer has no
        /// node there.
        /// </summary>
        private decimal _customerDebit;
        /// <summary>
        /// TransportFee, OtherFee and VAT are absolute amounts added to the bill in UpdateBill, so
        /// VAT here is a money value, not a rate.
        /// </summary>
        private decimal _transportFee;
        private decimal _otherFee;
        private decimal _vat;
        /// <summary>
        /// Holds promotion.xml after the constructor loads it; the CustomerCode setter searches it
        /// on every assignment.
        /// </summary>
        private readonly XmlDocument m_docDemo=new XmlDocument();
        #endregion

        /// <summary>
        /// Decides what SaveSaleOrder does: true appends a new order to the file, false updates the
        /// saved order whose OrderNumber matches.
        /// </summary>
        public bool IsAddNew { get; set; }
        #region Salesman region
        public ObservableCollection<Person> LstSalesman { get; set; }
        public Person SelectedSalesman { get; set; }
        #endregion

        #region Dates
        public DateTime OrderDate { get; set; }
        public DateTime? CancelDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        #endregion

        /// <summary>
        /// Order lines bound to the grid, newest at index 0. SaveNew replaces this collection and
        /// must reattach ItemsSource_CollectionChanged, or removals stop updating the totals.
        /// </summary>
        public BindableCollection<ItemWrapper> ItemsSource { get; set; }
        public int DiscountTimes { get; set; }
        public int FreeProductTimes { get; set; }
        public int DiscountAmountTimes { get; set; }

        #region Variables would you like to pass into Save Action

        public string SelectedStatus { get; set; }
        public string SelectedShippingMethod { get; set; }
        public string SelectedPaymentTerm { get; set; }
        public string SelectedPaymentBy { get; set; }
        public string Description { get; set; }

        #endregion
        #region Fields
        //Not in use
        public Dictionary<string, decimal> listRunTimePr { get; set; }
        public Dictionary<string, decimal> listRunTimePrOld { get; set; }
        public string IDRunPromotion { get; set; }
        public Dictionary<string, string> listIDPromotion { get; set; }
        public Dictionary<string, int> listIDRollback { get; set; }

        #endregion

        public ItemWrapper SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;

                // Hooking the selected line makes edits to it, such as a new quantity or price,
                // recompute the subtotal through _SelectedItem_CustomPropertyChanged; the handler
                // is attached on each assignment and this class never detaches it.
                if (_SelectedItem != null)
                {
                    _SelectedItem.CustomPropertyChanged += _SelectedItem_CustomPropertyChanged;
                }

                // A null selection, as happens when the selected row leaves the grid, triggers a
                // full recompute of subtotal, discount and total.
                if (_SelectedItem == null)
                {
                    UpdateOrderInfo();
                    UpdateBill();
                }
            }
        }

        /// <summary>
        /// Only clears BonusTime and always reports success.
        /// </summary>
        public bool RefreshRule()
        {
            BonusTime = 0;
            return true;
        }

        public bool IsMembership(string membership)
        {
            return false;
        }

        /// <summary>
        /// Sums line quantities either for every line (null argument) or only for lines whose SKU
        /// is in the comma-separated list. Example: lines A qty 2 and B qty 3 with list "A,B" give
        /// 5, and a null list gives 5 too.
        /// </summary>
        public int CountQtyOfItem(string listSku = null)
        {
            decimal totalQuantity = 0;
            try
            {
                if (listSku != null)
                {
                    // SKUs are compared with exact, case-sensitive Equals and are not trimmed, so
                    // "A, B" searches for " B". A SKU listed twice, as in "A,A", counts that line
                    // twice.
                    var lstSKU = listSku.Split(',');
                    for (int i = 0; i < lstSKU.Length; i++)
                    {
                        string item = lstSKU[i];
                        foreach (ItemWrapper _item in ItemsSource)
                        {
                            if (_item.SKU.Equals(item))
                            {
                                totalQuantity += _item.Quantity;
                            }
                        }
                    }
                }
                else
                {
                    foreach (ItemWrapper item in ItemsSource)
                    {
                        totalQuantity += item.Quantity;
                    }
                }
                // The decimal total is truncated, so quantities 2.5 and 1 give 3.
                return (int)totalQuantity;
            }
            catch (Exception)
            {
                // Any failure, for example a line whose SKU is null, is reported as -1 rather than
                // thrown.
                return -1;
            }
        }

        /// <summary>
        /// Adds up each line's Amount and compares that sum, on the left, with the threshold using
        /// the given operator. Example: lines of 300,000 and 200,000 with "&gt;=" and 450,000
        /// evaluate 500,000 &gt;= 450,000 and return true.
        /// </summary>
        public bool HasBuyEnoughOrderSubTotal(decimal orderSubTotal, string expression)
        {
            decimal subTotal = 0;
            foreach (ItemWrapper item in ItemsSource)
            {
                subTotal = subTotal + item.Amount;
            }
            try
            {
                switch (expression)
                {
                    case "==":
                        return subTotal == orderSubTotal;
                    case "!=":
                        return subTotal != orderSubTotal;
                    case "<=":
                        return subTotal <= orderSubTotal;
                    case ">=":
                        return subTotal >= orderSubTotal;
                    case "<":
                        return subTotal < orderSubTotal;
                    case ">":
                        return subTotal > orderSubTotal;
                    // An operator string outside the six listed, such as "=", returns false.
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool HasBuyEnoughCost(decimal costDefault, string expression)
        {
            return false;
        }

        public bool HasBuyEnoughPrice(decimal priceDefault, string expression)
        {
            return false;
        }

        public bool HasBuyEnoughQty(int defaultQty, string expression)
        {
            return false;
        }

        public bool HasBuyEnoughQtyOfItem(int defaultQty, string expression, string sku)
        {
            return false;
        }

        public bool HasBuyEnoughItem(string listSku)
        {
            return false;
        }

        public bool HasEnoughReferalNum(int defaultRefNum, string expression)
        {
            return true;
        }

        /// <summary>
        /// True when any line's ItemName equals the argument after trimming the argument only. The
        /// comparison is exact and case-sensitive, and a null name returns false.
        /// </summary>
        public bool IsItem(string itemName)
        {
            try
            {
                if (itemName != null)
                {
                    foreach (ItemWrapper item in ItemsSource)
                    {
                        if (item.ItemName.Equals(itemName.Trim()))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// The level list is split on commas without trimming or dropping empty entries. The
        /// current customer's level is fetched from PoSHelper on each call, and any exception,
        /// including a null list, yields false.
        /// </summary>
        public bool IsOnMembershipLevel(string str_listMembershipLevel)
        {
            bool result = false;
            try
            {
                var arr = str_listMembershipLevel.Split(',');
                if (arr.Contains(CustomerMembershipLevel))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same rule as IsOnMembershipLevel, matched against the membership code looked up for the
        /// current customer.
        /// </summary>
        public bool IsOnMembership(string str_listMembership)
        {
            bool result = false;
            try
            {
                var arr = str_listMembership.Split(',');
                if (arr.Contains(CustomerMembership))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same rule as IsOnMembershipLevel, matched against the customer group looked up for the
        /// current customer.
        /// </summary>
        public bool IsOnCustomerGroup(string str_listCustomerGroup)
        {
            bool result = false;
            try
            {
                var arr = str_listCustomerGroup.Split(',');
                if (arr.Contains(Customer_Group))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// True as soon as one line's Department appears in the list. Empty entries are dropped, so
        /// "A,,B" means {A, B}, but entries are not trimmed. An empty list, an empty order or a
        /// null argument gives false.
        /// </summary>
        public bool IsOnDepartment(string str_listDeparment)
        {
            bool result = false;
            try
            {
                string[] arrDepartment = str_listDeparment.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (ItemWrapper item in ItemsSource)
                {
                    if (arrDepartment.Contains(item.Department))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same any-line rule as IsOnDepartment, applied to each line's SubDepartment.
        /// </summary>
        public bool IsOnSubDepartment(string str)
        {
            bool result = false;
            try
            {
                string[] arr = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (ItemWrapper item in ItemsSource)
                {
                    if (arr.Contains(item.SubDepartment))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same any-line rule as IsOnDepartment, applied to each line's Class; OnSearchSKU fills
        /// Class from the item's function_code.
        /// </summary>
        public bool IsOnClass(string str)
        {
            bool result = false;
            try
            {
                string[] arr = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (ItemWrapper item in ItemsSource)
                {
                    if (arr.Contains(item.Class))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Same any-line rule as IsOnDepartment, applied to each line's SubClass.
        /// </summary>
        public bool IsOnSubClass(string str)
        {
            bool result = false;
            try
            {
                string[] arr = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (ItemWrapper item in ItemsSource)
                {
                    if (arr.Contains(item.SubClass))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Same any-line rule as IsOnDepartment, applied to each line's Brand, which OnSearchSKU
        /// fills from brand_code.
        /// </summary>
        public bool IsOnBrand(string str)
        {
            bool result = false;
            try
            {
                string[] arr = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (ItemWrapper item in ItemsSource)
                {
                    if (arr.Contains(item.Brand))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool IsOnBirthday(string str)
        {
            return true;
        }

        /// <summary>
        /// Parses both bounds with the vi-VN culture, which reads numeric dates day first. The
        /// current time must lie strictly between them: a start at or after now, or an end at or
        /// before now, gives false, and so does an unparsable string.
        /// </summary>
        public bool IsValidateDate(string str_from, string str_till)
        {
            bool result=true;
            try
            {
                var from = DateTime.Parse(str_from, new CultureInfo("vi-VN"), DateTimeStyles.None);
                var to =DateTime.Parse(str_till, new CultureInfo("vi-VN"), DateTimeStyles.None);
                if (from >= DateTime.Now || to  <= DateTime.Now)
                {
                    result= false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Parses with the current culture and allows the bounds themselves. A time-only string
        /// such as "08:00" parses onto today's date, so "08:00" to "17:30" checks whether the
        /// current time of day falls in that span today.
        /// </summary>
        public bool IsValidateTime(string str_from, string str_till)
        {
            bool result=true;
            try
            {
                var from = DateTime.Parse(str_from);
                var to = DateTime.Parse(str_till);
                if (from > DateTime.Now || to  < DateTime.Now)
                {
                    result= false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Show total amount and quantity current bill
        /// </summary>
        public void ShowMessageConfirmForAccumulation()
        {
            // "{0:0,0}" groups thousands with the current culture's separator, so 1234567 shows as
            // 1,234,567 under a comma-grouping culture.
            var mess = "Your total amount up to now is " + string.Format("{0:0,0}", BillInfo.SubTotal) + " (VND)";
            decimal totalQuantity = 0;
            foreach (ItemWrapper item in ItemsSource)
            {
                totalQuantity += item.Quantity;
            }
            mess += "\nYour total item quantity up to now is " + totalQuantity.ToString();
            DialogHelper.ShowWarningMessage(mess);
        }
        /// <summary>
        /// Is on display mark by list display mark string
        /// </summary>
        /// <param name="str_listDisplayMark">List display mark string</param>
        /// <returns>true if the display mark is in the list; false otherwise</returns>
        public bool IsOnDisplayMark(string str_listDisplayMark)
        {
            bool result = false;
            try
            {
                // Splits on commas without trimming or removing empty entries; the customer's
                // display mark is looked up from PoSHelper for the current CustomerCode.
                var arr = str_listDisplayMark.Split(',');
                if (arr.Contains(DisplayMark))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        public bool IsFromInventories(string p_inventoryCodes)
        {
            return false;
        }
        /// <summary>
        /// Writes through the ISaleModel interface so the value reaches that interface's members;
        /// all three counters receive the same number.
        /// </summary>
        public void SetPromotionTime(int time)
        {
            ((ISaleModel)this).DiscountAmountTimes = time;
            ((ISaleModel)this).DiscountTimes = time;
            ((ISaleModel)this).FreeProductTimes = time;
        }
        public void ResetPromotionTime()
        {
            ((ISaleModel)this).DiscountAmountTimes = 0;
            ((ISaleModel)this).DiscountTimes = 0;
            ((ISaleModel)this).FreeProductTimes = 0;
        }
        /// <summary>
        /// Runs each non-null selected stock item through the same path as a typed SKU, so a
        /// lot-number dialog opens once per item. Exceptions are swallowed, which leaves any items
        /// already added before the failure in the order.
        /// </summary>
        public void OnSelectedSKU(stockItemVO[] p_Collection)
        {
            try
            {
                if (p_Collection != null)
                {
                    DoActivate();
                    foreach (var item in p_Collection)
                    {
                        if (item != null)
                        {
                            SKU = item.itemVO.sku;
                            NotifyOfPropertyChange(() => SKU);
                            OnSearchSKU(null);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any change on the selected line re-sums the subtotal; because UpdateOrderInfo reassigns
        /// BillDiscount, Total is refreshed as well.
        /// </summary>
        private void _SelectedItem_CustomPropertyChanged(object sender, string p_strPropertyName)
        {
            UpdateOrderInfo();
        }

        /// <summary>
        /// Holds subtotal, discount and total for the order; it is created in the constructor
        /// before anything reads Total, SubTotal or BillDiscount.
        /// </summary>
        public BillTotal BillInfo { get; set; }
        public decimal Total
        {
            get { return BillInfo.Total; }
            protected set { BillInfo.Total = value; }
        }
        public decimal SubTotal
        {
            get { return BillInfo.SubTotal; }
            set
            {
                BillInfo.SubTotal = value;
                NotifyOfPropertyChange(() => SubTotal);
            }
        }
        public decimal BillDiscount
        {
            // A non-zero DiscountPercent takes precedence over the stored amount. Example: 10
            // percent of a 200,000 subtotal gives 20,000; with percent 0 the stored DiscountAmount
            // is returned.
            get
            {
                if (0 != BillInfo.DiscountPercent)
                {
                    return BillInfo.DiscountPercent * BillInfo.SubTotal / 100;
                }
                else
                {
                    return BillInfo.DiscountAmount;
                }
            }
            set
            {
                // Whatever is assigned is stored as DiscountAmount, and UpdateBill then folds it
                // into Total.
                BillInfo.DiscountAmount = value;
                NotifyOfPropertyChange(() => BillDiscount);
                UpdateBill();
            }
        }

        /// <summary>
        /// Re-sums every line's Amount into SubTotal, then assigns BillDiscount to itself. For a
        /// percent discount this stores the amount for the new subtotal, for example 10 percent of
        /// 350,000 stores 35,000. Through the setter it also calls UpdateBill, so Total is current
        /// when this returns.
        /// </summary>
        private void UpdateOrderInfo()
        {
            decimal subTotal = 0;
            foreach (ItemWrapper item in ItemsSource)
            {
                subTotal = subTotal + item.Amount;
            }
            SubTotal = subTotal;
            BillDiscount = BillDiscount;
        }
        public string OrderNumber
        {
            get
            {
                return _OrderNumber;
            }
            set
            {
                _OrderNumber = value;

            }
        }
        public CustomerHelper CustomerHelperObj { get; private set; }
        /// <summary>
        /// Storing a code also loads that customer's debit and discount from promotion.xml and
        /// recomputes the bill, so every customer change should go through this setter.
        /// </summary>
        public string CustomerCode
        {
            get { return CustomerHelperObj.CustomerID; }
            set
            {
                CustomerHelperObj.CustomerID = value;
                XmlNode xmlitem = null;
                // Takes the first promotions/customers/customer node whose code attribute equals
                // the new value; a null code is compared as an empty string.
                var customerNodes = m_docDemo.SelectNodes("promotions/customers/customer");
                if (customerNodes != null)
                {
                    foreach (XmlNode node in customerNodes)
                    {
                        var codeAttribute = node.Attributes != null ? node.Attributes["code"] : null;
                        if (codeAttribute != null && codeAttribute.Value == (value ?? string.Empty))
                        {
                            xmlitem = node;
                            break;
                        }
                    }
                }
                if (xmlitem != null)
                {
                    // Both attributes are parsed with the current culture; a missing or
                    // non-numeric debit or discount attribute throws out of the setter.
                    CustomerDebit = decimal.Parse(xmlitem.Attributes["debit"].Value);
                    DiscountPersentBaseCustomer = decimal.Parse(xmlitem.Attributes["discount"].Value);
                }
                else
                {
                    // No matching node clears the debit and the customer discount to zero.
                    CustomerDebit = decimal.Zero;
                    DiscountPersentBaseCustomer = 0;
                }


                NotifyOfPropertyChange(() => CustomerCode);
                NotifyOfPropertyChange(() => CustomerDebit);
                NotifyOfPropertyChange(() => BillDiscount);
                // Subtotal, discount and total are recomputed after the customer changes.
                UpdateOrderInfo();
                UpdateBill();
            }
        }
        
        public string CustomerName
        {
            get { return CustomerHelperObj.CustomerName; }
            set
            {
                CustomerHelperObj.CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
        }
        public decimal CustomerDebit
        {
            get
            {
                return _customerDebit;
            }
            set
            {
                _customerDebit = value;
                NotifyOfPropertyChange(() => CustomerDebit);
                
            }
        }

        public decimal TransportFee
        {
            get { return _transportFee; }
            set
            {
                _transportFee = value;
                NotifyOfPropertyChange(() => TransportFee);
                UpdateBill();
            }
        }
        public decimal OtherFee
        {
            get { return _otherFee; }
            set
            {
                _otherFee = value;
                NotifyOfPropertyChange(() => OtherFee);
                UpdateBill();
            }
        }
        public decimal VAT
        {
            get { return _vat; }
            set
            {
                _vat = value;
                NotifyOfPropertyChange(() => VAT);
                UpdateBill();
            }
        }
        public string SKU { get; set; }


        public bool UpdateBill()
        {
            // Total = SubTotal + TransportFee + OtherFee + VAT - BillDiscount. Example: 500,000 +
            // 30,000 + 10,000 + 50,000 - 20,000 = 570,000. The method always returns true.
            BillInfo.Total = (SubTotal + TransportFee) + OtherFee + VAT - BillDiscount;
            NotifyOfPropertyChange(() => Total);
            return true;
        }

        public string CustomerMembership
        {
            // Each read asks PoSHelper for the current code and caches nothing. Bindings therefore
            // update only when NotifyOfPropertyChange is raised for it after a customer change.
            get { return PoSHelper.SearchCustomerMembership(CustomerCode); }
        }

        /// <summary>
        /// Reads LevelName from the membership record PoSHelper returns for the current code, on
        /// every access.
        /// </summary>
        public string CustomerMembershipLevel
        {
            get { return PoSHelper.SearchCustomerMembershipInfo(CustomerCode).LevelName; }
        }

        public string Customer_Group
        {
            get { return PoSHelper.SearchCustomerGroup(CustomerCode); }
        }
        public string DisplayMark
        {
          get { return PoSHelper.SearchDisplayMark(CustomerCode); }
        }
        /// <summary>
        /// Relative path resolved against the process working directory; all orders for all
        /// customers share this one file.
        /// </summary>
        private string xmlSaleOrderPath = "XmlData/SavedSaleOrder/SavedSaleOrder.xml";
        public AddSaleOrderModel()
            : base()
        {
            // Every new instance starts as a new order. The check on IsAddNew below therefore
            // always generates an order number here.
            IsAddNew = true;

            BillInfo = new BillTotal { };
            // Order and delivery dates both start at the same current time from PoSHelper.
            OrderDate = DeliveryDate = PoSHelper.GetCurrentDateTime();
            LstSalesman = new ObservableCollection<Person>();
            RefreshLstSalesman();
            NotifyOfPropertyChange(() => OrderDate);
            NotifyOfPropertyChange(() => DeliveryDate);
            ItemsSource = new BindableCollection<ItemWrapper>();
            // Needed so removing lines recomputes the totals; additions are handled by
            // OnSearchSKU.
            ItemsSource.CollectionChanged += ItemsSource_CollectionChanged;
            if (IsAddNew)
            {
                OrderNumber = masterLocalService.GenerateID("SO", Config.GetInstance.Store.DBCode, 13);
            }
            NotifyOfPropertyChange(() => OrderNumber);
            // CustomerCode and CustomerName read and write through this helper, so it must exist
            // before either is used.
            CustomerHelperObj = new CustomerHelper();
            // Loads promotion.xml from a relative path; a missing or malformed file makes the
            // constructor throw.
            m_docDemo.Load("promotion.xml");
        }

        protected void ItemsSource_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Additions do nothing here because OnSearchSKU recomputes after inserting; only
                // removals trigger UpdateOrderInfo and UpdateBill.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    UpdateOrderInfo();
                    UpdateBill();
                    break;
                default:
                    break;
            }
        }

        public void On_PreviewKeyDownDataGrid(KeyEventArgs p_EventArg, DataGrid p_Source)
        {
            // On Delete, removes from the order each ItemWrapper in the selected line's
            // DependencyList, which OnSearchSKU fills when a line is added with a parent. Each
            // removal raises a Remove change, so totals are recomputed once per removed line.
            // Entries that are not ItemWrapper are skipped, and Handled stays false so the key
            // still reaches the grid.
            if (p_EventArg.Key == Key.Delete)
            {
                if (SelectedItem != null)
                {
                    foreach (var dependency in SelectedItem.DependencyList)
                    {
                        try
                        {
                            var item = dependency as ItemWrapper;
                            if (item != null)
                            {
                                ItemsSource.Remove(item);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callback from the customer search dialog. It assigns the code through the setter, which
        /// loads promotion data and recomputes totals, then refreshes the looked-up customer
        /// fields. p_boolCloseMe is left as passed.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_boolCloseMe)//When SelectCustomer
        {
            CustomerCode = p_strCode;
            NotifyOfPropertyChange(() => CustomerName);
            NotifyOfPropertyChange(() => CustomerMembership);
            NotifyOfPropertyChange(() => CustomerMembershipLevel);
            NotifyOfPropertyChange(() => Customer_Group);

        }

        /// <summary>
        /// Clears the old list and then replaces it with a new collection of staff returned for
        /// Constants.STAFF_TITLE_BA. Because the instance changes, the final notification is what
        /// makes bindings follow the new list.
        /// </summary>
        private void RefreshLstSalesman()
        {
            LstSalesman.Clear();
            var user=BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IUserLocalService>();
            var staffs = user.SearchStaffByTitle(Constants.STAFF_TITLE_BA);
            LstSalesman = new BindableCollection<Person>();
            if (staffs != null && staffs.Count() > 0)
            {
                foreach (staff_tbl tbl in staffs)
                {
                    var emp = new Person(tbl);
                    LstSalesman.Add(emp);
                }
            }
            NotifyOfPropertyChange(() => LstSalesman);
        }

        /// <summary>
        /// Enter in the SKU box runs the lookup; setting Handled stops the key from being processed
        /// further.
        /// </summary>
        public void Search(KeyEventArgs p_EventArg)
        {
            if (p_EventArg != null)
            {
                if (Key.Return == p_EventArg.Key)
                {
                    p_EventArg.Handled = true;
                    OnSearchSKU(null);
                }
            }
        }

        /// <summary>
        /// Looks up the typed SKU and builds a line from item, stock and price data. Unless the
        /// lot-number dialog is cancelled, it then inserts the line at the top of the order,
        /// optionally linking it to p_Parent's DependencyList. The SKU box is cleared afterwards
        /// and totals are recomputed even when the SKU is blank.
        /// </summary>
        private void OnSearchSKU(ItemWrapper p_Parent,bool p_IsSKUPromotion=false)
        {
            // The SKU is normalised through PoSHelper before lookup; a blank result skips straight
            // to the recompute at the end.
            SKU = PoSHelper.GetCodeFromMeargedValue(SKU);
            if (!string.IsNullOrWhiteSpace(SKU))
            {
                var newItem = new ItemWrapper();

                var l_strStoreID = BriviRen.Framework.Config.GetInstance.Store.ID;
                using (var l_ctx = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var l_ItemsTbl = l_ctx.item_tbl;
                    var l_inventories_tbl = l_ctx.inventory_tbl;
                    var l_inventory_detail_tbl = l_ctx.inventory_detail_tbl;
                    var l_price_tbl = l_ctx.price_tbl;
                    var first = l_ItemsTbl.Where(i => i.sku == SKU);
                    var five = first.Select(i => new
                    {
                        i.sku,
                        i.description,
                        i.item_name_en,
                        i.image_path_1,
                        ItemDeleted = i.delete_flag,
                        i.function_code,
                        i.brand_code
                    });
                    var fix = Config.GetInstance.POS;
                    var currentDateTime = PoSHelper.GetCurrentDateTime();
                    if (five != null)
                    {
                        // Real item data is used only when exactly one item row has this SKU. Zero
                        // or several rows fall through to a placeholder line carrying just the
                        // SKU.
                        if (1 == five.Count())
                        {
                            bool isOutOfStock = false;
                            // Stock is read from the first inventory detail row for this SKU in
                            // the inventory whose code equals the store ID. The line is out of
                            // stock when there is no such row or real_qty <= 0, so 0 marks it out
                            // of stock and 3 does not.
                            var six = l_inventory_detail_tbl
                                .Join(l_inventories_tbl, id => id.inventory_id, iv => iv.inventory_id, (id, iv) => new { id, iv })
                                .Where(h => h.id.sku == (SKU) && (h.iv.inventory_code == l_strStoreID));
                            var seven = six
                                .Select(h => new
                                {
                                    h.id.sku,
                                    h.id.real_qty,
                                    h.id.min_qty,
                                    InventoryDeleted = h.iv.delete_flag,
                                    InventoryDetailDeleted = h.id.delete_flag
                                });
                            var First = seven.FirstOrDefault();
                            if (First == null || string.IsNullOrWhiteSpace(First.sku))
                            {
                                isOutOfStock = true;
                            }
                            else
                            {
                                var realQty = First.real_qty;
                                var minQty = First.min_qty;
                                var inventoryDeleted = First.InventoryDeleted;
                                var inventoryDetailDeleted = First.InventoryDetailDeleted;
                                isOutOfStock = (realQty <= 0);
                            }

                            newItem = new ItemWrapper();
                            newItem.SKU = five.First().sku;
                            newItem.ItemName = five.First().item_name_en;
                            newItem.ImagePath = five.First().image_path_1;
                            newItem.IsOutOfStock = isOutOfStock;
                            newItem.Class = five.First().function_code;
                            newItem.Brand = five.First().brand_code;
                        }
                        else
                        {
                            // The placeholder keeps the typed SKU with empty text fields, so the
                            // line can still be shown and priced.
                            newItem.SKU = SKU;
                            newItem.ItemName = "";
                            newItem.ImagePath = "";
                            newItem.VendorName = "";
                            newItem.IsOutOfStock = false;
                            newItem.Season = "";
                        }
                    }
                    // Price rows are taken newest start date first, and the first row that has a
                    // start date on or before today and is not deleted sets both sell and original
                    // price. Example: starts 10 days ago at 100, 3 days ago at 120 and in 5 days
                    // at 130 give 120.
                    var Seven = l_ItemsTbl.SelectMany(i => l_price_tbl, (i, p) => new { i, p }).Where(x => x.i.sku == SKU && x.p.sku == x.i.sku).OrderByDescending(x => x.p.start_date).Select(x => new { x.p.price, x.p.delete_flag, x.p.start_date, x.p.end_date });
                    if (Seven != null)
                    {
                        bool hasPrice = false;
                        foreach (var lst in Seven)
                        {
                            if (lst.start_date.HasValue)
                            {
                                if (lst.start_date.Value.Date.CompareTo(currentDateTime.Date) <= 0)
                                {
                                    if (!lst.delete_flag)
                                    {
                                        hasPrice = true;
                                        newItem.SellPriceVND = lst.price;
                                        newItem.OrgPriceVND = lst.price;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!hasPrice)
                        {
                            // With no qualifying price, the line takes the POS exchange rate, or 1
                            // if that is null, and its price fields stay at their defaults.
                            newItem.ExchangeRate = fix.ExchangeRate ?? 1;
                        }
                    }
                    // Shared SQL CE connections are closed before the context is disposed.
                    Microsoft.Practices.EnterpriseLibrary.Data.SqlCe.SqlCeConnectionPool.CloseSharedConnections();
                }
                if (p_IsSKUPromotion)
                {
                    // Promotion lines are priced at zero, which is what SearchItem's
                    // Search_Promotion_Item mode matches on.
                    newItem.SellPriceVND = 0;
                }
                #region Get LotNumber
                var getLotNumberWindow = new EnterLotNumberModel(DateTime.Now, 99999);
                // The line is added only when the lot-number dialog returns true. Cancelling
                // discards the looked-up item, but the SKU box is still cleared and totals
                // recomputed.
                if (MainView.WindowManager.ShowDialog(getLotNumberWindow) ?? false)
                {
                    newItem.LotNo = getLotNumberWindow.LotNo;
                    // Selecting the inserted line hooks its change event, so later edits to it
                    // update the totals.
                    SelectedItem = AddItemsSource(newItem, p_IsSKUPromotion ? MainWindowModel.SearchItemCondition.Search_Promotion_Item : MainWindowModel.SearchItemCondition.Search_Normal_Item);
                    if (p_Parent != null)
                    {
                        // Linking the child line to its parent lets the Delete key remove it along
                        // with the parent's other dependencies.
                        p_Parent.DependencyList.Add(newItem);
                    }
                }
                #endregion Get LotNumber
                NotifyOfPropertyChange(() => SelectedItem);
                SKU = "";
                NotifyOfPropertyChange(() => SKU);
            }
            // The recompute here covers the new line, since the collection's Add event does not
            // trigger one.
            UpdateOrderInfo();
            UpdateBill();
        }

        /// <summary>
        /// Returns null for a null item; otherwise the line is placed at index 0 so the newest
        /// entry shows at the top, and the item now in the list is returned.
        /// </summary>
        public ItemWrapper AddItemsSource(ItemWrapper item, MainWindowModel.SearchItemCondition Search_Condition)
        {
            ItemWrapper _itemTMP = item;
            if (item == null)
            {
                return null;
            }
            bool is_available = false;
            var lst_Found_Item = (ObservableCollection<ItemWrapper>)null;
            int _WrapAmount = 0;
            if (Search_Condition == MainWindowModel.SearchItemCondition.Search_Return_Item)
            {
                _WrapAmount = -1;
            }
            else
            {
                _WrapAmount = 1;
            }
            if (lst_Found_Item != null && 1 <= lst_Found_Item.Count)
            {
                if (lst_Found_Item[0].Quantity + _WrapAmount <= 9999)
                {
                    lst_Found_Item[0].Quantity += _WrapAmount;
                    lst_Found_Item[0].SellPriceVND = item.SellPriceVND;
                    if (decimal.Zero != item.DiscountAmount)
                    {
                        lst_Found_Item[0].DiscountAmount = item.DiscountAmount;
                    }
                    if (decimal.Zero != item.DiscountPercent)
                    {
                        lst_Found_Item[0].DiscountPercent = item.DiscountPercent;
                    }
                    _itemTMP = lst_Found_Item[0];
                    ItemsSource.Remove(_itemTMP);
                    ItemsSource.Insert(0, _itemTMP);
                }
                is_available = true;
            }
            if (!is_available)
            {
                ItemsSource.Insert(0, item);
            }
            NotifyOfPropertyChange(() => ItemsSource);
            return _itemTMP;
        }

        /// <summary>
        /// Finds order lines by SKU using case-insensitive comparison; each condition applies its
        /// own filter. It returns an empty collection when nothing matches, and null if normalising
        /// the SKU throws.
        /// </summary>
        private ObservableCollection<ItemWrapper> SearchItem(string p_strSKU, MainWindowModel.SearchItemCondition p_SearchItemCondition)
        {
            ObservableCollection<ItemWrapper> rs = null;
            try
            {
                p_strSKU = PoSHelper.GetCodeFromMeargedValue(p_strSKU);
                rs = new ObservableCollection<ItemWrapper>();
                switch (p_SearchItemCondition)
                {
                    case MainWindowModel.SearchItemCondition.Search_All:
                        {
                            foreach (ItemWrapper _item in ItemsSource)
                            {
                                // Search_All collects every line with the SKU; the other modes
                                // stop at the first match.
                                if (string.Equals(_item.SKU, p_strSKU, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    rs.Add(_item);
                                }
                            }
                            break;
                        }
                    case MainWindowModel.SearchItemCondition.Search_Normal_Item:
                        {
                            foreach (ItemWrapper _item in ItemsSource)
                            {
                                // A normal line is one with positive quantity and a non-zero sell
                                // price.
                                if (string.Equals(_item.SKU, p_strSKU, StringComparison.CurrentCultureIgnoreCase) && decimal.Zero < _item.Quantity && decimal.Zero != _item.SellPriceVND)
                                {
                                    rs.Add(_item);
                                    break;
                                }
                            }
                            break;
                        }
                    case MainWindowModel.SearchItemCondition.Search_Return_Item:
                        {
                            foreach (ItemWrapper _item in ItemsSource)
                            {
                                // A return line is one with quantity zero or below.
                                if (string.Equals(_item.SKU, p_strSKU, StringComparison.CurrentCultureIgnoreCase) && decimal.Zero >= _item.Quantity)//Return item always less than zero.
                                {
                                    rs.Add(_item);
                                    break;
                                }
                            }
                            break;
                        }
                    case MainWindowModel.SearchItemCondition.Search_Promotion_Item:
                        {
                            foreach (ItemWrapper _item in ItemsSource)
                            {
                                // A promotion line is one with a sell price of exactly zero.
                                if (string.Equals(_item.SKU, p_strSKU, StringComparison.CurrentCultureIgnoreCase) && decimal.Zero == _item.SellPriceVND)
                                {
                                    rs.Add(_item);
                                    break;
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            return rs;
        }

        /// <summary>
        /// Enter in the customer-name box searches customers by name. Exactly one match is applied
        /// directly, several matches open the selection dialog wired to
        /// OnCustomer_SelectionChanged, and no match leaves the customer unchanged.
        /// </summary>
        public void SearchCustomerByName(object obj)
        {
            try
            {
                var keyDownEventArgs = obj as KeyEventArgs;
                if (keyDownEventArgs != null)
                {
                    if (Key.Return == keyDownEventArgs.Key)
                    {
                        var dlg = new CustomerAdvanceSearch_DlgModel(false);
                        string firstName = "";
                        string lastName = "";
                        // PoSHelper splits the typed CustomerName into first and last name, which
                        // are trimmed before searching.
                        PoSHelper.SeperateFirstLastName(CustomerName, ref firstName, ref lastName);
                        dlg.FirstName = firstName.Trim();
                        dlg.LastName = lastName.Trim();
                        dlg.Search(true);
                        if (1 == dlg.Result.Count)
                        {
                            CustomerCode = dlg.Result[0].customerCode;
                            NotifyOfPropertyChange(() => CustomerCode);
                            NotifyOfPropertyChange(() => CustomerName);
                        }
                        else if (1 < dlg.Result.Count)
                        {
                            dlg.ItemSelected += OnCustomer_SelectionChanged;
                            MainView.WindowManager.ShowDialog(dlg);
                        }
                    }
                }
                else
                {
                    // A non-key argument throws here and is caught below, so the call simply
                    // returns.
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Looks the customer up through CustomerHelperObj.DoSearch on Enter. The CustomerCode
        /// setter is not used here, so promotion.xml debit and discount and the totals are not
        /// refreshed by this path.
        /// </summary>
        public void SearchCustomerByCode(object obj)
        {
            var keyDownEventArgs = obj as KeyEventArgs;
            if (keyDownEventArgs != null)
            {
                if (Key.Return == keyDownEventArgs.Key)
                {
                    CustomerHelperObj.DoSearch();
                    NotifyOfPropertyChange(() => CustomerCode);
                    NotifyOfPropertyChange(() => CustomerName);
                    NotifyOfPropertyChange(() => CustomerMembership);
                    NotifyOfPropertyChange(() => CustomerMembershipLevel);
                    NotifyOfPropertyChange(() => Customer_Group);
                }
            }
        }

        /// <summary>
        /// Returns the English name of the item with this SKU, or an empty string if none, and
        /// fills only p_strClass and p_strBrand. Other ref arguments keep their incoming values,
        /// and SingleOrDefault throws if several items share the SKU.
        /// </summary>
        private string GetItemInfo(string p_strSKU, ref string p_strClass, ref string p_strSubClass, ref string p_strDepartment, ref string p_strSubDepartment, ref string p_strBrand)
        {

            var result = string.Empty;
            using (var l_Ctx = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var items = l_Ctx.item_tbl.Where(i => i.sku.Equals(p_strSKU));
                var seven = items.Select(i => new { i.item_name_en, i.function_code, i.brand_code });
                var four = seven.SingleOrDefault();
                if (four != null)
                {
                    result = four.item_name_en;
                    p_strClass = four.function_code;
                    p_strBrand = four.brand_code;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the order and closes the tab. With no lines nothing is written, no message appears
        /// and the tab stays open; any exception shows the error message instead.
        /// </summary>
        public void Save()
        {
            try
            {
                if (ItemsSource != null)
                {
                    if (0 < ItemsSource.Count)
                    {
                        decimal totalQty = 0;
                        decimal totalSales = SubTotal;
                        foreach (ItemWrapper _item in ItemsSource)
                        {
                            totalQty += (decimal)_item.Quantity;
                        }
                        decimal orderQty = totalQty;
                        XmlSaleOrder listOrder = GetSaleOrders();
                        // Customer codes are compared case-insensitively here; a null CustomerCode
                        // while the file holds a code throws, and the error message is shown.
                        if (listOrder != null && listOrder.customerCode!=null && listOrder.customerCode.ToUpper().Equals(CustomerCode.ToUpper()))
                        {
                            if (listOrder.SaleOrderList != null )
                            {
                                for (int i = 0; i < listOrder.SaleOrderList.Length; i++)
                                {
                                    // Only saved orders whose customer code equals the file's
                                    // top-level code are added to the running totals.
                                    if (listOrder.customerCode.Equals(listOrder.SaleOrderList[i].CustomerCode))
                                    {
                                        totalQty += listOrder.SaleOrderList[i].TotalQuantity;
                                        totalSales += listOrder.SaleOrderList[i].Subtotal;
                                    }
                                }
                            }
                        }
                        // Only this order's own quantity is passed on; the running totals are not
                        // stored.
                        SaveSaleOrder(listOrder, orderQty);
                        DialogHelper.ShowInformationMessage("The Sales order has been saved successfully.");
                        TryClose();
                    }
                }
            }
            catch (Exception)
            {
                DialogHelper.ShowErrorMessage("Cannot save this Sales order, please double check.");
            }

        }

        /// <summary>
        /// Saves the order and prepares the same tab for the next one. When the file's customer
        /// matches exactly, including case, a running-total message is shown first.
        /// </summary>
        public void SaveNew()
        {
            try
            {
                if (ItemsSource != null)
                {
                    if (0 < ItemsSource.Count)
                    {
                        decimal totalQty = 0;
                        decimal totalSales = 0;
                        foreach (ItemWrapper _item in ItemsSource)
                        {
                            totalQty += _item.Quantity;
                        }
                        decimal orderQty = totalQty;
                        XmlSaleOrder listOrder = GetSaleOrders();
                        if (listOrder != null && listOrder.customerCode != null && listOrder.customerCode.Equals(CustomerCode))
                        {
                            if (listOrder.SaleOrderList != null)
                            {
                                for (int i = 0; i < listOrder.SaleOrderList.Length; i++)
                                {
                                    if (listOrder.customerCode.Equals(listOrder.SaleOrderList[i].CustomerCode))
                                    {
                                        totalQty += listOrder.SaleOrderList[i].TotalQuantity;
                                        totalSales += listOrder.SaleOrderList[i].Subtotal;
                                    }
                                }
                            }
                            // totalSales starts at 0 and counts only saved orders, while totalQty
                            // already includes this order. Example: 5 units now, with saved orders
                            // of 3 and 2 units at 100,000 and 50,000, shows 150,000 and 10.
                            var mess = "Your total amount up to now is " + string.Format("{0:0,0}", totalSales);
                            mess += "\nYour total item quantity up to now is " + totalQty.ToString();
                            DialogHelper.ShowWarningMessage(mess);
                        }
                        SaveSaleOrder(listOrder, orderQty);
                        // A fresh order number is generated only after the save succeeds.
                        OrderNumber = masterLocalService.GenerateID("SO", Config.GetInstance.Store.DBCode, 13);
                        NotifyOfPropertyChange(() => OrderNumber);
                    }
                }
                // The reset runs whether or not an order was written. Clearing CustomerCode goes
                // through the setter, which finds no customer node for an empty code and zeroes
                // the debit.
                CustomerCode = null;
                CustomerName = null;
                ItemsSource=new BindableCollection<ItemWrapper>();
                // The new collection needs the handler again, or later removals would not update
                // the totals.
                ItemsSource.CollectionChanged += ItemsSource_CollectionChanged;
                NotifyOfPropertyChange(() => ItemsSource);
                UpdateOrderInfo();
                UpdateBill();
                DialogHelper.ShowInformationMessage("The Sales order has been saved successfully.");
            }
            catch (Exception)
            {
                DialogHelper.ShowErrorMessage("Cannot save this Sales order, please double check.");
            }
        }
        
        /// <summary>
        /// Only raises change notifications for the bill fields and lines; nothing is recomputed.
        /// </summary>
        public void NotifyAll()
        {
            NotifyOfPropertyChange(() => BillDiscount);
            NotifyOfPropertyChange(() => SubTotal);
            NotifyOfPropertyChange(() => Total);
            NotifyOfPropertyChange(() => ItemsSource);
            NotifyOfPropertyChange(() => VAT);
            NotifyOfPropertyChange(() => TransportFee);
            NotifyOfPropertyChange(() => OtherFee);
        }

        /// <summary>
        /// Merges this order into the saved list and rewrites the whole file. Any exception closes
        /// the stream and is rethrown, so Save and SaveNew show their error message.
        /// </summary>
        public void SaveSaleOrder(XmlSaleOrder oldOrderXml, decimal totalQty)
        {
            var fileStream = (FileStream)null;
            try
            {

                var Order = new List<OrderInfo>();
                // A null argument, as GetSaleOrders returns when there is no readable file, starts
                // a fresh container.
                if (oldOrderXml == null)
                {
                    oldOrderXml = new XmlSaleOrder();
                }
                if (oldOrderXml.SaleOrderList == null)
                {
                    Order = new List<OrderInfo>();
                }
                else
                {
                    Order = oldOrderXml.SaleOrderList.ToList();
                }
                if (oldOrderXml.customerCode == null)
                {
                    // A null top-level customer code is stored as an empty string.
                    oldOrderXml.customerCode = "";
                }
                if (IsAddNew)
                {
                    // SelectedSalesman must be chosen, or reading its Code throws and the save
                    // fails. Items is a new list holding the current lines.
                    Order.Add(new OrderInfo(SubTotal, totalQty, CustomerCode)
                    {
                        CreatedDate = OrderDate,
                        DeliveryDate = DeliveryDate,
                        OrderNumber = OrderNumber,
                        SalesmanCode = SelectedSalesman.Code,
                        Items = ItemsSource.ToList<ItemWrapper>(),
                        BillDiscount = BillDiscount,
                        CustomerName = CustomerName,
                        SalesmanName = SelectedSalesman.Name,
                        Status = SelectedStatus,
                        ShippingMethod = SelectedShippingMethod,
                        PaymentTerm = SelectedPaymentTerm,
                        PaymentBy = SelectedPaymentBy,
                        Description = Description,
                        VAT = VAT,
                        TransportFee = TransportFee,
                        OtherFee = OtherFee,
                        Total = Total,
                    });
                }
                else
                {
                    // The saved order is found by OrderNumber; with no match the list is left
                    // unchanged but the file is still rewritten.
                    var theOderToBeUpdated = Order.FirstOrDefault(x => x.OrderNumber == OrderNumber);
                    if (theOderToBeUpdated != null)
                    {
                        theOderToBeUpdated.Subtotal = SubTotal;
                        theOderToBeUpdated.CustomerCode = CustomerCode;
                        theOderToBeUpdated.CreatedDate = OrderDate;
                        theOderToBeUpdated.DeliveryDate = DeliveryDate;
                        theOderToBeUpdated.SalesmanCode = SelectedSalesman.Code;
                        theOderToBeUpdated.SalesmanName = SelectedSalesman.Name;
                        theOderToBeUpdated.Items = ItemsSource.ToList<ItemWrapper>();
                        theOderToBeUpdated.BillDiscount = BillDiscount;
                        theOderToBeUpdated.CustomerName = CustomerName;
                        theOderToBeUpdated.Status = SelectedStatus;
                        theOderToBeUpdated.ShippingMethod = SelectedShippingMethod;
                        theOderToBeUpdated.PaymentTerm = SelectedPaymentTerm;
                        theOderToBeUpdated.PaymentBy = SelectedPaymentBy;
                        theOderToBeUpdated.Description = Description;
                        theOderToBeUpdated.VAT = VAT;
                        theOderToBeUpdated.TransportFee = TransportFee;
                        theOderToBeUpdated.OtherFee = OtherFee;
                        theOderToBeUpdated.Total = Total;
                        // A cancel date is written only when one is set, so saving without one
                        // keeps any cancel date already stored.
                        if (CancelDate.HasValue)
                        {
                            theOderToBeUpdated.CancelDate = CancelDate;
                        }
                    }
                }

                oldOrderXml.SaleOrderList = Order.ToArray();
                var xmlSerializer = new XmlSerializer(typeof(XmlSaleOrder));
                // FileMode.Create creates or truncates the file, so the serialised list replaces
                // the previous content completely; the target directory must already exist.
                fileStream = new FileStream(this.xmlSaleOrderPath, FileMode.Create);
                xmlSerializer.Serialize(fileStream, oldOrderXml);
                fileStream.Close();
            }
            catch (Exception ex)
            {
                if (fileStream != null)
                    fileStream.Close();
                throw ex;
            }
        }
        /// <summary>
        /// Reads every saved order from the XML file; a missing, locked or malformed file returns
        /// null, which callers treat as having no saved orders.
        /// </summary>
        public XmlSaleOrder GetSaleOrders()
        {
            FileStream fileStream = null;
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(XmlSaleOrder));
                fileStream = new FileStream(this.xmlSaleOrderPath, FileMode.Open);

                var result = (XmlSaleOrder)xmlSerializer.Deserialize(fileStream);

                fileStream.Close();
                return result;
            }
            catch (Exception)
            {
                if (fileStream != null)
                    fileStream.Close();
                return null;
            }
        }

        public string SerializeBonusNameData { get; set; }

        public string SerializeBonusItemData { get; set; }

        /// <summary>
        /// The bonus items of the promotions applied to the order.
        /// </summary>
        public BindableCollection<Item> ListPromotionApplied { get; set; }

        /// <summary>
        /// Drops the serialized bonus names and items and starts an empty applied-promotion list.
        /// </summary>
        public void ClearAllNewPromotionData()
        {
            SerializeBonusNameData = null;
            SerializeBonusItemData = null;
            ListPromotionApplied = new BindableCollection<Item>();
        }

        public bool IsBonusApplied { get; set; }

        public int BonusTime { get; set; }
    }
}
