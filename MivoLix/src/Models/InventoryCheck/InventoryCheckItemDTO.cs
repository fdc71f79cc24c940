/*
 * Bindable row of an inventory check that holds one item's first count, second count and system
 * quantity, plus colour codes comparing each count with the system quantity. Quantity setters also
 * raise change notifications for the colour properties, so a bound grid recolours a cell as soon
 * as a value changes. PutInventoryCheckItemVO and GetInventoryCheckItemVO convert to and from the
 * service's inventoryCheckItemVO. Validation uses the same single-remembered-error IDataErrorInfo
 * scheme as InventoryCheckDTO.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfInventoryService;

namespace MivoLix.Models.InventoryCheck
{
    public class InventoryCheckItemDTO : PropertyChangedBase, IDataErrorInfo
    {
        #region Fields

        private string _sku;
        private string _upc;
        private string _materialDes;
        private decimal _qtyOfFirstCount;
        private decimal _qtyOfSecondCount;
        private decimal _systemQty;

        #endregion



        #region Properties


        /// <summary>
        /// Null for an item not yet stored. PutInventoryCheckItemVO sends the id only when it is
        /// present.
        /// </summary>
        public long? InventoryCheckItemID;
        public int? InventoryCheckID;

        /// <summary>
        /// Colour for the first count, with the cases tested in order: no count against stock gives
        /// Blue, a count against zero stock gives Green, any other mismatch gives Yellow, and a
        /// match gives White. Examples with system quantity 3: a count of 0 gives Blue, 4 gives
        /// Yellow and 3 gives White. A count of 2 with system 0 gives Green, and both at 0 gives
        /// White.
        /// </summary>
        public string Color1
        {
            get
            {
                if (QtyOfFirstCount == 0 && SystemQty != 0)
                    return Views.Common.GrapColor.Blue;
                else if (QtyOfFirstCount != 0 && SystemQty == 0)
                    return Views.Common.GrapColor.Green;
                else if (QtyOfFirstCount != SystemQty)
                    return Views.Common.GrapColor.Yellow;
                return Views.Common.GrapColor.White;
            }
        }
        /// <summary>
        /// Same rules as Color1, applied to the second count.
        /// </summary>
        public string Color2
        {
            get
            {
                if (QtyOfSecondCount == 0 && SystemQty != 0)
                    return Views.Common.GrapColor.Blue;
                else if (QtyOfSecondCount != 0 && SystemQty == 0)
                    return Views.Common.GrapColor.Green;
                else if (QtyOfSecondCount != SystemQty)
                    return Views.Common.GrapColor.Yellow;
                return Views.Common.GrapColor.White;
            }
        }

        public string SKU
        {
            get { return _sku; }
            set
            {
                _sku = value;
                NotifyOfPropertyChange(() => SKU);
            }
        }

        public string UPC
        {
            get { return _upc; }
            set
            {
                _upc = value;
                NotifyOfPropertyChange(() => UPC);
            }
        }

        public string MaterialDes
        {
            get { return _materialDes; }
            set
            {
                _materialDes = value;
                NotifyOfPropertyChange(() => MaterialDes);
            }
        }

        public decimal QtyOfFirstCount
        {
            get { return _qtyOfFirstCount; }
            set
            {
                _qtyOfFirstCount = value;
                NotifyOfPropertyChange(() => QtyOfFirstCount);
                // Color1 depends on this count, so its binding is told to refresh too.
                NotifyOfPropertyChange(() => Color1);
            }
        }

        public decimal QtyOfSecondCount
        {
            get { return _qtyOfSecondCount; }
            set
            {
                _qtyOfSecondCount = value;
                NotifyOfPropertyChange(() => QtyOfSecondCount);
                NotifyOfPropertyChange(() => Color2);
            }
        }

        public decimal SystemQty
        {
            get { return _systemQty; }
            set
            {
                _systemQty = value;
                NotifyOfPropertyChange(() => SystemQty);
                // The system quantity feeds both colours, so both are refreshed.
                NotifyOfPropertyChange(() => Color1);
                NotifyOfPropertyChange(() => Color2);
            }
        }

        /// <summary>
        /// Quantities are always marked Specified, so zero counts are still sent. Ids are sent only
        /// when known.
        /// </summary>
        public inventoryCheckItemVO PutInventoryCheckItemVO()
        {
            inventoryCheckItemVO _Result = new inventoryCheckItemVO();
            _Result.sku = SKU;
            _Result.upc = UPC;
            _Result.itemName = MaterialDes;
            _Result.checkedQty1 = QtyOfFirstCount;
            _Result.checkedQty1Specified = true;
            _Result.checkedQty2 = QtyOfSecondCount;
            _Result.checkedQty2Specified = true;
            _Result.realQty = SystemQty;
            _Result.realQtySpecified = true;

            if (InventoryCheckItemID != null)
            {
                _Result.inventoryCheckItemId = InventoryCheckItemID.Value;
                _Result.inventoryCheckItemIdSpecified = true;
            }
            if (InventoryCheckID != null)
            {
                _Result.inventoryCheckId = (int)InventoryCheckID;
                _Result.inventoryCheckIdSpecified = true;
            }

            return _Result;
        }

        /// <summary>
        /// item must not be null. Assigning through the properties raises change notifications, so
        /// bound views and colours update. The incoming object's Specified flags are not consulted.
        /// </summary>
        public void GetInventoryCheckItemVO(inventoryCheckItemVO item)
        {
            InventoryCheckItemID = item.inventoryCheckItemId;
            InventoryCheckID = item.inventoryCheckId;
            SKU = item.sku;
            UPC = item.upc;
            MaterialDes = item.itemName;
            QtyOfFirstCount = item.checkedQty1;
            QtyOfSecondCount = item.checkedQty2;
            SystemQty = item.realQty;
        }

        #endregion Properties

        #region IDataErrorInfo

        /// <summary>
        /// delegate insert point transform
        /// </summary>
        public delegate string GetErrorDelegate(InventoryCheckItemDTO sender, string PropertyName);
        /// <summary>
        /// Optional validator. Without it, every property reports no error.
        /// </summary>
        public GetErrorDelegate OnGetError;


        // variable for logic 
        private string _error = null;
        private string _propertyError = null;
        /// <summary>
        /// property insert value first error
        /// </summary>

        public string FistError
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// return error string
        /// </summary>
        public string Error
        {
            // we put validation on property in this.
            get { return null; }
        }

        /// <summary>
        /// return set error property
        /// </summary>
        public string this[string columnName]
        {
            // Works like the InventoryCheckDTO indexer. The first property checked while no error
            // is held claims FistError, and only that property can later change or clear it.
            get
            {
                string errorString = null;
                if (OnGetError != null)
                {
                    errorString = OnGetError(this, columnName);
                }

                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = errorString;
                        _propertyError = columnName;
                    }
                }
                else
                {
                    _error = errorString;
                    _propertyError = columnName;
                }

                return errorString;
            }
        }
        #endregion IDataErrorInfo

    }
}
