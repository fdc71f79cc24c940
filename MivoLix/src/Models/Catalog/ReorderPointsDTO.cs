/*
 * Represents one stock-threshold row of an item for binding. It holds a counter code, an inventory
 * id, and max, mer and min stock quantities, each quantity paired with a Specified flag.
 * GetDataFromReorderPointVO copies a service reorderPointsVO in and resolves Counter by matching
 * the code against a supplied inventory list. PutReoderPointsVO builds a new record and takes the
 * counter code from Counter, not from counterCode. Errors are reported per property through
 * OnGetError, with the same first-error tracking as ItemDTO.
 */
using Caliburn.Micro;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfInventoryService;
using System;
using System.ComponentModel;
using System.Linq;
using reorderPointsVO = BriviRen.WSProxy.WcfCatalogService.reorderPointsVO;

namespace MivoLix.Models.Catalog
{
    public class ReorderPointsDTO : PropertyChangedBase, IDataErrorInfo
    {

        private string counterCodeField;

        private int inventoryIdField;

        private decimal maxStockQtyField;

        /// <summary>
        /// The three Specified flags are never set by GetDataFromReorderPointVO, so they stay false
        /// unless assigned. PutReoderPointsVO ignores them and sets the record's flags to true.
        /// </summary>
        private bool maxStockQtyFieldSpecified;

        private decimal merStockQtyField;

        private bool merStockQtyFieldSpecified;

        private decimal minStockQtyField;

        private bool minStockQtyFieldSpecified;

        /// <summary>
        /// counterName changes only through its property; neither conversion method reads or writes
        /// it.
        /// </summary>
        private string counterNameField;

        public delegate string GetErrorDelegate(ReorderPointsDTO sender, string PropertyName);

        public GetErrorDelegate OnGetError;
        #region Properties
        public string counterCode
        {
            get => counterCodeField;
            set
            {
                counterCodeField = value;
                NotifyOfPropertyChange("counterCode");
            }
        }
        /// <summary>
        /// The counter resolved from the inventory list. PutReoderPointsVO reads its Code, so it
        /// must be non-null before that call.
        /// </summary>
        private inventoryVO _counter;
        public inventoryVO Counter
        {
            get => _counter;
            set
            {
                _counter = value;
                NotifyOfPropertyChange(() => this.Counter);
            }
        }

        public string counterName
        {
            get { return counterNameField; }
            set { counterNameField = value; 
                NotifyOfPropertyChange(() => this.counterName);
            }
        }


        public int inventoryId
        {
            get => inventoryIdField;
            set
            {
                inventoryIdField = value;
                NotifyOfPropertyChange("inventoryId");
            }
        }

        public decimal maxStockQty
        {
            get => maxStockQtyField;
            set
            {
                maxStockQtyField = value;
                NotifyOfPropertyChange("maxStockQty");
            }
        }

        public bool maxStockQtySpecified
        {
            get => maxStockQtyFieldSpecified;
            set
            {
                maxStockQtyFieldSpecified = value;
                NotifyOfPropertyChange("maxStockQtySpecified");
            }
        }

        public decimal merStockQty
        {
            get => merStockQtyField;
            set
            {
                merStockQtyField = value;
                NotifyOfPropertyChange("merStockQty");
            }
        }

        public bool merStockQtySpecified
        {
            get => merStockQtyFieldSpecified;
            set
            {
                merStockQtyFieldSpecified = value;
                NotifyOfPropertyChange("merStockQtySpecified");
            }
        }

        public decimal minStockQty
        {
            get => minStockQtyField;
            set
            {
                minStockQtyField = value;
                NotifyOfPropertyChange("minStockQty");
            }
        }

        public bool minStockQtySpecified
        {
            get => minStockQtyFieldSpecified;
            set
            {
                minStockQtyFieldSpecified = value;
                NotifyOfPropertyChange("minStockQtySpecified");
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Copies inventoryId and the three quantities, with their flags forced to true.
        /// counterCode and counterName are not used; the outgoing code comes from Counter.
        /// </summary>
        public reorderPointsVO PutReoderPointsVO()
        {
            LogUtil.WriteLog("BEGIN PutReoderPointsVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            var reorderPointsVO = new reorderPointsVO();
            reorderPointsVO.inventoryId = this.inventoryId;
            // Throws a NullReferenceException when Counter is null, for example after
            // GetDataFromReorderPointVO found no matching inventoryCode.
            reorderPointsVO.counterCode = this.Counter.Code;
            reorderPointsVO.maxStockQty = this.maxStockQty;
            reorderPointsVO.maxStockQtySpecified = true;
            reorderPointsVO.merStockQty = this.merStockQty;
            reorderPointsVO.merStockQtySpecified = true;
            reorderPointsVO.minStockQty = this.minStockQty;
            reorderPointsVO.minStockQtySpecified = true;
            LogUtil.WriteLog("END PutReoderPointsVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return reorderPointsVO;
        }

        /// <summary>
        /// Copies the id, code and quantities from itemIngredientVO and leaves the Specified flags
        /// and counterName as they were. InventoryList supplies the candidates for Counter.
        /// </summary>
        public void GetDataFromReorderPointVO(reorderPointsVO itemIngredientVO, BindableCollection<inventoryVO> InventoryList)
        {
            LogUtil.WriteLog("BEGIN GetDataFromReorderPointVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            this.inventoryId = itemIngredientVO.inventoryId;
            // Must run before the lookup, because the lookup compares against this.counterCode.
            this.counterCode = itemIngredientVO.counterCode;
            // String.Equals is ordinal and case-sensitive, so "A1" does not match "a1". When
            // nothing matches, Counter becomes null.
            this.Counter = InventoryList.Where(x => x.inventoryCode.Equals(this.counterCode)).FirstOrDefault();
            this.maxStockQty = itemIngredientVO.maxStockQty;
            this.merStockQty = itemIngredientVO.merStockQty;
            this.minStockQty = itemIngredientVO.minStockQty;
            LogUtil.WriteLog("END GetDataFromReorderPointVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// Same first-error tracking as ItemDTO: whichever property is queried while _error is null
        /// records its result, and only that property may later change or clear it.
        /// </summary>
        private string _error = null;
        public string FistError { get => _error; set => _error = value; }
        public string Error
        {
            get { return null; }
        }

        private string _propertyError = null;
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (OnGetError != null)
                {
                    result = OnGetError(this, columnName);
                }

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
