/*
 * Declares the delegate types for the AddSalesReceiptModel partial class as nested types, with no
 * logic of its own. Most return bool. Extra results come back through out parameters, which every
 * handler must assign before it returns. Ref parameters let a handler read the caller's value and
 * replace it.
 */
using BriviRen.Framework;
using System;
using System.Windows;


using System.Collections.ObjectModel;

using BriviRen.Common.PoS;


using Caliburn.Micro;
using DevExpress.Xpf.Core;


using BriviRen.Common;

using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.PoS;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.ServicesInterface.MDITab;

using DevExpress.Xpf.Bars;

using DevExpress.Xpf.Grid;

using System.ComponentModel.Composition;
using BriviRen.Services.CustomerServices;

using BriviRen.UserCtrls.AutoComplete;

using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.Services.SaleServices;
using MivoLix.Views.Sale;
using System.ServiceProcess;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>, IHandle
    {
        public delegate bool BeginingEditSelectedItemHandler(object sender, object p_eventArg, out string p_strManagerName);
        public delegate bool EndingEditSelectedItemHandler(object sender, object p_eventArg, out ChangeType p_changeType);

        public delegate bool SKUDoesNotExistHandler(object sender, string p_strSKU);
        /// <summary>
        /// The handler gets the row index and both quantities, so it can compare inputQty with
        /// availableQty, and it reports through b_markReturn whether to mark the item as a return.
        /// </summary>
        public delegate bool EndingEditCellHandler(object sender, object p_eventArg, int currentIndex, decimal availableQty, decimal inputQty, out bool b_markReturn);
        /// <summary>
        /// The flag is passed by ref, so the handler sees the caller's current value and can
        /// overwrite it.
        /// </summary>
        public delegate bool StockEventHandler(object sender, EventArgs e, ref bool p_bolMarkAsReturnItem);
        public delegate bool MouseUpHandler(object sender, object p_eventArg);
        public delegate void QuantityChangedHandler();

        public delegate bool ConfirmHandler(object sender);

        /// <summary>
        /// This returns void, so its only result is the out flag.
        /// </summary>
        public delegate void ItemNotExist(object sender, out bool p_bolMarkAsReturnItem);
        public delegate bool ItemNotExistInStockHandler(object sender, string p_strSKU);

        public delegate bool ItemNotExistInStoreHandler(object sender, string p_strSKU);

        /// <summary>
        /// Ref on the item and the note lets the handler hand back a different ItemWrapper or
        /// edited text, along with the manager name.
        /// </summary>
        public delegate bool ChangeItemPriceHandler(object sender, out string p_strManagerName, ref ItemWrapper p_item, ref string p_strNote);

        public delegate void FocusAndResetSearchItemHandler();

        public delegate void ItemOrInventoryDeletedHandler(bool p_bolItemStatus, bool p_bolInventoryStatus);

        public delegate void SetAutoCompleteStatusHandler(AutoCompleteType p_SuggestionData, bool p_bolStatus);

        public delegate bool ReturnItemHandler(object sender, out string p_strManagerName, ItemWrapper p_Item);

        /// <summary>
        /// The change amount is an out value. The payment and voucher collections are passed as
        /// objects, so the handler can alter their contents but cannot replace them.
        /// </summary>
        public delegate bool OpenPaymentHandler(object sender, CUSTOMER_MEMBERSHIP_LEVEL p_CustomerMembershipLevel, BillTotal p_BillTotal, out decimal ChangeAmount, string CusID, BindableCollection<PaymentParam> p_PaymentLst, BindableCollection<voucher_gift_tbl> p_VoucherLst);

        public delegate bool BillDiscountHandler(object sender, out string p_strManagerName, ref BillTotal p_billTotal);

        /// <summary>
        /// Both the payment object and the list are ref, so the handler may substitute whole new
        /// instances.
        /// </summary>
        public delegate bool ReturnChange_ConfirmPrintSaveReceiptHandler(object sender, decimal p_decChangeAmount, ref BriviRen.WSProxy.WcfSaleService.paymentVO p_paymentVO, ref ObservableCollection<PaymentParam> p_paymentList);

        public delegate void SellGiftCardHandler(object sender, out int value);
    }
}
