/*
 * Drives the point-of-sale payment dialog. It turns the bill's nonzero item rows into PaymentItems
 * keyed by sequence, then records each tender the cashier adds (cash, credit card, gift card,
 * service card or voucher) as a PaymentParam row. It also keeps running totals of what each kind
 * of tender has covered. Those totals are the shared state that CalculateDueAmount turns into
 * per-item discount ratios, then into AmountRemaining and a preset Amount. Each change runs in the
 * same order: ButtonClick or ExecuteDeleteRow adjusts rows and totals, CalculateDueAmount
 * recomputes the remainder, and UpdatePaymentInfo may resize voucher rows to the new discountable
 * base. Voucher and card records spent in the session collect in VoucherGiftList, which
 * GetExistVoucherGift searches so that redeemed codes are skipped or rejected, and the dialog
 * closes itself with a true result once nothing remains.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Bars;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using MivoLix.Views.Sale;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.PoS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using PaymentItem = MivoLix.Views.Sale.PoS.PoSHelper.PaymentItem;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for Payment Screen
    /// </summary>
    public class PaymentViewModel : Screen
    {
        #region Private Members

        /// <summary>
        /// Running total of cash and credit-card rows. CalculateDueAmount subtracts it from the
        /// items' due amounts, and deleting such a row takes its amount back off.
        /// </summary>
        private decimal poCashCredit;
        private decimal POCashCredit
        {
            get { return poCashCredit;}
            set { poCashCredit = value; }
        }

        /// <summary>
        /// Running total of fixed-amount reductions: the bill's fixed discount, amount vouchers and
        /// gift-card payments. CalculateDueAmount turns it into a ratio of the discountable base.
        /// </summary>
        private decimal poDiscountAmount;
        private decimal PODiscountAmount
        {
            get { return poDiscountAmount; }
            set { poDiscountAmount = value; }
        }

        /// <summary>
        /// Bill discount percentage from the constructor. CalculateDueAmount applies it to what
        /// remains after POVoucherPercent has been applied.
        /// </summary>
        private decimal poDiscountPercent;
        private decimal PODiscountPercent
        {
            get { return poDiscountPercent; }
            set { poDiscountPercent = value; }
        }

        /// <summary>
        /// Sum of the percentages of all percent vouchers added. A delete subtracts the row's
        /// stored VoucherValue.
        /// </summary>
        private decimal poVoucherPercent;
        private decimal POVoucherPercent
        {
            get { return poVoucherPercent; }
            set { poVoucherPercent = value; }
        }

        /// <summary>
        /// Total taken by service-amount vouchers. CalculateDueAmount spreads it over the service
        /// items as a share of serviceAmount.
        /// </summary>
        private decimal poServiceAmount;
        private decimal POServiceAmount
        {
            get { return poServiceAmount; }
            set { poServiceAmount = value; }
        }

        /// <summary>
        /// Maps an item sequence to the number of its units already covered by service cards or
        /// service-card vouchers. Deleting a row removes the key when its count falls to zero.
        /// </summary>
        private Dictionary<long, int> poServiceCard;
        private Dictionary<long, int> POServiceCard
        {
            get { return poServiceCard; }
            set { poServiceCard = value; }
        }

        /// <summary>
        /// Snapshot of the PaymentItems keys taken in the constructor; the discount loops walk this
        /// array rather than the dictionary.
        /// </summary>
        private long[] paymentKeys { get; set; }

        /// <summary>
        /// Bill items keyed by their sequence number, built once from the rows whose amount is not
        /// zero.
        /// </summary>
        private Dictionary<long, PaymentItem> paymentItems;
        public Dictionary<long, PaymentItem> PaymentItems
        {
            get { return paymentItems; }
            set { paymentItems = value; }
        }

        /// <summary>
        /// Customer whose gift cards and service vouchers are fetched by the gift-card and
        /// service-card buttons.
        /// </summary>
        public string CustomerID;

        private decimal amountRemaining;
        private decimal changeAmount;

        private decimal totalAmount
        {
            get
            {
                return paymentItems.Sum(x => x.Value.SellPrice);
            }
        }

        public decimal AmountRemaining
        {
            get { return amountRemaining; }
            set { amountRemaining = value; }
        }
        public decimal ChangeAmount
        {
            get { return changeAmount; }
            set { changeAmount = value; }
        }
        /// <summary>
        /// Sum of every item's DueAmount. CalculateDueAmount reads it after it has set the discount
        /// ratios, to get the remainder.
        /// </summary>
        private decimal DueAmount
        {
            get
            {
                return paymentItems.Sum(x => x.Value.DueAmount);
            }
        }
        /// <summary>
        /// Sum of the items' ServiceAmount. The service-card and service-amount paths require it to
        /// be positive, and it caps the value of service-amount vouchers.
        /// </summary>
        private decimal serviceAmount
        {
            get
            {
                return paymentItems.Sum(x => x.Value.ServiceAmount);
            }
        }

        /// <summary>
        /// Sum of the items' AmountAllowDiscount. This is the base against which amount vouchers,
        /// percent vouchers and the bill discounts are measured, and it is recomputed on every
        /// read.
        /// </summary>
        private decimal amountAllowDiscount
        {
            get
            {
                return PaymentItems.Sum(x => x.Value.AmountAllowDiscount);
            }
        }

        /// <summary>
        /// When false, ViewButton collapses the service-card payment button.
        /// </summary>
        private bool isViewServiceCard;
        public bool IsViewServiceCard
        {
            get
            {
                return isViewServiceCard;
            }
            set
            {
                isViewServiceCard = value;
                NotifyOfPropertyChange(() => IsViewServiceCard);
            }
        }
        #endregion Private Members

        #region Properties
        /// <summary>
        /// Command deleting the selected payment row
        /// </summary>
        public ICommand DeleteSelectedItemCmd
        { get; set; }

        /// <summary>
        /// Checkout amount, this property is bound to the context object
        /// </summary>
        public decimal Amount
        {
            // Amount typed or preset for the next tender. ButtonClick acts only when it is
            // positive, and CalculateDueAmount resets it to the new remainder after each change.
            get { return amount; }
            set
            {
                amount = value;
                NotifyOfPropertyChange(() => Amount);
            }
        }

        /// <summary>
        /// Length limit for the formatted text when digits are appended in Input(string,
        /// PaymentView); group separators count toward it.
        /// </summary>
        private int amountMaxLength = 15;

        public int AmountMaxLength
        {
            get { return amountMaxLength; }
            set
            {
                amountMaxLength = value;
                NotifyOfPropertyChange(() => this.AmountMaxLength);
            }
        }

        /// <summary>
        /// Row chosen in the payment grid. ExecuteDeleteRow acts on it and then clears it.
        /// </summary>
        public PaymentParam SelectedItem
        { get; set; }
        #endregion Properties

        #region Load Collection binding

        /// <summary>
        /// Checkout amount
        /// </summary>
        private decimal amount;

        /// <summary>
        /// Payments added to the bill
        /// </summary>
        private BindableCollection<PaymentParam> paymentList;
        /// <summary>
        /// Adding payments and deleting rows both dereference this collection, so it has to be
        /// assigned through this setter before either runs.
        /// </summary>
        public BindableCollection<PaymentParam> PaymentList
        {
            get { return paymentList; }
            set
            {
                paymentList = value;
                this.NotifyOfPropertyChange(() => this.PaymentList);
            }
        }

        /// <summary>
        /// Vouchers, gift cards and service cards used in this payment
        /// </summary>
        private BindableCollection<voucher_gift_tbl> voucherGiftList;
        /// <summary>
        /// Holds the records spent in this session, with their updated status, remaining value and
        /// update time. Payment paths replace or append entries here, and it must be assigned
        /// before any tender or delete runs.
        /// </summary>
        public BindableCollection<voucher_gift_tbl> VoucherGiftList
        {
            get { return voucherGiftList; }
            set
            {
                voucherGiftList = value;
                this.NotifyOfPropertyChange(() => this.VoucherGiftList);
            }
        }

        /// <summary>
        /// Promotions handed to the constructor, exposed for binding.
        /// </summary>
        private BindableCollection<PromotionAppliedWrapper> listPromotionApplied;
        public BindableCollection<PromotionAppliedWrapper> ListPromotionApplied
        {
            get { return listPromotionApplied; }
            set
            {
                listPromotionApplied = value;
                this.NotifyOfPropertyChange(() => this.ListPromotionApplied);
            }
        }
        #endregion Load Collection binding

        #region Construction

        /// <summary>
        /// Builds the item dictionary first, because paymentKeys is a snapshot of its keys and
        /// CalculateDueAmount walks those keys. A bill discount percentage takes precedence; the
        /// fixed discount amount is used only when no percentage is set. CalculateDueAmount then
        /// sets AmountRemaining and the preset Amount, and GetTotalPercentDiscount stores each
        /// item's overall discount share.
        /// </summary>
        public PaymentViewModel(BillTotal billTotal, bool isView, BindableCollection<ItemWrapper> itemsSource, BindableCollection<PromotionAppliedWrapper> listPromotionApplied)
        {
            this.IsViewServiceCard = isView;
            // Binds deletion of the selected grid row to ExecuteDeleteRow.
            DeleteSelectedItemCmd = new DelegateCommand(ExecuteDeleteRow);
            GetPaymentItem(itemsSource);
            paymentKeys = paymentItems.Keys.ToArray();
            // Starts empty, so no unit counts as covered by a service card when the dialog opens.
            poServiceCard = new Dictionary<long, int>();

            if (billTotal.DiscountPercent > 0)
            {
                PODiscountPercent = billTotal.DiscountPercent;
            }
            else if (billTotal.DiscountAmount > 0)
            {
                // The field starts at zero here, so after this addition it equals the bill's
                // discount amount.
                PODiscountAmount +=  billTotal.DiscountAmount;
            }

            CalculateDueAmount();
            GetTotalPercentDiscount();
            this.listPromotionApplied = listPromotionApplied;
        }

        #endregion Construction

        #region Private Functions

        /// <summary>
        /// Stores, for each item, the share of its TotalPrice that is not due, computed as 1 -
        /// DueAmount / TotalPrice. For example, a DueAmount of 80 on a TotalPrice of 100 gives 0.2.
        /// </summary>
        private void GetTotalPercentDiscount()
        {
            foreach (var key in paymentKeys)
            {
                var sellPrice = paymentItems[key].DueAmount;
                var totalPrice = paymentItems[key].TotalPrice;

                paymentItems[key].TotalPercentDiscount = 1 - sellPrice / totalPrice;
            }
        }

        /// <summary>
        /// Get Bill Detail
        /// param: BindableCollection<ItemWrapper>() : itemsSource
        /// </summary>
        private void GetPaymentItem( BindableCollection<ItemWrapper> itemsSource)
        {
            // Replaces the dictionary and leaves out rows with Amount 0, so those rows get no
            // discounts and cannot be offered for service cards. Sequence values must be unique
            // among the kept rows, because Dictionary.Add throws on a repeated key.
            PaymentItems = new Dictionary<long, PaymentItem>();
            foreach (var row in itemsSource)
            {
                if (row.Amount != 0)
                {
                    PaymentItem paymentItem = new PaymentItem(row);
                    PaymentItems.Add(row.Sequence, paymentItem);
                }             
            }
        }

        /// <summary>
        /// Recomputes every item's discount ratios from the running totals, then derives
        /// AmountRemaining and resets Amount to it. Both ratios are zeroed first so that repeated
        /// calls do not build on earlier results. The service steps then write into
        /// DiscountOnService, and the two bill steps write into DiscountOnBill, the second
        /// overwriting the first with a combined value.
        /// </summary>
        private void CalculateDueAmount()
        {
            foreach (var key in paymentKeys)
            {
                paymentItems[key].DiscountOnBill = 0;
                paymentItems[key].DiscountOnService = 0;
            }
            //cap phat tien tich the dich vu
            if (poServiceCard != null && poServiceCard.Count > 0)
            {
                // Each card count becomes the fraction of that item's quantity that is covered,
                // capped at 1. For example, 2 cards on a quantity of 3 give 0.666….
                foreach (var item in poServiceCard)
                {
                    PaymentItem temp = new PaymentItem();
                    if (paymentItems.TryGetValue(item.Key, out temp))
                    {
                        temp.DiscountOnService = (decimal)(item.Value) / temp.Quantity;
                        if (temp.DiscountOnService > 1)
                        {
                            temp.DiscountOnService = 1;
                        }
                        // After each item's service ratio is set, amount and percent voucher rows
                        // are resized. Service-amount rows are left as they are because false is
                        // passed.
                        UpdatePaymentInfo(false);
                    }
                }
            }

            if (poServiceAmount > 0)
            {
                // The service total is read once before the loop, so each service item with a
                // positive DueAmount gets the same added share. For example, 200 in service
                // vouchers over a service total of 800 adds 0.25, capped at 1.
                decimal tempSA = serviceAmount;
                //chiet khau cash dich vu
                foreach (var key in paymentKeys)
                {
                    PaymentItem paymentItem = new PaymentItem();

                    if (paymentItems.TryGetValue(key, out paymentItem) && paymentItem.ItemType == (int)Constants.ITEM_SERVICE && paymentItem.DueAmount > 0)
                    {
                        paymentItem.DiscountOnService += (poServiceAmount / tempSA);
                        if (paymentItem.DiscountOnService > 1)
                        {
                            paymentItem.DiscountOnService = 1;
                        }
                    }
                }
            }

            //cap phat chiet khau phieu giam gia
            foreach (var key in paymentKeys)
            {
                // The voucher percentage is applied first and the bill percentage to what it
                // leaves; the sum is divided by the base to give a ratio. With a base of 1000, a
                // 10% voucher and a 5% bill discount: 100 + 900 × 0.05 = 145, so the ratio is
                // 0.145. Only items with a positive DueAmount receive it.
                decimal tempAAD = amountAllowDiscount;
                PaymentItem paymentItem = new PaymentItem();
                if (paymentItems.TryGetValue(key, out paymentItem) && paymentItem.DueAmount > 0)
                {
                    paymentItem.DiscountOnBill = (tempAAD * (poVoucherPercent / 100)
                                                + ((tempAAD - (tempAAD * (poVoucherPercent / 100)))
                                                    * (poDiscountPercent / 100))) / tempAAD;
                    if (paymentItem.DiscountOnBill > 1)
                    {
                        paymentItem.DiscountOnBill = 1;
                    }
                }
            }

            //cap phat chiet khau giam gia
            foreach (var key in paymentKeys)
            {
                // Folds the fixed amounts into the ratio as the part of the base left after the
                // percentages, minus PODiscountAmount, over the base. Continuing the example with
                // 50 in fixed discounts: 1000 × 0.855 = 855, less 50 is 805, so the ratio becomes
                // 1 − 0.805 = 0.195. The cap keeps it from exceeding the whole item.
                decimal tempAAD = amountAllowDiscount;
                PaymentItem paymentItem = new PaymentItem();
                if (paymentItems.TryGetValue(key, out paymentItem) && paymentItem.DueAmount > 0)
                {
                    decimal tempDC = paymentItem.DiscountOnBill;
                    paymentItem.DiscountOnBill = 1 - (tempAAD * (1 - tempDC) - poDiscountAmount)/ tempAAD;
                    if (paymentItem.DiscountOnBill > 1)
                    {
                        paymentItem.DiscountOnBill = 1;
                    }
                }
            }

            // Remainder after cash and credit. Anything under 100, including a negative value from
            // overpaying, counts as fully paid and becomes 0, which ButtonClick treats as the
            // signal to close.
            AmountRemaining = DueAmount - (poCashCredit);
            if (AmountRemaining < 100)
            {
                AmountRemaining = 0;
            }
            // Presets the next tender to the full remainder, and announces both properties so the
            // bound view refreshes.
            Amount = AmountRemaining;
            NotifyOfPropertyChange(() => AmountRemaining);
            NotifyOfPropertyChange(() => Amount);
        }

        /// <summary>
        /// Undoes the selected row's effect on the running totals according to its payment type,
        /// drops its voucher record, removes the row and recomputes the remainder. Gift cards and
        /// amount vouchers come off PODiscountAmount, percent vouchers come off POVoucherPercent by
        /// their VoucherValue, and service cards come off the count for the row's sequence. It does
        /// nothing when no row is selected.
        /// </summary>
        private void ExecuteDeleteRow()
        {
            if (SelectedItem != null)
            {
                bool IsUpdateAll = false;
                switch (SelectedItem.PaymentTypeID)
                {
                    //1	Cash
                    //2	Credit
                    case (int)PaymentConstant.TYPE_CASH:
                    case (int)PaymentConstant.TYPE_CREDIT:
                        POCashCredit -= SelectedItem.Amount;
                        break;
                    //Deposit
                    case (int)PaymentConstant.TYPE_GIFT_CARD:
                        PODiscountAmount -= SelectedItem.Amount;
                        break;
                    //ServiceCard
                    case (int)PaymentConstant.TYPE_SERVICE_CARD:
                        // Takes back the row's RefQty units; the indexer requires the sequence to
                        // be present. The entry is dropped at zero, so CalculateDueAmount no
                        // longer treats the item as covered.
                        POServiceCard[SelectedItem.Sequence] -= Decimal.ToInt16(SelectedItem.RefQty);
                        if (POServiceCard[SelectedItem.Sequence] == 0)
                        {
                            POServiceCard.Remove(SelectedItem.Sequence);
                        }
                        break;
                    //VoucherGift                        
                    case (int)PaymentConstant.TYPE_VOUCHER:
                        switch (SelectedItem.VoucherTypeID)
                        {
                            case (int)Constants.VOUCHER_AMOUNT:
                                PODiscountAmount -= SelectedItem.Amount;
                                break;
                            case (int)Constants.VOUCHER_PERCENT:
                                POVoucherPercent -= SelectedItem.VoucherValue;
                                break;
                            case (int)Constants.VOUCHER_SERVICE_AMOUNT:
                                POServiceAmount -= SelectedItem.Amount;
                                // Service-amount rows set this flag so the remaining voucher rows
                                // are resized after the recalculation.
                                IsUpdateAll = true;
                                break;
                            case (int)Constants.VOUCHER_SERVICE_CARD:
                                POServiceCard[SelectedItem.Sequence] -= Decimal.ToInt16(SelectedItem.RefQty);
                                if (POServiceCard[SelectedItem.Sequence] == 0)
                                {
                                    POServiceCard.Remove(SelectedItem.Sequence);
                                }
                                break;
                            default:

                                break;
                        }
                        break;
                    default:
                        break;
                }

                // Only the first record with the row's code is removed. The loop breaks straight
                // after Remove, so the enumeration does not continue over the changed collection.
                if (!string.IsNullOrEmpty(SelectedItem.VoucherGiftCode))
                {
                    foreach (var x in VoucherGiftList)
                    {
                        if (x.voucher_gift_code == SelectedItem.VoucherGiftCode)
                        {
                            VoucherGiftList.Remove(x);
                            break;
                        }
                    }
                }

                PaymentList.Remove(SelectedItem);
                SelectedItem = null;
                NotifyOfPropertyChange(() => PaymentList);
                NotifyOfPropertyChange(() => VoucherGiftList);
                // Runs after the row and the totals have been removed, so AmountRemaining and
                // Amount reflect the deletion.
                CalculateDueAmount();

                if (IsUpdateAll)
                {
                    UpdatePaymentInfo(false);
                }
            }          
        }

        /// <summary>
        /// Returns the part of Amount that goes to the bill, the smaller of Amount and
        /// AmountRemaining, and records any excess as ChangeAmount. With 350 remaining and 500
        /// entered, it returns 350 and sets ChangeAmount to 150. When Amount does not exceed the
        /// remainder, ChangeAmount keeps its previous value.
        /// </summary>
        private decimal CaculateChangeAmount()
        {
            decimal result = new decimal();
            if (Amount > AmountRemaining)
            {
                result = AmountRemaining;
                ChangeAmount = Amount - AmountRemaining;
            }
            else
            {
                result = Amount;
            }
            return result;
        }


        /// <summary>
        /// Kiem tra Voucher ID qua ws.
        /// </summary>
        /// <returns>Tra ve voucher id = -1 neu code da dung. Voucher id = null: neu code chua su dung. Voucher id: neu promotion id da ton tai trong list</returns>
        private int? GetExistVoucherGift(string code)
        {
            // Compares the codes after ToUpper, so letter case is ignored. The loop does not stop
            // at a match, so when a code appears more than once the last entry decides: -1 if it
            // is redeemed, otherwise its index. Null means no entry has the code.
            int? result = null;
            for (int i = 0; i < VoucherGiftList.Count; i++)
            {
                voucher_gift_tbl item = VoucherGiftList[i];
                //van de tim ma ko phan biet chu hoa / chu thuong
                if (code.ToUpper().Equals(item.voucher_gift_code.ToUpper()))
                {
                    if(item.status == (int)Constants.VOUCHER_STATUS_REDEEM)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = i;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds Amount to every payment row whose code equals voucherGiftCode exactly, with case
        /// counting; inside this method the parameter hides the Amount property. A gift card
        /// charged again in the same session grows its existing row this way instead of getting a
        /// second one.
        /// </summary>
        private void MergePayment(string voucherGiftCode, decimal Amount)
        {
            foreach (var item in PaymentList)
            {
                if (item.VoucherGiftCode == voucherGiftCode)
                {
                    item.Amount += Amount;
                }
            }
        }


        /// <summary>
        /// Nhap ma promationtionId -> nhan voucherCode
        /// </summary>
        /// <returns>TRUE: ProcessVoucher FALSE: nhap lai promationtionId</returns>
        private bool GetVoucherCode(PaymentView.PaymentParamView temp, Button l_btn, out bool isUpdateAll)
        {
            // Returns false when there is no main window model or the code dialog is cancelled.
            // isUpdateAll stays true unless ProcessVoucher changes it.
            bool result = false;
            isUpdateAll = true;
            ISaleLocalService saleService = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
            EnterTransactionID_DlgModel enterTransId = new EnterTransactionID_DlgModel(1);
            MainWindowModel mainWindowVM = Application.Current.MainWindow.DataContext as MainWindowModel;
            if (mainWindowVM != null)
            {
                if (mainWindowVM.WindowManager.ShowDialog(enterTransId) == true)
                {
                    //nhap den code
                    string transactionId = enterTransId.TransactionID;

                    //kiem tra code nay da dc lu tren GUI chua.
                    int? exsitVoucherId = GetExistVoucherGift(transactionId);

                    // A code not seen yet is fetched from the sale service, which also reports a
                    // status. A known code with an unredeemed entry reuses that record. A redeemed
                    // code (-1) leaves voucherItem null and falls into the error branch, as does a
                    // null result from the service.
                    voucher_gift_tbl voucherItem = null;
                    int status = 0;
                    //ko co voucher id tren gui
                    if (exsitVoucherId == null)
                    {
                        //goi sang server
                        voucherItem = saleService.GetVoucher(transactionId, out status, true);
                    }
                    else if (exsitVoucherId != -1)
                    {
                        //lay voucher trong gui
                        voucherItem = VoucherGiftList[(int)exsitVoucherId];
                    }

                    if (voucherItem != null)
                    {
                        result = ProcessVoucher(voucherItem, l_btn, temp, out isUpdateAll);
                    }
                    else
                    {
                        // After the error, the code dialog is shown again by recursion, so the
                        // cashier keeps entering codes until one is processed or the dialog is
                        // cancelled. The recursive result and isUpdateAll are passed back as they
                        // are. For a redeemed local code, the status shown is still 0.
                        DialogHelper.ShowErrorVoucher(transactionId, status);
                        result = GetVoucherCode(temp, l_btn, out isUpdateAll);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the records whose voucher_gift_type is COUPON_VOUCHER, leaving out service-card
        /// vouchers. Returns an empty list when VoucherGiftList is null or empty.
        /// </summary>
        private List<voucher_gift_tbl> GetVoucherInList()
        {
            List<voucher_gift_tbl> voucherList = new List<voucher_gift_tbl>();
            if (VoucherGiftList != null && VoucherGiftList.Count > 0)
            {
                VoucherGiftList.Apply(x =>
                    {
                        if (x.voucher_gift_type == (int)Constants.COUPON_VOUCHER && x.voucher_type != (int)Constants.VOUCHER_SERVICE_CARD)
                        {
                            voucherList.Add(x);
                        }
                    });
            }
            return voucherList;
        }

        /// <summary>
        /// Resizes existing voucher rows to the current discountable base. Amount vouchers get the
        /// smaller of their value and amountAllowDiscount, and percent vouchers get that percent of
        /// amountAllowDiscount (10 on a base of 900 gives 90). Service-amount vouchers, only when
        /// isUpdateAll is true, get the smaller of their value and serviceAmount. Only the rows'
        /// Amount changes; the running totals are not touched, and a computed value of 0 leaves the
        /// row as it was.
        /// </summary>
        private void UpdatePaymentInfo(bool isUpdateAll)
        {
            List<voucher_gift_tbl> voucherList = GetVoucherInList();

            if (voucherList.Count > 0)
            {
                foreach (var voucher in voucherList)
                {
                    foreach (var payment in PaymentList)
                    {
                        if (payment.VoucherGiftCode == voucher.voucher_gift_code)
                        {
                            decimal tempPayment = new decimal();
                            if (voucher.voucher_type == (int)Constants.VOUCHER_AMOUNT)
                            {
                                tempPayment = (voucher.voucher_value.Value < amountAllowDiscount) ? voucher.voucher_value.Value : amountAllowDiscount;
                            }
                            if (voucher.voucher_type == (int)Constants.VOUCHER_PERCENT)
                            {
                                tempPayment = (amountAllowDiscount * voucher.voucher_value.Value) / 100;
                            }
                            if (isUpdateAll && voucher.voucher_type == (int)Constants.VOUCHER_SERVICE_AMOUNT)
                            {
                                tempPayment = (serviceAmount > voucher.voucher_value.Value) ? voucher.voucher_value.Value : serviceAmount;
                            }
                            // Only the first row with the code gets the new value; the break ends
                            // the search for this voucher.
                            if (tempPayment > 0)
                            {
                                payment.Amount = tempPayment;
                                break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Xu ly qua tinh huong voucher theo loai
        /// trùng code
        /// </summary>
        private bool ProcessVoucher(voucher_gift_tbl voucherItem, Button l_btn, PaymentView.PaymentParamView temp, out bool isUpdateAll)
        {
            // Adds a payment row for the voucher according to its type, marks the record redeemed
            // with the current time, appends it to VoucherGiftList and adds to the matching
            // running total. The amount and percent branches leave result false. True comes from
            // an accepted service-card selection, a service-amount voucher or a successful
            // re-prompt. isUpdateAll is cleared only by a service-amount voucher, so the
            // UpdatePaymentInfo call that follows leaves service-amount rows unchanged.
            bool result = false;
            isUpdateAll = true;

            switch (voucherItem.voucher_type.Value)
            {
                case (int)Constants.VOUCHER_AMOUNT:
                    {
                        //voucher type = By Money
                        //ap dung chiet khau phieu giam gia                       
                        decimal discount = (voucherItem.voucher_value < amountAllowDiscount) ? voucherItem.voucher_value.Value : amountAllowDiscount;
                        // The voucher value is capped first by the discountable base, then by the
                        // remainder. For example, a 500 voucher on a base of 300 with 250
                        // remaining gives an Amount of 250. Amount then never exceeds
                        // AmountRemaining, so CaculateChangeAmount returns it unchanged. When
                        // voucher_value is null, the lifted comparison is false and the base is
                        // used.
                        Amount = (AmountRemaining > discount) ? discount : AmountRemaining;
                        PaymentParam paymentParam = new PaymentParam() 
                        { 
                            Amount = CaculateChangeAmount(), 
                            PaymentTypeID = (int)PaymentConstant.TYPE_VOUCHER, 
                            VoucherTypeID = voucherItem.voucher_type.Value, 
                            VoucherGiftCode = voucherItem.voucher_gift_code,
                        };
                        paymentParam.Description = paymentParam.Note = (voucherItem.voucher_type + "-" + voucherItem.voucher_gift_code);
                        paymentParam.PaymentTypeName = l_btn.Content as string;
                        paymentParam.ActionType = temp.ActionType;
                        paymentParam.IconImage = temp.Icon_PathImage;
                        PaymentList.Add(paymentParam);
                        // Once marked redeemed, entering the same code again makes
                        // GetExistVoucherGift return -1 and the code is refused.
                        voucherItem.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                        voucherItem.update_date = PoSHelper.GetCurrentDateTime();
                        VoucherGiftList.Add(voucherItem);
                        // The applied value joins the fixed discounts that CalculateDueAmount
                        // subtracts from the base.
                        PODiscountAmount += paymentParam.Amount;
                        break;
                    }
                case (int)Constants.VOUCHER_PERCENT:
                    {
                        //ap dung chiet khau voucher theo phan tram
                        decimal discount = voucherItem.voucher_value.Value;
                        // A 10% voucher on a base of 1000 gives 100, which is then capped by the
                        // remainder.
                        decimal voucherAmount = (amountAllowDiscount * discount) / 100;
                        Amount = (AmountRemaining > voucherAmount) ? voucherAmount : AmountRemaining;
                        PaymentParam paymentParam = new PaymentParam() 
                        { 
                            Amount = CaculateChangeAmount(), 
                            PaymentTypeID = (int)PaymentConstant.TYPE_VOUCHER, 
                            VoucherTypeID = voucherItem.voucher_type.Value,  
                            VoucherValue = discount, 
                            VoucherGiftCode = voucherItem.voucher_gift_code,
                        };
                        paymentParam.Description = paymentParam.Note = (voucherItem.voucher_type + "-" + voucherItem.voucher_gift_code);
                        paymentParam.PaymentTypeName = l_btn.Content as string;
                        paymentParam.ActionType = temp.ActionType;
                        paymentParam.IconImage = temp.Icon_PathImage;
                        PaymentList.Add(paymentParam);
                        voucherItem.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                        voucherItem.update_date = PoSHelper.GetCurrentDateTime();
                        VoucherGiftList.Add(voucherItem);

                        // The percentage, not the money value, is added; ExecuteDeleteRow
                        // subtracts the stored VoucherValue to undo it.
                        POVoucherPercent += discount;
                        break;
                    }
                case (int)Constants.VOUCHER_SERVICE_CARD:
                    {
                        //ap dung chiet khau voucher theo dich vu
                        if (serviceAmount > 0)
                        {
                            // Offers service items that still have uncovered units and whose
                            // Volume equals the voucher's value, each listed as "sequence.SKU".
                            BindableCollection<string> services = new BindableCollection<string>();
                            foreach (var item in paymentItems)
                            {
                                PaymentItem bill = item.Value;
                                if(bill.ItemType == (int)Constants.ITEM_SERVICE)
                                {
                                    int qty = 0;
                                    bool isExistServiceCard = false;
                                    if(poServiceCard != null)
                                    {
                                        isExistServiceCard = poServiceCard.TryGetValue(item.Key, out qty);
                                    }

                                    // An item with no entry in poServiceCard is fully uncovered.
                                    // An item with an entry stays eligible while its Quantity
                                    // exceeds the covered count.
                                    if(!isExistServiceCard || (isExistServiceCard && (bill.Quantity > qty)))
                                    {
                                        if(bill.Volume == voucherItem.voucher_value)
                                        {
                                            services.Add(item.Key + "." + bill.SKU);
                                        }
                                    }                                    
                                }
                            }

                            if (services.Count > 0)
                            {
                                EnterTransactionID_DlgModel enterTransId = new EnterTransactionID_DlgModel(3);
                                enterTransId.ItemsSource = services;
                                MainWindowModel mainWindowVM = Application.Current.MainWindow.DataContext as MainWindowModel;
                                if (mainWindowVM != null)
                                {
                                    if (mainWindowVM.WindowManager.ShowDialog(enterTransId) == true)
                                    {
                                        // The text before the first '.' is parsed as the item
                                        // sequence, matching how the offered entries were built.
                                        int sequence = Convert.ToInt32(enterTransId.ListService.Split('.')[0]);
                                        foreach (var item in paymentItems)
                                        {
                                            if (item.Key == sequence)
                                            {
                                                PaymentItem bill = item.Value;
                                                // One voucher covers exactly one unit: the row
                                                // amount is the item's DiscountItemPrice and RefQty
                                                // is 1.
                                                PaymentParam paymentParam = new PaymentParam() 
                                                { 
                                                    Amount = bill.DiscountItemPrice, 
                                                    PaymentTypeID = (int)PaymentConstant.TYPE_VOUCHER, 
                                                    VoucherTypeID = voucherItem.voucher_type.Value, 
                                                };
                                                paymentParam.VoucherGiftCode = paymentParam.Note = voucherItem.voucher_gift_code;
                                                paymentParam.Description = "1";
                                                paymentParam.PaymentTypeName = l_btn.Content as string;
                                                paymentParam.ActionType = temp.ActionType;
                                                paymentParam.RefSku = bill.SKU;
                                                paymentParam.Sequence = item.Key;
                                                paymentParam.RefQty = 1;
                                                PaymentList.Add(paymentParam);

                                                voucherItem.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                                                voucherItem.update_date = PoSHelper.GetCurrentDateTime();
                                                VoucherGiftList.Add(voucherItem);

                                                // Adds the unit to the item's covered count,
                                                // creating the entry on first use;
                                                // CalculateDueAmount turns the count into
                                                // DiscountOnService.
                                                int qty = 0;
                                                if (poServiceCard.TryGetValue(item.Key, out qty))
                                                {
                                                    poServiceCard[item.Key] += Decimal.ToInt16(paymentParam.RefQty);
                                                }
                                                else
                                                {
                                                    poServiceCard.Add(item.Key, Decimal.ToInt16(paymentParam.RefQty));
                                                }
                                            }
                                        }
                                        // Set whenever the selection dialog is accepted.
                                        result = true;
                                    }                                  
                                }
                            }                           
                            else
                            {
                                // No eligible service item: the error is shown and the cashier is
                                // asked for another code.
                                string msg = string.Format(LanguageResource.MSG_POS_020, voucherItem.voucher_gift_code);
                                DialogHelper.ShowErrorMessage(msg);
                                result = GetVoucherCode(temp, l_btn, out isUpdateAll);
                            }

                        }
                        else
                        {
                            // With no service amount on the bill, no row is added and result stays
                            // false.
                            DialogHelper.ShowErrorMessage(LanguageResource.MSG_POS_041);
                        }
                        break;
                    }
                case (int)Constants.VOUCHER_SERVICE_AMOUNT:
                    {
                        //ap dung chiet khau voucher theo tong dich vu
                        if (serviceAmount > 0)
                        {
                            // Capped by the service total, then by the remainder. For example, a
                            // 300 voucher with 200 of services and 500 remaining gives 200.
                            decimal discount = (decimal)voucherItem.voucher_value;
                            decimal voucherAmount = (serviceAmount > discount) ? discount : serviceAmount;
                            Amount = (AmountRemaining > voucherAmount) ? voucherAmount : AmountRemaining;
                            PaymentParam paymentParam = new PaymentParam() 
                            { 
                                Amount = CaculateChangeAmount(), 
                                PaymentTypeID = (int)PaymentConstant.TYPE_VOUCHER, 
                                VoucherTypeID = voucherItem.voucher_type.Value, 
                                VoucherGiftCode = voucherItem.voucher_gift_code,
                            };
                            paymentParam.Description = paymentParam.Note = (voucherItem.voucher_type + "-" + voucherItem.voucher_gift_code);
                            paymentParam.PaymentTypeName = l_btn.Content as string;
                            paymentParam.ActionType = temp.ActionType;
                            paymentParam.IconImage = temp.Icon_PathImage;
                            PaymentList.Add(paymentParam);
                            voucherItem.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                            voucherItem.update_date = PoSHelper.GetCurrentDateTime();
                            VoucherGiftList.Add(voucherItem);
                            // Counts toward the service total that CalculateDueAmount spreads over
                            // service items. Clearing isUpdateAll stops the following
                            // UpdatePaymentInfo from resizing service-amount rows.
                            POServiceAmount += paymentParam.Amount;

                            result = true;
                            isUpdateAll = false;
                        }
                        else
                        {
                            string msg = string.Format(LanguageResource.MSG_POS_020, voucherItem.voucher_gift_code);
                            DialogHelper.ShowErrorMessage(msg);
                            result = GetVoucherCode(temp, l_btn, out isUpdateAll);
                        }
                        break;
                    }
                default:
                    {

                        break;
                    }
            }

            return result;
        }
        #endregion Private Functions

        #region Event Handler

        /// <summary>
        /// Event handler on clicking a payment method button
        /// </summary>
        /// <param name="obj"></param>
        public void ButtonClick(object obj)
        {
            // Nothing happens unless a positive Amount has been entered. The clicked button's Tag
            // carries the payment type, action type and icon for the new row. Each branch adds
            // rows and adjusts a running total. Afterwards CalculateDueAmount recomputes the
            // remainder, voucher rows are resized when a branch reported success, and the dialog
            // closes with a true result once nothing remains.
            if (Amount > 0 )
            {
                //Get the button
                Button l_btn = (obj as RoutedEventArgs).OriginalSource as Button;
                PaymentView.PaymentParamView temp = l_btn.Tag as PaymentView.PaymentParamView;
                var l_POSSrv = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                bool result = false;
                bool IsUpdatePayment = true;
                switch (temp.PaymentTypeID)
                {
                    case (int)PaymentConstant.TYPE_CASH:
                        {
                            // The row records only the part of Amount the remainder needs; any
                            // surplus becomes ChangeAmount.
                            PaymentParam paymentParam = new PaymentParam()
                            {
                                Amount = CaculateChangeAmount(),
                                PaymentTypeID = (int)PaymentConstant.TYPE_CASH,
                                PaymentTypeName = l_btn.Content as string,
                                ActionType = temp.ActionType,
                                IconImage = temp.Icon_PathImage,
                            };
                            PaymentList.Add(paymentParam);
                            POCashCredit += paymentParam.Amount;
                        }
                        break;
                    case (int)PaymentConstant.TYPE_CREDIT:
                        {
                            // A row is added only if the card-type dialog is accepted; the card
                            // type's name becomes the row's description and note.
                            SelectCreditCardTypeModel selectCreditCardType = new SelectCreditCardTypeModel();
                            MainWindowModel mainWindowVM = Application.Current.MainWindow.DataContext as MainWindowModel;
                            if (mainWindowVM != null)
                            {
                                if (mainWindowVM.WindowManager.ShowDialog(selectCreditCardType) == true)
                                {
                                    PaymentParam paymentParam = new PaymentParam()
                                    {
                                        Amount = CaculateChangeAmount(),
                                        CardTypeID = selectCreditCardType.CardType.CardTypeID,
                                    };
                                    paymentParam.Description = paymentParam.Note = selectCreditCardType.CardType.CardTypeName;
                                    paymentParam.PaymentTypeID = (int)PaymentConstant.TYPE_CREDIT;
                                    paymentParam.PaymentTypeName = l_btn.Content as string;
                                    paymentParam.ActionType = temp.ActionType;
                                    paymentParam.IconImage = temp.Icon_PathImage;
                                    PaymentList.Add(paymentParam);
                                    POCashCredit += paymentParam.Amount;
                                }
                            }
                            break;
                        }
                    case (int)PaymentConstant.TYPE_GIFT_CARD:
                        {
                            // The customer's gift card record is used only as a presence check;
                            // the cards actually charged come from GetListGiftCard.
                            bool IsInvalid = false;
                            var cust = l_POSSrv.GetGiftCard(CustomerID);
                            if (cust != null)
                            {

                                //Fix hàm xử lí bị tràn cột khi gán số quá số cột quy định
                                if (Amount > AmountRemaining)
                                {
                                    // Capped so the amount spread over the cards never exceeds the
                                    // remainder.
                                    Amount = AmountRemaining;
                                }
                                decimal tempAmount = Amount;
                                var listGiftCard = l_POSSrv.GetListGiftCard(CustomerID);
                                // Spends the cards in list order until tempAmount reaches zero.
                                // For example, paying 300 over cards holding 200 and 500 takes all
                                // 200 from the first card, which is marked redeemed. It then takes
                                // 100 from the second, leaving 400 on it.
                                int i = 0;
                                //FIX: a card could be used multiple times
                                while (i < listGiftCard.Length && tempAmount > 0)
                                {
                                    decimal availbVal, usedVal;
                                    var card = listGiftCard[i];
                                    int? exsitVoucherId = GetExistVoucherGift(card.voucher_gift_code);
                                    // Cards already redeemed in this session are skipped. A card
                                    // already in VoucherGiftList is charged through that local
                                    // copy, so its earlier use in the session is counted.
                                    if (exsitVoucherId != null && exsitVoucherId == -1)
                                    {
                                        i++;
                                        continue;
                                    }

                                    if (exsitVoucherId != null && exsitVoucherId != -1)
                                    {
                                        card = VoucherGiftList[(int)exsitVoucherId];
                                    }

                                    availbVal = (decimal)card.available_value;
                                    var paymentParam = new PaymentParam();
                                    if (availbVal > tempAmount)
                                    {
                                        paymentParam.Amount = usedVal = tempAmount;
                                        card.available_value -= usedVal;
                                        tempAmount = 0;
                                    }
                                    else
                                    {
                                        paymentParam.Amount = availbVal;
                                        card.available_value = 0;
                                        // An emptied card is marked redeemed, so later passes and
                                        // later clicks skip it.
                                        card.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                                        tempAmount -= availbVal;
                                    }

                                    card.update_date = PoSHelper.GetCurrentDateTime();

                                    // A card used before has its old entry removed and its amount
                                    // merged into its existing row; the updated card is appended
                                    // again just below. Indexes shift after RemoveAt, so each
                                    // card's position is looked up afresh on every pass.
                                    if (exsitVoucherId != null && exsitVoucherId != -1)
                                    {
                                        VoucherGiftList.RemoveAt((int)exsitVoucherId);
                                        MergePayment(card.voucher_gift_code, paymentParam.Amount);
                                    }
                                    else
                                    {
                                        paymentParam.PaymentTypeID = (int)PaymentConstant.TYPE_GIFT_CARD;
                                        paymentParam.VoucherGiftCode = card.voucher_gift_code;
                                        paymentParam.PaymentTypeName = l_btn.Content as string;
                                        paymentParam.ActionType = temp.ActionType;
                                        PaymentList.Add(paymentParam);
                                    }
                                    // Gift-card money counts as a fixed discount, not as cash or
                                    // credit.
                                    PODiscountAmount += paymentParam.Amount;
                                    VoucherGiftList.Add(card);
                                    i++;
                                }
                                // If no card contributed anything, the attempt is reported as
                                // invalid.
                                if (tempAmount == Amount)
                                {
                                    IsInvalid = true;
                                }
                            }
                            else
                            {
                                IsInvalid = true;
                            }

                            if (IsInvalid)
                            {
                                //Show error message
                                string warningString = LanguageResource.GetLanguage("Message_WarningCaption");
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ErrGiftCard"));
                            }
                            break;
                        }
                    case (int)PaymentConstant.TYPE_SERVICE_CARD:
                        {
                            // Lists the bill's service items that still have uncovered units and
                            // for which the customer holds at least one service voucher not
                            // redeemed in this session. errService collects every service item as
                            // "sequence.SKU-Description," for the error shown when none qualifies.
                            if (serviceAmount > 0)
                            {
                                BindableCollection<ItemVO> services = new BindableCollection<ItemVO>();
                                StringBuilder errService = new StringBuilder(string.Empty);
                                //kiem tra xem thu du danh sach dich vu hay ko?
                                //kiem tra dich vu trong hoa don, truong hop phat sinh phieu quan ly.
                                foreach (var item in paymentItems)
                                {
                                    PaymentItem bill = item.Value;
                                    if (bill.ItemType == (int)Constants.ITEM_SERVICE)
                                    {
                                        #region kiem tra phieu dich vu
                                        errService.Append(item.Key + "." + bill.SKU + "-" + bill.Description + ",");
                                        int qty = 0;
                                        bool isExistServiceCard = false;
                                        if (poServiceCard != null)
                                        {
                                            isExistServiceCard = poServiceCard.TryGetValue(item.Key, out qty);
                                        }

                                        if (!isExistServiceCard || (isExistServiceCard && (bill.Quantity > qty)))
                                        {
                                            voucher_gift_tbl[] vList = l_POSSrv.GetListService(CustomerID, bill.SKU);

                                            //kiem tra so voucher dich vu con lai.
                                            if (vList != null && vList.Length > 0)
                                            {
                                                int?[] existIds = new int?[vList.Length];
                                                for (int i = 0; i < vList.Length; i++)
                                                {
                                                    if (vList[i] != null)
                                                    {
                                                        existIds[i] = GetExistVoucherGift(vList[i].voucher_gift_code);
                                                        // One voucher that is unlisted, or listed but not
                                                        // redeemed, is enough to offer the item, so the loop
                                                        // breaks at the first one.
                                                        if (existIds[i] == null)
                                                        {
                                                            services.Add(new ItemVO() { Sequence = item.Key, sku = bill.SKU, description = bill.Description });
                                                            break;
                                                        }
                                                        else if (existIds[i] != null && existIds[i] != -1)
                                                        {
                                                            services.Add(new ItemVO() { Sequence = item.Key, sku = bill.SKU, description = bill.Description });
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        #endregion kiem tra phieu dich vu
                                    }
                                }
                                if (services.Count > 0)
                                {
                                    // Mode 2 of the dialog works on the ItemVO list. Its
                                    // ListService answer is split on ';', and the text before '.'
                                    // in each entry is read as an item sequence.
                                    EnterTransactionID_DlgModel enterTransId = new EnterTransactionID_DlgModel(2);
                                    enterTransId.ItemsSourceService = services;
                                    MainWindowModel mainWindowVM = Application.Current.MainWindow.DataContext as MainWindowModel;
                                    if (mainWindowVM != null)
                                    {
                                        if (mainWindowVM.WindowManager.ShowDialog(enterTransId) == true)
                                        {
                                            Array listService = enterTransId.ListService.Split(';');
                                            foreach (string service in listService)
                                            {
                                                int sequence = Convert.ToInt32(service.Split('.')[0]);
                                                foreach (var item in paymentItems)
                                                {
                                                    if (item.Key == sequence)
                                                    {
                                                        PaymentItem bill = item.Value;
                                                        voucher_gift_tbl[] vList = l_POSSrv.GetListService(CustomerID, bill.SKU);
                                                        if (vList.Length > 0)
                                                        {
                                                            // Ensures the item has a coverage count so the loop
                                                            // below can read and raise it.
                                                            if(!poServiceCard.TryGetValue(item.Key, out var tempQty))
                                                            {
                                                                poServiceCard.Add(item.Key, 0);
                                                            }


                                                            int j = 0;
                                                            // Uses the customer's vouchers for this item in list
                                                            // order until its covered count reaches its
                                                            // Quantity, skipping vouchers already redeemed in
                                                            // this session.
                                                            while (j < vList.Length && (decimal)poServiceCard[item.Key] < bill.Quantity)
                                                            {
                                                                decimal tempPayment;
                                                                var voucher = vList[j];
                                                                int? exsitVoucherId = GetExistVoucherGift(voucher.voucher_gift_code);
                                                                if (exsitVoucherId != null && exsitVoucherId == -1)
                                                                {
                                                                    j++;
                                                                    continue;
                                                                }

                                                                if (exsitVoucherId != null && exsitVoucherId != -1)
                                                                {
                                                                    voucher = VoucherGiftList[(int)exsitVoucherId];
                                                                }

                                                                PaymentParam paymentParam = new PaymentParam();
                                                                paymentParam.PaymentTypeID = (int)PaymentConstant.TYPE_SERVICE_CARD;
                                                                paymentParam.VoucherGiftCode = voucher.voucher_gift_code;
                                                                paymentParam.RefSku = bill.SKU;
                                                                paymentParam.Sequence = item.Key;
                                                                // Each voucher covers as many units as it has left,
                                                                // up to the uncovered quantity. With a Quantity of 3
                                                                // and nothing covered, a voucher holding 2 covers 2
                                                                // units and is emptied; the next, holding 5, covers
                                                                // the last unit and keeps 4. The row's Amount is
                                                                // DiscountItemPrice times the units, and RefQty
                                                                // holds the units.
                                                                decimal subQty = bill.Quantity - (decimal)poServiceCard[item.Key];
                                                                if (subQty > voucher.available_value)
                                                                {
                                                                    tempPayment = (decimal)voucher.available_value;
                                                                    voucher.available_value = 0;
                                                                    paymentParam.Amount = bill.DiscountItemPrice * tempPayment;
                                                                    paymentParam.RefQty = tempPayment;
                                                                }
                                                                else
                                                                {
                                                                    tempPayment = subQty;
                                                                    voucher.available_value -= tempPayment;
                                                                    paymentParam.Amount = bill.DiscountItemPrice * tempPayment;
                                                                    paymentParam.RefQty = tempPayment;
                                                                }

                                                                paymentParam.Note = voucher.voucher_gift_code;
                                                                paymentParam.Description = tempPayment.ToString();
                                                                paymentParam.PaymentTypeName = l_btn.Content as string;
                                                                paymentParam.ActionType = temp.ActionType;

                                                                PaymentList.Add(paymentParam);

                                                                // An emptied voucher is marked redeemed, so
                                                                // GetExistVoucherGift returns -1 for it from now on.
                                                                if (voucher.available_value == 0)
                                                                {
                                                                    voucher.status = (int)Constants.VOUCHER_STATUS_REDEEM;
                                                                }
                                                                voucher.update_date = PoSHelper.GetCurrentDateTime();
                                                                // A voucher already listed is removed and then
                                                                // re-added with its new value below, so it is not
                                                                // listed twice.
                                                                if (exsitVoucherId != null && exsitVoucherId != -1)
                                                                {
                                                                    VoucherGiftList.RemoveAt((int)exsitVoucherId);
                                                                }
                                                                // Raises the count the while condition checks;
                                                                // CalculateDueAmount later turns it into
                                                                // DiscountOnService.
                                                                poServiceCard[item.Key] += Decimal.ToInt16(paymentParam.RefQty);
                                                                VoucherGiftList.Add(voucher);
                                                                j++;
                                                            }
                                                        }
                                                    }
                                                }
                                                result = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Strips the trailing comma from the list before it is put
                                    // into the ErrService message.
                                    if(!string.IsNullOrEmpty(errService.ToString()))
                                        errService.Replace(",", string.Empty, errService.Length - ",".Length, ",".Length);
                                    DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage("ErrService"), errService.ToString()));
                                }
                            }
                            else
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.MSG_POS_041);
                            }
                            break;
                        }
                    case (int)PaymentConstant.TYPE_VOUCHER:
                        {
                            // Voucher handling returns both the success flag and whether
                            // service-amount rows may be resized afterwards.
                            result = GetVoucherCode(temp, l_btn, out IsUpdatePayment);
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }
                // Always runs, so cancelled dialogs and failed lookups still refresh the remainder
                // and reset Amount to it.
                CalculateDueAmount();            
                if (result)
                {
                    // Only the service-card and voucher paths can set result, so cash, credit and
                    // gift-card payments do not resize voucher rows here.
                    UpdatePaymentInfo(IsUpdatePayment);
                }


                // CalculateDueAmount turns any remainder under 100 into 0, so the dialog closes as
                // soon as less than 100 is left.
                if (AmountRemaining <= 0)
                {
                    this.TryClose(true);
                }
            }                  
        }


        /// <summary>
        /// Handle the input from calculator pad
        /// </summary>
        /// <param name="p_strInput"></param>
        public void Input(string p_strInput, PaymentView p_obj)
        {
            // Edits Amount as text from the calculator keys. It works on a formatted copy of
            // Amount and uses the text box only for its selection. "clear" resets to 0. With a
            // non-blank selection, "backspace" resets to 0 and any other key replaces the selected
            // span, with SelectionStart and SelectionLength used as offsets into the formatted
            // string. Without a selection, keys are appended while the text fits AmountMaxLength,
            // and "backspace" drops the last character.
            TextBox l_txtCalc = null;
            if (p_obj == null) return;

            l_txtCalc = p_obj.m_txtCalc;
            
            string selectedString = l_txtCalc.SelectedText;
            // N0 inserts group separators; decimal.TryParse below still reads them, because its
            // default number style allows thousands separators.
            string strText = Amount.ToString("N0");
            if (strText.EndsWith(".00"))
            {
                strText = strText.Substring(0, strText.Length - 3);
                // Keep the selection within the text length
                l_txtCalc.SelectionLength = (l_txtCalc.SelectionLength > strText.Length) ? strText.Length : l_txtCalc.SelectionLength;                
            }

            if(p_strInput == "clear")
            {
                strText = "0";
            }
            else if (!string.IsNullOrWhiteSpace(selectedString)) 
            {
                if (p_strInput == "backspace")
                {
                    strText = "0";
                }
                else
                {
                    strText = strText.Remove(l_txtCalc.SelectionStart, l_txtCalc.SelectionLength);
                    strText = strText.Insert(l_txtCalc.SelectionStart, p_strInput);
                }
                // Clears the text box selection so the next key appends instead of replacing
                // again.
                l_txtCalc.SelectedText = "";
            }
            else if (p_strInput != "backspace" )
            {
                // Keys that would push the text past AmountMaxLength are ignored; with the default
                // of 15, a 15-character text takes no more digits.
                if( (strText.Length + p_strInput.Length) <= AmountMaxLength)
                {
                    strText += p_strInput;
                }
            }
            else if (p_strInput == "backspace" && 1 <= strText.Length)
            {
                // Removes the last character, and an emptied text becomes "0". For an Amount of
                // 12, the text "12" becomes "1".
                strText = strText.Substring(0, strText.Length - 1);
                if(string.IsNullOrWhiteSpace(strText))
                {
                    strText = "0";
                }
            }

            // If the edited text does not parse, Amount keeps its previous value; the notification
            // is raised either way.
            decimal l_fTemp = Amount;
            if (decimal.TryParse(strText, out l_fTemp))
            {
                Amount = l_fTemp;
            }
            NotifyOfPropertyChange(() => Amount);
        }
        /// <summary>
        /// Handles the same keys without a view. It works on Amount.ToString(), so there is no
        /// selection handling or length limit, and any decimals stay in the text. For example, an
        /// Amount of 12 followed by "5" gives "125", which is 125.
        /// </summary>
        public void Input(string p_strInput)
        {
            string strText = Amount.ToString();
            if (p_strInput == "clear")
            {
                strText = "0";
            }
            else if (p_strInput != "backspace")
            {
                strText += p_strInput;
            }
            else if (p_strInput == "backspace" && 1 <= strText.Length)
            {
                strText = strText.Substring(0, strText.Length - 1);
                if (string.IsNullOrWhiteSpace(strText))
                {
                    strText = "0";
                }
            }

            decimal l_fTemp = Amount;
            if (decimal.TryParse(strText, out l_fTemp))
            {
                Amount = l_fTemp;
            }
            NotifyOfPropertyChange(() => Amount);
        }

        /// <summary>
        /// Collapses the button when IsViewServiceCard is false and the button carries the
        /// service-card payment type. The sender must be a Button whose Tag is a PaymentParamView.
        /// </summary>
        public void ViewButton(object sender)
        {
            if(!isViewServiceCard)
            {
                Button b = sender as Button;
                var m = b.Tag as PaymentView.PaymentParamView;
                if (m.PaymentTypeID == (int)PaymentConstant.TYPE_SERVICE_CARD)
                {
                    b.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

    }
}
