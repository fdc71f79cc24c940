/*
 * Represents one editable goods receipt line bound to a view, and converts it to and from the
 * purchase service's goodsReceiptItemVO. Setting DeliveriedQty or ReceivedQty recomputes GapQty,
 * and each property setter raises change notification so bindings follow. PutGoodsReceiptItemVO
 * builds the outgoing VO from the current values, and LoadGoodsReceiptItemDTO fills an instance
 * from a received one. The indexer hands validation to an optional OnGetError callback and
 * remembers one error in FistError.
 */
using Caliburn.Micro;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfPurchaseService;
using itemDetailVO = BriviRen.WSProxy.WcfPurchaseService.itemDetailVO;
using System;
using System.ComponentModel;

namespace BriviRen.Transformer.Procurement
{
    public class GoodsReceiptItemDTO:PropertyChangedBase,IDataErrorInfo
    {
        /// <summary>
        /// Static, so shared by every instance. It holds the last non-null inventory assigned to
        /// any line's GR_InventoryCodeName, and assigning null does not clear it.
        /// </summary>
        public static inventoryVO LastSelectedInventory;
        private string _sku;
        private string _upc;
        private itemDetailVO _itemVO;
        private decimal _deliveriedQty;
        private decimal _receivedQty;
        private string _note;
        private string _ASNNos;
        private string _DOCreationDates;
        private string _DONos;
        private inventoryVO _GR_InventoryCodeName;
        private string _invoiceNo;
        private DateTime? _deliveredDate;
        private string _storeCode;

        /// <summary>
        /// +++++++++++++++++++ Get Set +++++++++++++++++++
        /// </summary>
        public DateTime? DeliveredDate
        {
            get { return _deliveredDate; }
            set { _deliveredDate = value; NotifyOfPropertyChange(() => DeliveredDate); }
        }

        public string InvoiceNo
        {
            get { return _invoiceNo; }
            set { _invoiceNo = value; NotifyOfPropertyChange(() => InvoiceNo); }
        }
        public string StoreCode
        {
            get { return _storeCode; }
            set { _storeCode = value; NotifyOfPropertyChange(() => StoreCode); }
        }
        public inventoryVO GR_InventoryCodeName
        {
            get { return _GR_InventoryCodeName; }
            set
            {
                _GR_InventoryCodeName = value;
                if (value != null)
                {
                    LastSelectedInventory = value;
                }
                NotifyOfPropertyChange(() => GR_InventoryCodeName);
            }
        }
        
        public string ASNNos
        {
            get { return _ASNNos; }
            set { _ASNNos = value; NotifyOfPropertyChange(() => ASNNos); }
        }

        public string DONos
        {
            get { return _DONos; }
            set { _DONos = value; NotifyOfPropertyChange(() => DONos); }
        }

        public string DOCreationDates
        {
            get { return _DOCreationDates; }
            set { _DOCreationDates = value; NotifyOfPropertyChange(() => DOCreationDates); }
        }
        public string SKU
        {
            get { return _sku; }
            set { _sku = value; NotifyOfPropertyChange(() => SKU); }
        }
        public string UPC
        {
            get { return _upc;}
            set {_upc = value; NotifyOfPropertyChange(() => UPC);} 
        }
        public itemDetailVO ItemVO
        {
            get { return _itemVO; }
            set { _itemVO = value; NotifyOfPropertyChange(() => ItemVO); }
        }
        public decimal DeliveriedQty
        {
            get { return _deliveriedQty; }
            set
            {
                _deliveriedQty = value;
                NotifyOfPropertyChange(() => DeliveriedQty);
                // GapQty is the absolute difference: delivered 10 with received 7 gives 3, and
                // received 12 gives 2. It is recomputed after either quantity changes.
                GapQty = Math.Abs(_receivedQty - _deliveriedQty);
            }
        }
        public decimal ReceivedQty
        {
            get { return _receivedQty; }
            set
            {
                _receivedQty = value;
                NotifyOfPropertyChange(() => ReceivedQty);
                GapQty = Math.Abs(_receivedQty - _deliveriedQty);
            }
        }
        private decimal _gapQty;
        public decimal GapQty
        {
            get
            {
                return _gapQty;
            }
            set
            {
                _gapQty = value;
                NotifyOfPropertyChange(() => GapQty);
            }
        }
        public string Note
        {
            get { return _note; }
            set { _note = value; NotifyOfPropertyChange(() => Note); }
        }

        public goodsReceiptItemVO PutGoodsReceiptItemVO()
        {
            goodsReceiptItemVO result = new goodsReceiptItemVO();
            result.sku = _sku;
            // Both quantities are always flagged as specified, so they are sent even when zero.
            result.doQuantity = DeliveriedQty;
            result.doQuantitySpecified = true;
            result.quantity = ReceivedQty;
            result.quantitySpecified = true;
            // Price and amount are set only when the item and its current price exist. Amount is
            // ReceivedQty times price; for example, 7 at 2.5 gives 17.5.
            if (ItemVO != null && ItemVO.currentPrice != null)
            {
                result.itemVO = ItemVO;
                result.price = ItemVO.currentPrice.price;
                result.amount = ReceivedQty * ItemVO.currentPrice.price;
            }
            // These flags are set even when no price was available, in which case price and amount
            // keep whatever values the new VO holds.
            result.amountSpecified = true;
            result.priceSpecified = true;
            result.note = Note;
            // A selected inventory's Code takes precedence, and StoreCode is used only when no
            // inventory is set.
            if (GR_InventoryCodeName != null)
            {
                result.storeCode = GR_InventoryCodeName.Code;
            }
            else
            {
                result.storeCode = StoreCode;
            }
            result.asnNumbers = ASNNos;
            result.doNumbers = DONos;
            result.doCreatedDates = DOCreationDates;
            result.invoiceNo = InvoiceNo;
            if (DeliveredDate.HasValue)
            {
                result.deliveredDate = DeliveredDate.Value;
                result.deliveredDateSpecified = true;
            }
            return result;
        }
        /// <summary>
        /// Only SKU, UPC, ItemVO, the two quantities, Note, InvoiceNo, the inventory and
        /// DeliveredDate are restored. The ASN, DO and StoreCode values are left as they were, and
        /// UPC and ItemVO also keep their earlier values when item.itemVO is null.
        /// </summary>
        public void LoadGoodsReceiptItemDTO(goodsReceiptItemVO item)
        {
            SKU = item.sku;
            if (item.itemVO != null)
            {
                UPC = item.itemVO.upc;
                ItemVO = item.itemVO;
            }
            // DeliveriedQty is set first and ReceivedQty second, so GapQty ends up computed from
            // both loaded values.
            DeliveriedQty = item.doQuantity;
            ReceivedQty = item.quantity;
            Note = item.note;
            InvoiceNo = item.invoiceNo;
            // A fresh inventoryVO holding only the store code, as inventoryCode, is assigned.
            // Because it is non-null, it also replaces the static LastSelectedInventory.
            GR_InventoryCodeName = new inventoryVO();
            GR_InventoryCodeName.inventoryCode = item.storeCode;
            if(item.deliveredDateSpecified)
            {
                DeliveredDate = item.deliveredDate;
            }
        }
        /// <summary>
        /// +++++++++++++++++++ Validation Section +++++++++++++++++++
        /// </summary>
        private string _error;
        public string FistError
        {
            get { return _error; }
        }

        public string Error
        {
            get { return null; }
        }
        public delegate string GetErrorDelegate(GoodsReceiptItemDTO sender, string PropertyName);
        public GetErrorDelegate OnGetError;
        /// <summary>
        /// Each lookup asks OnGetError, when attached, and returns its answer, or null if none is
        /// attached. For any column except UPC, it then records the error: when nothing is
        /// recorded, this column's result is stored, and once an error is stored, only the same
        /// column can replace or clear it. For example, a ReceivedQty error sets FistError, a later
        /// Note error is ignored, and ReceivedQty returning null clears it.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;
                if (this.OnGetError != null)
                    error = this.OnGetError(this, columnName);
                if (!columnName.Equals("UPC")) 
                {
                    if (_error != null)
                    {
                        if (columnName.Equals(_propertyError))
                        {
                            _error = error;
                            _propertyError = columnName;
                        }
                    }
                    else
                    {
                        _error = error;
                        _propertyError = columnName;
                    }
                }
                return error;
            }
        }
        string _propertyError;
    }
}
