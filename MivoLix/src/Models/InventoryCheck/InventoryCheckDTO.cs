/*
 * Bindable model of an inventory check request that converts to and from the inventoryCheckVO used
 * by the inventory web service. PutInventoryCheckVO builds the outgoing object from the selected
 * lookup objects (Counter, InventoryType and the four IList selections), or from the stored code
 * strings and arrays when those are null or empty. GetInventoryCheckVO never sets the lookup
 * objects, only codes, ids and display strings, so a loaded check sends its codes back unless a
 * new selection is made. Item rows convert one by one through InventoryCheckItemDTO, and
 * validation messages come from an optional OnGetError callback through IDataErrorInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using MivoLix.Views.Common;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;

namespace MivoLix.Models.InventoryCheck
{
    public class InventoryCheckDTO : PropertyChangedBase, IDataErrorInfo
    {
        #region Fields

        private inventoryVO _counter;
        private typeVO _inventoryType;
        private IList _axises;
        private IList _franchises;
        private IList _categories;
        private IList _functions;
        private BindableCollection<InventoryCheckItemDTO> _inventoryCheckItemList;

        public BindableCollection<InventoryCheckItemDTO> InventoryCheckItemList
        {
            get { return _inventoryCheckItemList; }
            set
            {
                _inventoryCheckItemList = value;
                NotifyOfPropertyChange(() => InventoryCheckItemList);
            }
        }

        /// <summary>
        /// Fallback codes that PutInventoryCheckVO uses when the matching IList selection is null
        /// or empty. GetInventoryCheckVO fills them from a loaded check.
        /// </summary>
        public string[] AxisCodes;
        public string[] FranchiseCodes;
        public string[] FunctionCodes;
        public string[] CategorieCodes;
        /// <summary>
        /// Used only when no typeVO is selected and this string is non-empty.
        /// </summary>
        public string InventoryTypeCode;

        public int StatusCode;
        public bool FirstCheck;
        public long? InventoryCheckId;
        /// <summary>
        /// Optional validator the indexer calls with the property name. While it is null, no
        /// property ever reports an error.
        /// </summary>
        public GetErrorDelegate OnGetError;

        #endregion

        #region Properties

        public inventoryVO Counter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                NotifyOfPropertyChange(() => Counter);
            }
        }

        public typeVO InventoryType
        {
            get { return _inventoryType; }
            set
            {
                _inventoryType = value;
                NotifyOfPropertyChange(() => InventoryType);
            }
        }

        /// <summary>
        /// PutInventoryCheckVO casts every element of this and the other three lists to itemClassVO
        /// and sends its sapCode, so an element of any other type throws there.
        /// </summary>
        public IList Axises
        {
            get { return _axises; }
            set
            {
                _axises = value;
                NotifyOfPropertyChange(() => Axises);
            }
        }

        public IList Franchises
        {
            get { return _franchises; }
            set
            {
                _franchises = value;
                NotifyOfPropertyChange(() => Franchises);
            }
        }

        public IList Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                NotifyOfPropertyChange(() => Categories);
            }
        }

        public IList Functions
        {
            get { return _functions; }
            set
            {
                _functions = value;
                NotifyOfPropertyChange(() => Functions);
            }
        }

        public string StaffCode { get; set; }
        /// <summary>
        /// Used when Counter is null. GetInventoryCheckVO combines it with CounterName into
        /// CounterFullName.
        /// </summary>
        public string CounterCode { get; set; }
        public string CounterName { get; set; }
        public string CounterFullName { get; set; }
        /// <summary>
        /// Display text received from the service. It and the other S_ properties are never sent
        /// back by PutInventoryCheckVO.
        /// </summary>
        public string S_Axises { get; set; }
        public string S_Franchises { get; set; }
        public string S_Functions { get; set; }
        public string S_Categories { get; set; }
        public string S_InventoryType { get; set; }
        public DateTime CreateDate { get; set; }
        public string RequestNo { get; set; }
        public string Status { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds the service object with selections taking priority over stored codes: Counter
        /// over CounterCode, InventoryType over InventoryTypeCode, and each non-empty IList over
        /// its code array. When both sources are empty, that VO field is left unset.
        /// </summary>
        public inventoryCheckVO PutInventoryCheckVO()
        {
            inventoryCheckVO _Result = new inventoryCheckVO();
            // The id and its Specified flag are set only for a check that has an id. Without the
            // flag, XmlSerializer omits the value from the request.
            if (InventoryCheckId != null)
            {
                _Result.inventoryCheckId = InventoryCheckId.Value;
                _Result.inventoryCheckIdSpecified = true;
            }
            if (!string.IsNullOrEmpty(RequestNo))
            {
                _Result.checkNumber = RequestNo;
            }
            _Result.requestBy = StaffCode;
            // Request and check dates both come from CreateDate. The Specified flags make the
            // serializer send them even when CreateDate is still the default value.
            _Result.requestDate = CreateDate;
            _Result.requestDateSpecified = true;
            _Result.checkDate = CreateDate;
            _Result.checkDateSpecified = true;
            _Result.status = StatusCode;
            _Result.firstCheck = FirstCheck;
            if (Counter == null)
                _Result.counterCode = CounterCode;
            else
                _Result.counterCode = Counter.inventoryCode;
            if (InventoryType != null)
                _Result.inventoryType = InventoryType.code;
            else if (InventoryTypeCode != null && InventoryTypeCode.Count() > 0)
                _Result.inventoryType = InventoryTypeCode;

            #region Axises

            if (Axises != null && Axises.Count > 0)
                _Result.axisNames = Axises.Cast<itemClassVO>().Select(x => x.sapCode).ToArray();
            else if (AxisCodes != null && AxisCodes.Count() > 0)
                _Result.axisNames = AxisCodes;

            #endregion Axises

            #region Franchises

            if (Franchises != null && Franchises.Count > 0)
                _Result.franchiseNames = Franchises.Cast<itemClassVO>().Select(x => x.sapCode).ToArray();
            else if (FranchiseCodes != null && FranchiseCodes.Count() > 0)
                _Result.franchiseNames = FranchiseCodes;

            #endregion Franchises

            #region Categories

            if (Categories != null && Categories.Count > 0)
                _Result.categoryNames = Categories.Cast<itemClassVO>().Select(x => x.sapCode).ToArray();
            else if(CategorieCodes != null && CategorieCodes.Count() > 0)
                _Result.categoryNames = CategorieCodes;

            #endregion Categories

            #region Functions

            if (Functions != null && Functions.Count > 0)
                _Result.functionNames = Functions.Cast<itemClassVO>().Select(x => x.sapCode).ToArray();
            else if(FunctionCodes != null && FunctionCodes.Count() > 0)
                _Result.functionNames = FunctionCodes;

            #endregion Functions

            // A null item list leaves inventoryCheckItemList unset, while an empty one sends an
            // empty array.
            if (InventoryCheckItemList != null)
                _Result.inventoryCheckItemList =
                    InventoryCheckItemList.Select(x => x.PutInventoryCheckItemVO()).ToArray();

            return _Result;
        }

        /// <summary>
        /// Copies a loaded check into this object. A null argument changes nothing.
        /// </summary>
        public void GetInventoryCheckVO(inventoryCheckVO inventoryCheckVO)
        {
            if (inventoryCheckVO != null)
            {
                InventoryCheckId = (int)inventoryCheckVO.inventoryCheckId;
                CreateDate = inventoryCheckVO.requestDate;
                RequestNo = inventoryCheckVO.checkNumber;
                StaffCode = inventoryCheckVO.requestBy;
                Status = inventoryCheckVO.statusName;
                StatusCode = inventoryCheckVO.status;
                FirstCheck = inventoryCheckVO.firstCheck;
                CounterCode = inventoryCheckVO.counterCode;
                CounterName = inventoryCheckVO.counterName;
                // Example: counter code "A1" and name "Store" give "A1-Store".
                CounterFullName = CounterCode + "-" + CounterName;

                #region Axises

                S_Axises = inventoryCheckVO.Axises;
                AxisCodes = inventoryCheckVO.axisCodes;

                #endregion Axises

                #region Categories

                S_Categories = inventoryCheckVO.Categories;
                CategorieCodes = inventoryCheckVO.categoryCodes;

                #endregion Categories

                #region Franchises

                S_Franchises = inventoryCheckVO.Franchises;
                FranchiseCodes = inventoryCheckVO.franchiseCodes;

                #endregion Franchises

                #region Functions

                S_Functions = inventoryCheckVO.Functions;
                FunctionCodes = inventoryCheckVO.functionCodes;

                #endregion Functions

                S_InventoryType = inventoryCheckVO.inventoryTypeName;
                InventoryTypeCode = inventoryCheckVO.inventoryType;

                // Items are replaced only when the incoming check has some; otherwise any existing
                // InventoryCheckItemList is kept. Apply, a Caliburn.Micro extension, runs the
                // lambda for each item in order.
                if (inventoryCheckVO.inventoryCheckItemList != null &&
                    inventoryCheckVO.inventoryCheckItemList.Count() > 0)
                {
                    InventoryCheckItemList = new BindableCollection<InventoryCheckItemDTO>();
                    inventoryCheckVO.inventoryCheckItemList.Apply(x =>
                    {
                        var _inventoryCheckItem = new InventoryCheckItemDTO();
                        _inventoryCheckItem.GetInventoryCheckItemVO(x);
                        InventoryCheckItemList.Add(_inventoryCheckItem);
                    });
                }
            }
        }

        #endregion Methods

        #region IDataErrorInfo

        /// <summary>
        /// delegate insert point transform
        /// </summary>
        public delegate string GetErrorDelegate(InventoryCheckDTO sender, string PropertyName);



        // variable for logic 
        private string _error = null;
        /// <summary>
        /// Name of the property whose message _error holds. The indexer compares each checked
        /// property against it.
        /// </summary>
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
            // Returns OnGetError's message for the property and keeps one remembered error in
            // FistError. Once an error is stored, only a later check of that same property can
            // replace or clear it. Example: "SKU" fails with "Required" and is stored, and a "UPC"
            // failure that follows is ignored. When "SKU" is checked again and passes, FistError
            // becomes null, and the next property checked is recorded.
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
