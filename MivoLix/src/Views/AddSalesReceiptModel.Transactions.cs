/*
 * Handles the sale-receipt screen's line edits, stock-list imports and closing, and turns local
 * database rows into service value objects for sync. A grid edit on a stock line asks the
 * EndingEditCell delegate for approval. An approved over-stock sale flags the line
 * ForceAsReturnItem, and AddItemToTransaction later routes that flag to a different inventory key.
 * AddItemToTransaction groups transaction detail rows by inventory key through
 * addOrUpdateMapTransaction, and splits service items into their ingredient rows. AddPayment saves
 * one payment with one detail per payment entry and mirrors them into the saved receipt VO.
 * CanClose and TryClose unhook the line change handlers before clearing the item list.
 */
namespace MivoLix.Views
{
    #region USING

    using Caliburn.Micro;
    using BriviRen.Cache;
    using BriviRen.Common;
    using BriviRen.Common.Promotion;
    using BriviRen.Common.PoS;
    using BriviRen.DBEntity;
    using BriviRen.Framework.Configurable;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.ServicesInterface.Promotion;
    using BriviRen.Services;
    using BriviRen.Services.LocalService;
    using BriviRen.Services.LocalService.Models;
    using BriviRen.Services.SaleServices;
    using BriviRen.Transformer;
    using BriviRen.UserCtrls;
    using BriviRen.WSProxy;
    using BriviRen.WSProxy.WcfCatalogService;
    using BriviRen.WSProxy.WcfCustomerService;
    using BriviRen.WSProxy.WcfInventoryService;
    using BriviRen.WSProxy.WcfSaleService;
    using MivoLix.Views.Customer;
    using MivoLix.Views.Inventory;
    using MivoLix.Views.Sale;
    using MivoLix.Views.Sale.Objects;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Security.Principal;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;



    using logWriter = Microsoft.Practices.EnterpriseLibrary.Logging.Logger;
    using transactionVO = BriviRen.WSProxy.WcfInventoryService.transactionVO;




    using AutoCompleteType = BriviRen.UserCtrls.AutoComplete.AutoCompleteType;

    using BriviRen.Report.Template;

    using System.Windows.Controls.Primitives;

    #endregion

    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        #region METHODS

        /// <summary>
        /// Changed the property after finishing editing
        /// </summary>
        /// <param name="p_source">The DataGrid object that use to update</param>
        /// <param name="p_eventArg"></param>
        public void OnCellEditEnding(object p_source,
            DataGridCellEditEndingEventArgs p_eventArg)
        {
            // Null event args make the whole handler a no-op, including the bill update.
            if (p_eventArg != null )
            {
                // A cancelled edit discards the pending approval note so it is not carried into
                // the next edit.
                if (p_eventArg.EditAction == DataGridEditAction.Cancel)
                {
                    m_strApprovalNote = null;
                    return;
                }

                // Lines already forced to be return items skip validation, promotion reset and the
                // bill update entirely.
                if (SelectedItem != null && SelectedItem.ForceAsReturnItem)
                {
                    return;
                }

                DataGridCellEditEndingEventArgs e = p_eventArg;

                DataGridColumn currentColumn = e.Column;

                // GetCellContent gives the element shown in the edited row; when it is null
                // nothing below runs, not even UpdateBill.
                FrameworkElement element = currentColumn.GetCellContent(e.Row);
                bool bApprovedSale = false;

                if (element != null)
                {
                    // The value before the edit is taken from the element's text after the first
                    // colon, e.g. "System.Windows.Controls.TextBlock: 3" yields " 3", which
                    // decimal.TryParse accepts.
                    string originValue = element.ToString().Split(':')[1];
                    decimal availableQty = 0.0m, previousValue = 0.0m;

                    if (SelectedItem != null)
                    {
                        // A non-numeric previous value leaves the edit in place but skips the
                        // approval check and the bill recalculation.
                        if(!decimal.TryParse(originValue, out previousValue))
                        {
                            return;
                        }
                        // availableQty stays 0 when no line is selected, though the check below
                        // then never runs.
                        availableQty = SelectedItem.AvailableQty;
                    }

                    // ----------------------------------------------------------
                    //  Term and condition:
                    //      1. Check available quantity
                    //      2. Check required quantity is bigger than available quantity
                    //      3. Ask for the approval from Manager or Director
                    //      4. Check logged account is Manager or Director
                    //      5. Dialog ask for note to sale over available quantity
                    //      6. Add note to Transaction
                    if (SelectedItem != null && SelectedItem.itemType == 0)
                    {
                        // Only lines with itemType 0 go through the delegate, which gets the
                        // column's display index, stock and previous value and reports through
                        // bApprovedSale whether an over-stock sale was approved; a false result
                        // rejects the edit.
                        if (!EndingEditCell.Invoke(this, p_eventArg, e.Column.DisplayIndex, availableQty, previousValue, out bApprovedSale))
                        {
                            // The model is resynchronised from its source before the cell edit is
                            // cancelled, and the totals are recalculated afterwards.
                            this.SynchDataFromSource(false);

                            // Cancel setting value for control
                            p_eventArg.Cancel = true;

                            (p_source as DataGrid).CancelEdit(DataGridEditingUnit.Cell);
                            // Totals are recalculated even when the edit is rejected, so the bill
                            // reflects the restored value.
                            UpdateBill();
                            return;
                        }
                    }
                    // ----------------------------------------------------------

                    for (int indx = 0; indx < ItemsSource.Count; indx++)
                    {
                        // Stops at the first line with the selected SKU that carries no promotion;
                        // with two such lines only the earlier one is updated, which may not be
                        // the row being edited.
                        if (SelectedItem != null && ItemsSource[indx].SKU.Equals(SelectedItem.SKU) && !ItemsSource[indx].hasPromotion)
                        {
                            if (bApprovedSale)
                            {
                                // This flag later sends the line's stock movement to its
                                // ReturnInventory key in AddItemToTransaction, and makes later
                                // edits of the line return early at the top of this handler.
                                ItemsSource[indx].ForceAsReturnItem = true;
                            }

                            // ----------------------------------------------------
                            //  Cannot update quantity
                            //  if this one already given promotion
                            // ----------------------------------------------------
                            if (e.Column.DisplayIndex == 5)
                            {
                                // ------------------------------------------------
                                //  Apply data after promotion changed
                                //  If this is promotion item (free/discount)
                                //  Need to good item if changed
                                // ------------------------------------------------
                                SelectedItem = ItemsSource[indx];
                                // An edit in the column at display index 5 reselects the matched
                                // line and replaces its promotion list with an empty one, dropping
                                // promotions applied earlier.
                                SelectedItem.ItemPromotions = new List<ItemPromotion>();
                            }

                            break;
                        }
                    }
                    
                    // Bound views are told the collection changed before totals are rebuilt from
                    // the updated lines.
                    this.NotifyOfPropertyChange(() => ItemsSource);
                    UpdateBill();
                }
            }
        }

        /// <summary>
        /// Each qualifying mouse-up flips IsNotPrintDiscount on the selected line; with no
        /// CanNotPrintDiscountItem delegate set, or when it returns false, the flag is left as is.
        /// </summary>
        public void OnMouseUp(object p_eventArg)
        {
            if(CanNotPrintDiscountItem != null &&
                CanNotPrintDiscountItem(this, p_eventArg))
            {
                SelectedItem.IsNotPrintDiscount = !SelectedItem.IsNotPrintDiscount;
            }
        }

        /// <summary>
        /// Handle event when seletec SKU from Select Stock list
        /// </summary>
        /// <param name="p_Collection"></param>
        public void OnSelectedSKU(stockItemVO[] p_Collection)
        {
            // Item ID autocomplete stays off while the selected SKUs are entered; the catch below
            // swallows errors, so the re-enable at the end runs either way.
            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, false);

            try
            {
                if (p_Collection != null)
                {
                    // The tab is activated only when a collection was actually received.
                    base.DoActivate();

                    // Count() on the array is just its length; the log line is written with
                    // priority 1, while exceptions use priority 3.
                    logWriter.Write(string.Format("[POS] Number of items received from Stock list is [{0}]", p_Collection.Count())
                            , "General"
                            , 1);
                    foreach (stockItemVO item in p_Collection)
                    {
                        logWriter.Write(string.Format("[POS] SKU received from Stock list is [{0}]", item.itemVO.sku)
                    , "General"
                    , 1);
                        if (item != null)
                        {

                            // Each SKU goes through the same ItemCode/DoSearchSKU path as a typed
                            // code, one after another, e.g. three selected stock items lead to
                            // three searches in selection order.
                            ItemCode = item.itemVO.sku;

                            this.NotifyOfPropertyChange(() => ItemCode);

                            DoSearchSKU();
                           
                            // QuantityChanged fires once per imported item, after its search.
                            if (QuantityChanged != null)
                            {
                                QuantityChanged();
                            }
                           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the loop; items searched before it stay on the receipt, later
                // ones are not added.
                logWriter.Write(String.Format("[POS] Searching sku, receive from stock list with exception [{0}]", e.ToString()), "General", 3);
            }

            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, true);
        }

        /// <summary>
        /// GetInfoVoucherGiftForEmailTemplate
        ///     @0 Sale date
        ///     @1 Sale time
        ///     @2 Cash amount
        ///     @3 List of voucher gift codes
        ///     @4 Store code
        ///     @5 Store name
        /// </summary>
        /// <returns></returns>
        private string[] GetInfoVoucherGiftForEmailTemplate()
        {
            // Slots are addressed by EmailTemplateVoucherBirthday values, so each of them must lie
            // in 0–5; date and time come from two separate GetCurrentDateTime calls.
            string[] infoArr = new string[6];
            infoArr[(int)EmailTemplateVoucherBirthday.SaleDate] = PoSHelper.GetCurrentDateTime().ToLongDateString();
            infoArr[(int)EmailTemplateVoucherBirthday.SaleTime] = PoSHelper.GetCurrentDateTime().ToLongTimeString();

            // Cash amounts are summed and grouped, e.g. 1500000 becomes "1,500,000" with a comma
            // group separator; "#,###" prints a sum of exactly zero as an empty string.
            IEnumerable<PaymentParam> cashPayment = PaymentList.Where(x => x.PaymentTypeID == (int)PaymentType.Cash);
            if (cashPayment != null && cashPayment.Count() > 0)
                infoArr[(int)EmailTemplateVoucherBirthday.AmountCash] = cashPayment.Sum(y => y.Amount).ToString("#,###");
            else
                infoArr[(int)EmailTemplateVoucherBirthday.AmountCash] = "0";

            // Voucher payment descriptions are joined with commas, e.g. "A1" and "B2" give
            // "A1,B2"; with no voucher payment the slot holds "0".
            IEnumerable<PaymentParam> voucherPayment = PaymentList.Where(x => x.PaymentTypeID == (int)PaymentType.Voucher);
            if (voucherPayment != null && voucherPayment.Count() > 0)
                infoArr[(int)EmailTemplateVoucherBirthday.VoucherGiftCode] = voucherPayment.Select(y => y.Description).Aggregate((a, b) => a + "," + b);
            else
                infoArr[(int)EmailTemplateVoucherBirthday.VoucherGiftCode] = "0";

            // Store code and name come from the shared storeInfo, which must be loaded before this
            // runs.
            infoArr[(int)EmailTemplateVoucherBirthday.StoreCode] = storeInfo.ID;
            infoArr[(int)EmailTemplateVoucherBirthday.StoreName] = storeInfo.Name;

            return infoArr;
        }
        #endregion

        #region TRANSFORMER
        /// <summary>
        /// A null list gives an empty array; rows keep their order.
        /// </summary>
        private transactionDetailVO[] ConvertToTransactionDetail(List<transaction_detail_tbl> listTransactionDetail)
        {
            int nLeng = listTransactionDetail == null ? 0 : listTransactionDetail.Count;
            transactionDetailVO[] listTransactionDetailVO = new transactionDetailVO[nLeng];

            for (int i = 0; i < nLeng; i++)
            {
                listTransactionDetailVO[i] = ConvertoToTransactionDetailVO(listTransactionDetail[i]);
            }

            return listTransactionDetailVO;
        }

        /// <summary>
        /// Only SKU, quantity, description and update date are mapped; the Specified flags are set
        /// so the value-type fields are serialised.
        /// </summary>
        private transactionDetailVO ConvertoToTransactionDetailVO(transaction_detail_tbl transaction_detail_tbl)
        {
            return new transactionDetailVO()
            {
                description = transaction_detail_tbl.description,
                qty = transaction_detail_tbl.qty,
                qtySpecified = true,
                sku = transaction_detail_tbl.sku,
                updateDate = transaction_detail_tbl.update_date,
                updateDateSpecified = true
            };
        }

        /// <summary>
        /// The header's inventory_id and update_date are not copied; only the creation date is
        /// sent, with its Specified flag.
        /// </summary>
        private transactionVO ConvertToTransactionVO(transaction_tbl tran)
        {
            return new transactionVO()
            {
                transactionNumber = tran.transaction_number,
                transactionType = tran.transaction_type,
                note = tran.note,
                refDocNum = tran.ref_doc_num,
                staffCode = tran.staff_code,
                createDate = tran.create_date,
                createDateSpecified = true
            };

        }

        /// <summary>
        /// Chooses the inventory key in this order: promotion lines use the line's Store, forced
        /// return lines use ReturnInventory, service items (item_type 1) use the store ID plus
        /// "/S", and all others use Store; each key collects its own list of detail rows.
        /// </summary>
        private void AddItemToTransaction(ItemWrapper i, item_tbl item, transaction_detail_tbl tranDetail,
       Dictionary<string, List<transaction_detail_tbl>> mapTransaction)
        {
            string mapKey = "";

            // ---------------------------------------------------------
            // Add logic for create transaction in case add promotion
            // ---------------------------------------------------------
            if (i.hasPromotion)
            {
                // Promotion lines are keyed by Store before the return flag is looked at, so a
                // promoted line is never routed to ReturnInventory.
                mapKey = i.Store;
                addOrUpdateMapTransaction(mapKey, mapTransaction, tranDetail);
                return;
            }

            //-------------------------------------------------------------
            //Add logic for create transaction in case add return quantity
            //-------------------------------------------------------------
            if (i.ForceAsReturnItem)
            {
                // For example, a line with ReturnInventory "R01" joins the list under "R01",
                // separate from normal stock movements.
                mapKey = i.ReturnInventory;

                addOrUpdateMapTransaction(mapKey, mapTransaction, tranDetail);
                return;
            }
            // ---------------------------------------------------------

            if (item.item_type == 1)
            {
                // ---------------------------------------------------------
                //  Item have item_type = 1 as service item. 
                //  Need to get list item as ingredient for Service
                //
                //  NOTE: separate for Service services (ExE)
                // ---------------------------------------------------------
                mapKey = storeInfo.ID + "/S";

                // For a service item the sold line itself is not recorded; only its ingredient
                // rows are, e.g. store "S01" puts them under "S01/S". A null ingredient list adds
                // nothing.
                ServiceDetailVO[] listDetail = saleLocalService.GetServiceInredient(item.sku);

                if (listDetail != null)
                {
                    foreach (ServiceDetailVO detail in listDetail)
                    {
                        // Each ingredient row's quantity is scaled from the sold line's quantity.
                        transaction_detail_tbl detail_t = CreateTransactionFoServiceItem(detail, tranDetail);

                        addOrUpdateMapTransaction(mapKey, mapTransaction, detail_t);
                    }
                }
                // ---------------------------------------------------------
            }
            else // For item is storable type
            {
                mapKey = i.Store;
                addOrUpdateMapTransaction(mapKey, mapTransaction, tranDetail);
            }
        }

        /// <summary>
        /// Builds one ingredient row whose quantity is the sold quantity × (ingredient quantity ÷
        /// ingredient volume), e.g. −3 sold with ingredient quantity 100 and volume 50 gives −6.
        /// </summary>
        private transaction_detail_tbl CreateTransactionFoServiceItem(ServiceDetailVO t, transaction_detail_tbl tranDetail)
        {
            transaction_detail_tbl transactionItem = null;

            try
            {
                transactionItem = new transaction_detail_tbl();

                transactionItem.sku = t.SKU;
                transactionItem.description = "";

                item_tbl item = saleLocalService.GetItemBySku(t.SKU);

                // With no item found, or a null or non-positive volume, qty keeps its default,
                // which also avoids dividing by zero.
                if (item != null && item.volume != null && item.volume > 0)
                {
                    transactionItem.qty = tranDetail.qty * (t.Quantity / item.volume.Value);
                }
                transactionItem.update_date = PoSHelper.GetCurrentDateTime();
            }
            catch (Exception e)
            {
                // Any failure returns null after logging the SKU and the source row.
                transactionItem = null;

                logWriter.Write(string.Format("[POS] AddSaleReceiptModel::CreateTransactionFoServiceItem({0}, {1}) thrown an exception [{2}]"
                    , t.SKU
                    , tranDetail
                    , e.ToString())
                        , "General", 3);
            }

            return transactionItem;
        }

        /// <summary>
        /// Appends to the list already stored under the key, or stores a new one-row list, so rows
        /// keep their insertion order per key.
        /// </summary>
        private void addOrUpdateMapTransaction(string mapKey, Dictionary<string, List<transaction_detail_tbl>> mapTransaction,
            transaction_detail_tbl tranDetail)
        {
            List<transaction_detail_tbl> listAdd = new List<transaction_detail_tbl>();

            if (mapTransaction.ContainsKey(mapKey))
            {
                listAdd = mapTransaction[mapKey];
                listAdd.Add(tranDetail);
                return;
            }
            listAdd.Add(tranDetail);
            mapTransaction.Add(mapKey, listAdd);
        }

        /// <summary>
        /// Saves one payment header for the whole bill plus one detail per payment entry, and
        /// mirrors both into savedReceiptVO.paymentList[0]; that array must already hold at least
        /// one slot. Returns the local service's result, or −1 when that save throws.
        /// </summary>
        private long AddPayment(ObservableCollection<PaymentParam> PaymentList, saleReceiptVO savedReceiptVO)
        {
            long lResult = -1;
            DateTime dtCurTime = PoSHelper.GetCurrentDateTime();
            // The PaymentList parameter hides the class property of the same name throughout this
            // method.
            int nCountPayment = PaymentList.Count;
            payment_tbl payment = new payment_tbl();
            //Generate Payment number
            string strPaymentNumber = masterLocalService.GenerateID("P", storeInfo.DBCode, 14);

            payment.payment_number = strPaymentNumber;
            // When Re_AddSaleReceipt is collapsed the payment is dated with CurrentDateTime;
            // otherwise it uses the clock read above.
            if (Re_AddSaleReceipt == Visibility.Collapsed)
            {
                payment.payment_date = CurrentDateTime;
                payment.update_date = CurrentDateTime;
            }
            else
            {
                payment.payment_date = dtCurTime;
                payment.update_date = dtCurTime;
            }

            // The header amount is the bill total, not the sum of the detail entries.
            payment.amount = BillInfo.Total;
            payment.receipt_number = savedReceiptVO.receiptNumber;
            payment.customer_code = this.CustomerID; // CustomerID provide for VO
            payment.store_code = storeInfo.ID;
            payment.note = string.Empty;
            // Update date always ends up equal to the payment date, whichever branch set them.
            payment.update_date = payment.payment_date;
            payment.terminal_code = terminalInfo.ID;
            payment.payment_for_code = "Sale";

            payment.cashier_code = this.CashierID;
            // The VO is built here, so only fields set above reach it; its details are filled in
            // the loop below.
            savedReceiptVO.paymentList[0] = this.ConvetToPaymentVO(payment);

            if (PaymentList != null)
            {
                savedReceiptVO.paymentList[0].paymentDetailVOs
                    = new paymentDetailVO[PaymentList.Count];

            }

            // Detail rows and detail VOs share the index i, so both keep PaymentList order, e.g.
            // the second entry lands at index 1 in each.
            payment_detail_tbl[] detail = new payment_detail_tbl[nCountPayment];
            int i = 0;
            foreach (PaymentParam pp in PaymentList)
            {
                payment_detail_tbl pmntDetail = new payment_detail_tbl();

                pmntDetail.amount = pp.Amount;
                pmntDetail.payment_type_id = pp.PaymentTypeID;
                pmntDetail.payment_detail = pp.Description;
                pmntDetail.voucher_gift_code = pp.VoucherGiftCode;
                pmntDetail.ref_sku = pp.RefSku;

                detail[i] = pmntDetail;

                savedReceiptVO.paymentList[0]
                    .paymentDetailVOs[i]
                        = this.ConvertToPaymentDetailVO(pmntDetail);

                i++;
            }

            try
            {
                // Only the local save is guarded; errors earlier, such as in ID generation, reach
                // the caller.
                lResult = saleLocalService.AddPayment(payment, detail);
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("[POS] AddSaleReceiptModel::AddPayment thrown an exception [{0}]"
                    , e.ToString())
                        , "General"
                        , 3);
            }

            return lResult;
        }

        /// <summary>
        /// ref_sku is not carried into the VO; voucher code and detail text are.
        /// </summary>
        private paymentDetailVO ConvertToPaymentDetailVO(payment_detail_tbl PaymentDetail)
        {
            return new paymentDetailVO()
            {
                amount = PaymentDetail.amount,
                amountSpecified = true,
                paymentDetail = PaymentDetail.payment_detail,
                paymentTypeId = PaymentDetail.payment_type_id,
                paymentTypeIdSpecified = true,
                voucherGiftCode = PaymentDetail.voucher_gift_code
            };
        }

        /// <summary>
        /// Convert from PaymentTbl to PaymentVO
        /// </summary>
        /// <param name="Payment"></param>
        /// <returns></returns>
        private paymentVO ConvetToPaymentVO(payment_tbl Payment)
        {
            // Copies header fields, setting each Specified flag so dates and amount are
            // serialised.
            paymentVO PaymentVO = new paymentVO()
            {
                note = Payment.note,
                paymentDate = Payment.payment_date,
                paymentDateSpecified = true,
                paymentForCode = Payment.payment_for_code,
                paymentNumber = Payment.payment_number,
                receiptNumber = Payment.receipt_number,
                storeCode = Payment.store_code,
                terminalCode = Payment.terminal_code
            };

            PaymentVO.updateDate = Payment.update_date;
            PaymentVO.updateDateSpecified = true;
            PaymentVO.amount = Payment.amount;
            PaymentVO.amountSpecified = true;
            PaymentVO.cashierCode = Payment.cashier_code;
            PaymentVO.customerCode = Payment.customer_code;

            return PaymentVO;
        }
        /// <summary>
        /// Based on the payment list to get the exact amount that customer have to pay
        /// </summary>
        /// <returns>The amount of money that customer have to pay</returns>
        public decimal GetActualAmount()
        {
            // Adds up only entries with payment type IDs 1 and 2, e.g. type 1 100 + type 2 50 +
            // type 3 30 gives 150; with a null or empty list it falls back to Total.
            decimal dActualAmount = 0;
            //If the payment list contain the data already
            if(PaymentList!= null && PaymentList.Count>0)
            {
                //Base on data info to calculate the actual amount that customer have to pay
                foreach(PaymentParam ps in PaymentList)
                {
                    if(ps.PaymentTypeID == 1 || ps.PaymentTypeID == 2)
                        dActualAmount += ps.Amount;
                }
            }
            else//Get the total value. 
            {
                dActualAmount = Total;
            }
            return dActualAmount;
        }

        /// <summary>
        /// Builds a type 2 inventory transaction referencing the receipt number, with create and
        /// update dates equal; returns null after logging if filling it throws.
        /// </summary>
        private transaction_tbl CreateSalesReceiptTransaction(int p_nInventoryID, sale_receipt_tbl p_Item, out string p_strTransactionNumber)
        {
            transaction_tbl transaction = null;

            // Generate transaction number, transaction_number ID
            p_strTransactionNumber = masterLocalService.GenerateID("T", storeInfo.DBCode, 14);

            DateTime dtCurTime = PoSHelper.GetCurrentDateTime();

            try
            {
                transaction = new transaction_tbl();
                transaction.transaction_number = p_strTransactionNumber;
                transaction.inventory_id = p_nInventoryID;
                transaction.ref_doc_num = p_Item.receipt_number;
                transaction.transaction_type = 2;
                transaction.staff_code = this.CashierID;
                transaction.note = "";
                transaction.create_date = dtCurTime;
                transaction.update_date = transaction.create_date;
            }
            catch (System.Exception e)
            {
                transaction = null;

                logWriter.Write(string.Format("[POS] AddSaleReceiptModel::CreateSalesReceiptTransaction({0}, {1}) thrown an exception [{2}]"
                        , p_nInventoryID
                        , p_Item
                        , e.ToString())
                    , "General", 3);
            }

            return transaction;
        }

        /// <summary>
        /// Same as the table-row overload, but the reference number is read from the receipt VO.
        /// </summary>
        private transaction_tbl CreateSalesReceiptTransaction(int p_nInventoryID, saleReceiptVO p_Item,
            out string p_strTransactionNumber)
        {
            transaction_tbl transaction = null;

            // Generate transaction number, transaction_number ID
            p_strTransactionNumber = masterLocalService.GenerateID("T", storeInfo.DBCode, 14);

            DateTime dtCurTime = PoSHelper.GetCurrentDateTime();

            try
            {
                transaction = new transaction_tbl();
                transaction.transaction_number = p_strTransactionNumber;
                transaction.inventory_id = p_nInventoryID;
                transaction.ref_doc_num = p_Item.receiptNumber;
                transaction.transaction_type = 2;
                transaction.staff_code = this.CashierID;
                transaction.note = "";
                transaction.create_date = dtCurTime;
                transaction.update_date = transaction.create_date;
            }
            catch (System.Exception e)
            {
                transaction = null;

                logWriter.Write(string.Format("[POS] AddSaleReceiptModel::CreateSalesReceiptTransaction({0}, {1}) thrown an exception [{2}]"
                        , p_nInventoryID
                        , p_Item
                        , e.ToString())
                    , "General", 3);
            }

            return transaction;
        }
        #endregion

        #region SaleReceiptHelper
        /// <summary>
        /// Builds a stock movement for a receipt line with the quantity negated, e.g. 3 sold gives
        /// −3; returns null after logging on failure.
        /// </summary>
        private transaction_detail_tbl CreateItemTransaction(saleReceiptItemVO p_Item)
        {
            // Update information for transaction item
            transaction_detail_tbl transactionItem = null;

            try
            {
                transactionItem = new transaction_detail_tbl();
                transactionItem.sku = p_Item.sku;
                transactionItem.description = "";
                transactionItem.qty = p_Item.quantity * -1;
                transactionItem.update_date = PoSHelper.GetCurrentDateTime();
            }
            catch (System.Exception e)
            {
                transactionItem = null;

                logWriter.Write(string.Format("[POS] AddSaleReceiptModel::CreateItemTransaction({0}) thrown an exception [{1}]"
                        , p_Item
                        , e.ToString())
                    , "General", 3);
            }

            return transactionItem;
        } 
        #endregion
        #region INotification

        public void Error(RoutedEvent p_event)
        {
        }
        #endregion

        /// <summary>
        /// Asks the CloseScreen delegate only when clearing the receipt is allowed and
        /// IsConfirmClose is set; otherwise the tab closes. On close, handlers are unhooked before
        /// the list is cleared so the removed wrappers stop calling SelectedItem_PropertyChanged.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            bool bCanClose = true;

            if (CanItemAction(ItemAction.Action_Clear_Receipt) && CloseScreen != null && IsConfirmClose)
            {
                bCanClose = CloseScreen(this);
            }

            if (bCanClose)
            {
                if (ItemsSource != null)
                {
                    foreach (ItemWrapper wrapper in ItemsSource)
                    {
                        wrapper.CustomPropertyChanged -= SelectedItem_PropertyChanged;
                    }

                    ItemsSource.Clear();
                }

                // Mode is switched back only when not selling products.
                if (!IsSellProduct)
                {
                    ChangeMode(false);
                }

                Clear_Receipt(true, false);
            }

            // The callbacks held by the stock and invoice screens are cleared whatever bCanClose
            // is.
            try
            {
                // MainView is used through dynamic, so GetChildren is bound at run time; a missing
                // member throws here and is passed to the "POS" exception policy like any other
                // error.
                IEnumerable<IScreen> children = ((dynamic)base.MainView).GetChildren() as IEnumerable<IScreen>;

                if (children != null)
                {
                    // Exact type comparison, so subclasses are not matched, and only the first
                    // matching screen has its callback cleared.
                    IEnumerable<IScreen> stockScreens = children.Where(x => x.GetType() == typeof(DisplayInventoryStockViewModel));

                    if (stockScreens.Count() > 0)
                    {
                        (stockScreens.ElementAt(0) as DisplayInventoryStockViewModel).callBack = null;
                    }

                    IEnumerable<IScreen> invoiceScreens = children.Where(x => x.GetType() == typeof(Invoice_DlgModel));

                    if (invoiceScreens.Count() > 0)
                    {
                        IScreen invoiceScreen = invoiceScreens.ElementAt(0);
                        (invoiceScreen as Invoice_DlgModel).ActionCloneBill = null;
                        (invoiceScreen as Invoice_DlgModel).ActionCheckBeforeCloneBill = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
            }

            // The host receives the decision only after the cleanup above.
            callback(bCanClose);
        }

        /// <summary>
        /// Copies the receipt header into a VO whose item array has one empty slot per current
        /// line, filled elsewhere; customer_type must have a value, since .Value on a null nullable
        /// throws.
        /// </summary>
        private saleReceiptVO ConvertReceipt(sale_receipt_tbl p_newReceipt)
        {
            saleReceiptVO returnReceipt = new saleReceiptVO()
                                {
                                    receiptNumber = p_newReceipt.receipt_number,
                                    storeCode = p_newReceipt.store_code,
                                    cashierCode = p_newReceipt.cashier_code,
                                    customerCode = p_newReceipt.customer_code,
                                    terminalCode = p_newReceipt.terminal_code,
                                    saleReceiptType = p_newReceipt.sale_receipt_type,
                                    saleReceiptStatus = p_newReceipt.sale_receipt_status,
                                    refDocumentCode = p_newReceipt.ref_document_code,
                                    note = p_newReceipt.note,
                                    discount = p_newReceipt.discount,
                                    discountSpecified = true,
                                    tax = p_newReceipt.tax,
                                    taxSpecified = true,
                                    subTotal = p_newReceipt.sub_total,
                                    subTotalSpecified = true,
                                    total = p_newReceipt.total,
                                    totalSpecified = true,
                                    approvedFrom = p_newReceipt.approved_from,
                                    createDate = p_newReceipt.create_date,
                                    createDateSpecified = true,
                                };

            returnReceipt.updateDate = p_newReceipt.update_date;
            returnReceipt.updateDateSpecified = true;
            returnReceipt.membershipInfo = p_newReceipt.membership_info;
            returnReceipt.promotionInfo = p_newReceipt.promotion_info;
            returnReceipt.saleReceiptItemList = new saleReceiptItemVO[ItemsSource.Count];
            returnReceipt.customerType = p_newReceipt.customer_type.Value;
            returnReceipt.customerTypeSpecified = true;
            returnReceipt.customerName = p_newReceipt.customer_info;
            returnReceipt.totalQty = p_newReceipt.total_qty;
            returnReceipt.totalQtySpecified = true;

            return returnReceipt;
        }

        /// <summary>
        /// Copies one receipt line; nullable costs, original and changed prices become 0 with
        /// Specified false, so a missing cost differs from a real zero. Any exception is logged and
        /// the partly filled item is still returned.
        /// </summary>
        private saleReceiptItemVO ConvertItem(sale_receipt_detail_tbl p_ReceiptDetail, string listBA)
        {
            // Update information for sale receipt item
            saleReceiptItemVO returnItem = new saleReceiptItemVO();

            try
            {
                returnItem.saleReceiptId = p_ReceiptDetail.sale_receipt_id;
                returnItem.saleReceiptIdSpecified = true;
                returnItem.saleReceiptItemType = p_ReceiptDetail.sale_receipt_detail_type;
                returnItem.sku = p_ReceiptDetail.sku;
                returnItem.description = p_ReceiptDetail.description;
                returnItem.quantity = p_ReceiptDetail.quantity;
                returnItem.quantitySpecified = true;
                returnItem.storeCode = p_ReceiptDetail.store_code;
                returnItem.discount = p_ReceiptDetail.discount;
                returnItem.discountSpecified = true;

                // Get discount type
                returnItem.discountTypeSpecified = p_ReceiptDetail.discount_type != null;

                if (returnItem.discountTypeSpecified)
                {
                    returnItem.discountType = p_ReceiptDetail.discount_type.Value;
                }

                returnItem.subTotal = p_ReceiptDetail.sub_total;
                returnItem.subTotalSpecified = true;
                returnItem.priceVnd = p_ReceiptDetail.sale_price_vnd;
                returnItem.priceUsd = p_ReceiptDetail.sale_price_usd;
                returnItem.priceVndSpecified = true;
                returnItem.priceUsdSpecified = true;
                returnItem.costVnd = p_ReceiptDetail.cost_vnd ?? 0.0m;
                returnItem.costUsd = p_ReceiptDetail.cost_usd ?? 0.0m;
                returnItem.costVndSpecified = p_ReceiptDetail.cost_vnd != null;
                returnItem.costUsdSpecified = p_ReceiptDetail.cost_usd != null;
                returnItem.orgPriceVnd = p_ReceiptDetail.org_price_vnd ?? 0.0m;
                returnItem.orgPriceUsd = p_ReceiptDetail.org_price_usd ?? 0.0m;
                returnItem.orgPriceVndSpecified = p_ReceiptDetail.org_price_vnd != null;
                returnItem.orgPriceUsdSpecified = p_ReceiptDetail.org_price_usd != null;
                returnItem.note = p_ReceiptDetail.note;
                returnItem.description = p_ReceiptDetail.description;
                returnItem.promotionCode = p_ReceiptDetail.promotion_code;
                returnItem.promotionName = p_ReceiptDetail.promotion_name;
                returnItem.changePriceVnd = p_ReceiptDetail.change_price_vnd ?? 0.0m;
                returnItem.changePriceUsd = p_ReceiptDetail.change_price_usd ?? 0.0m;
                returnItem.changePriceVndSpecified = p_ReceiptDetail.change_price_vnd != null;
                returnItem.changePriceUsdSpecified = p_ReceiptDetail.change_price_usd != null;

                // The salesman list is split on commas, e.g. "A,B" gives ["A","B"]; null or empty
                // leaves salemanCodes unset.
                if (!string.IsNullOrEmpty(listBA))
                {
                    string[] listSalesman = listBA.Split(',');
                    returnItem.salemanCodes = listSalesman;
                }
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("[POS] AddSaleReceipt::ConvertItem() throw exception [{0}]", e.Message)
                        , "General"
                        , 3);
            }

            return returnItem;
        }

        /// <summary>
        /// Copies a payment header; on an exception the partly filled VO is returned after logging.
        /// </summary>
        private paymentVO ConvertPayment(payment_tbl p_PaymentDetail)
        {
            paymentVO returnPayment = new paymentVO();

            try
            {
                returnPayment.paymentNumber = p_PaymentDetail.payment_number;
                returnPayment.paymentDate = p_PaymentDetail.payment_date;
                returnPayment.paymentDateSpecified = true;
                returnPayment.amount = p_PaymentDetail.amount;
                returnPayment.amountSpecified = true;
                returnPayment.receiptNumber = p_PaymentDetail.receipt_number;
                returnPayment.customerCode = p_PaymentDetail.customer_code;
                returnPayment.cashierCode = p_PaymentDetail.cashier_code;
                returnPayment.storeCode = p_PaymentDetail.store_code;
                returnPayment.note = p_PaymentDetail.note;
                returnPayment.updateDate = p_PaymentDetail.update_date;
                returnPayment.updateDateSpecified = true;
                returnPayment.terminalCode = p_PaymentDetail.terminal_code;
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("[POS] AddSaleReceipt::ConvertPayment() throw exception [{0}]", e.Message)
                        , "General"
                        , 3);
            }

            return returnPayment;
        }

        /// <summary>
        /// True only when CustomerID holds a non-whitespace character.
        /// </summary>
        public bool CanOpenEditCustomer
        {
            get
            {
                return !string.IsNullOrWhiteSpace(CustomerID);
            }
        }

        /// <summary>
        /// Unhooks every line's change handler and empties the list before the base close, without
        /// the confirmation or null check used in CanClose.
        /// </summary>
        public override void TryClose(bool? dialogResult)
        {
            foreach (ItemWrapper wrapper in ItemsSource)
            {
                wrapper.CustomPropertyChanged -= SelectedItem_PropertyChanged;
            }

            ItemsSource.Clear();

            base.TryClose(dialogResult);
        }
    }
}
