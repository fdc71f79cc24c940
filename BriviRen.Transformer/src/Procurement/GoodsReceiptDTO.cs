/*
 * Holds a goods receipt being edited in a bindable view and turns it into the purchase service's
 * goodsReceiptVO. Every property setter stores the value and then raises a change notification,
 * and setting Inventory also pushes that inventory onto every line item first. PutGoodsReceipVO
 * reads the header fields and ItemList to build the outgoing object, handing each line to its own
 * converter. Validation goes through the IDataErrorInfo indexer, which asks the OnGetError
 * callback and remembers the first property that reported an error.
 */
using Caliburn.Micro;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BriviRen.Transformer.Procurement
{
    public class GoodsReceiptDTO : PropertyChangedBase, IDataErrorInfo
    {
        /// <summary>
        /// The three number lists start as zero-length arrays, so the Count checks in
        /// PutGoodsReceipVO see 0 instead of failing on null.
        /// </summary>
        private IList _poNo = new ArrayList[0];
        private IList _asnNumber = new ArrayList[0];
        private IList _doNumber = new ArrayList[0];
        private string _createDate;
        private string _receiptNo;
        private string _receiptName;
        private string _comment;
        private BindableCollection<GoodsReceiptItemDTO> _itemList;
        private staffVO _receiver;
        private inventoryVO _inventory;
        private System.DateTime _actualReceivingDate;

        public string CreateDate
        {
            get { return _createDate; }
            set 
            { 
                _createDate = value;
                NotifyOfPropertyChange(() => CreateDate);
            }
        }

        public System.DateTime ActualReceivingDate
        {
            get { return _actualReceivingDate; }
            set
            {
                _actualReceivingDate = value;
                NotifyOfPropertyChange(() => ActualReceivingDate);
            }
        }

        public string ReceiptNo
        {
            get { return _receiptNo; }
            set 
            { 
                _receiptNo = value; 
                NotifyOfPropertyChange(() => ReceiptNo);
            }
        }

        public string ReceiptName
        {
            get { return _receiptName; }
            set
            {
                _receiptName = value;
                NotifyOfPropertyChange(() => ReceiptName);
            }
        }

        public IList PONumber
        {
            get { return _poNo; }
            set
            {
                _poNo = value;
                NotifyOfPropertyChange(() => PONumber);
            }
        }

        public IList ASNNumber
        {
            get { return _asnNumber; }
            set
            {
                _asnNumber = value;
                NotifyOfPropertyChange(() => ASNNumber);
            }
        }

        public IList DONumber
        {
            get { return _doNumber; }
            set
            {
                _doNumber = value;
                NotifyOfPropertyChange(() => DONumber);
            }
        }

        public staffVO Receiver
        {
            get { return _receiver; }
            set 
            {
                _receiver = value;
                NotifyOfPropertyChange(() => Receiver);
            }
        }

        /// <summary>
        /// Items are updated before the notification, so handlers for Inventory already see the new
        /// value on each line item.
        /// </summary>
        public inventoryVO Inventory
        {
            get { return _inventory; }
            set
            {
                _inventory = value;
                ChangeInventoryCodenameForItems();
                NotifyOfPropertyChange(() => Inventory);
            }
        }

        public string Comment
        {
            get { return _comment; }
            set 
            {
                _comment = value;
                NotifyOfPropertyChange(() => Comment);
            }
        }

        public BindableCollection<GoodsReceiptItemDTO> ItemList
        {
            get { return _itemList; }
            set 
            {
                _itemList = value;
                NotifyOfPropertyChange(() => ItemList);
            }
        }

        /// <summary>
        /// Assigns the same inventory instance to every line item, including null when Inventory is
        /// cleared, and does nothing while ItemList is null.
        /// </summary>
        private void ChangeInventoryCodenameForItems()
        {
            if (ItemList != null)
            {
                foreach (GoodsReceiptItemDTO item in ItemList)
                {
                    if (item.GR_InventoryCodeName == null)
                    {
                        item.GR_InventoryCodeName = new inventoryVO();
                    }

                    item.GR_InventoryCodeName = _inventory;
                }
            }
        }

        /// <summary>
        /// Receiver and ItemList must be set, since both are dereferenced without checks.
        /// receivingDate is stamped with the current clock time, while the date chosen by the user
        /// goes to actualReceivingDate.
        /// </summary>
        public goodsReceiptVO PutGoodsReceipVO()
        {
            var vo = new goodsReceiptVO();
            vo.receivingDate = System.DateTime.Now;
            vo.receivingDateSpecified = true;

            vo.receiptName = _receiptName;

            // A null or empty list leaves asnNumbers unset; otherwise entries are joined with
            // commas in list order, so {"A1", "A2"} becomes "A1,A2".
            if (_asnNumber != null && _asnNumber.Count > 0)
            {
                // Any list type is joined, including ArrayList and typed lists like List<string>.
                if (_asnNumber is IEnumerable)
                {
                    vo.asnNumbers = string.Join(",", (_asnNumber.Cast<object>().Select((object x) => { return x.ToString(); })).ToArray());
                }
            }

            if (_doNumber != null && _doNumber.Count > 0)
            {
                if (_doNumber is IEnumerable)
                {
                    vo.doNumbers = string.Join(",", (_doNumber.Cast<object>().Select((object x) => { return x.ToString(); })).ToArray());
                }
            }

            vo.receiverCode = this.Receiver.staffCode;

            if (this.Inventory != null)
            {
                vo.inventoryCode = this.Inventory.inventoryCode;
                vo.inventoryName = this.Inventory.inventoryName;
            }

            vo.note = this.Comment;
            // Totals are sums over all line items, so received quantities 3 and 5 give totalQty 8,
            // and an empty ItemList gives 0.
            vo.totalQty = this._itemList.Sum(x => x.ReceivedQty);
            vo.totalQtySpecified = true;
            vo.totalDoQty = this._itemList.Sum(x => x.DeliveriedQty);
            vo.totalDoQtySpecified = true;
            List<goodsReceiptItemVO> items = new List<goodsReceiptItemVO>();
            // Lines are converted in collection order, so goodsReceiptItems keeps the on-screen
            // order.
            _itemList.Apply((x) =>
            {
                items.Add(x.PutGoodsReceiptItemVO());
            });

            vo.goodsReceiptItems = items.ToArray();
            vo.actualReceivingDate = this.ActualReceivingDate;
            vo.actualReceivingDateSpecified = true;
            return vo;
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Holds the error message recorded by the indexer, or null; setting it to null lets the
        /// next checked property record its result.
        /// </summary>
        public string FistError { get { return _error; } set { _error = value; } }
        public delegate string GetErrorDelegate(GoodsReceiptDTO sender, string PropertyName);
        public GetErrorDelegate OnGetError;
        private string _error = null, _propertyError = null;
        public string Error
        {

            // The object-level error is always null; only per-property errors are reported.
            get { return null; }
        }

        /// <summary>
        /// Returns whatever OnGetError gives, or null when no callback is attached. Once an error
        /// is stored, only the same property can replace it: checking "Qty" stores "required",
        /// checking "Name" with "bad" keeps "required", and rechecking "Qty" with null clears it so
        /// the next checked property can take its place.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (OnGetError != null)
                    result = OnGetError(this, columnName);

                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = result;
                        _propertyError = columnName;
                    }

                }
                else
                {
                    _error = result;
                    _propertyError = columnName;
                }

                return result;
            }
        }

        #endregion
    }
}
