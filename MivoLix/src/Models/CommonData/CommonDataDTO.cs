/*
 * Holds one category record for data binding, filled from a categoryVO by
 * ConvertDataFromCategoryVO, and each property setter announces its change so a bound view can
 * refresh. Most setters go through RaisePropertyChanged, which fires this class's own
 * PropertyChanged event and then the Caliburn.Micro base notification, while a few call
 * NotifyOfPropertyChange directly. Validation rules are not built into the class. The
 * IDataErrorInfo indexer asks whatever OnGetError delegate the owner has attached, records in
 * isValid whether the column just queried passed, and keeps one remembered error that FistError
 * exposes.
 */
using BriviRen.Common;
using System;
using Caliburn.Micro;
using System.ComponentModel;
using System.Linq.Expressions;
using BriviRen.WSProxy.WcfMasterDataService;


namespace MivoLix.Models.CommonData
{
    public class CommonDataDTO : PropertyChangedBase, IDataErrorInfo
    {
        private string categoryClassField;

        private string categoryCodeField;

        private int categoryIdField;

        private bool categoryIdFieldSpecified;

        private string categoryNameField;

        private bool deleteFlagField;

        private string descriptionField;

        private string parentCategoryCodeField;

        private System.Nullable<int> parentCategoryIdField;

        private bool parentCategoryIdFieldSpecified;

        private string parentCategoryNameField;

        private System.DateTime updateDateField;

        private bool updateDateFieldSpecified;

        public string categoryClass
        {
            get
            {
                return this.categoryClassField;
            }
            set
            {
                this.categoryClassField = value;
                this.RaisePropertyChanged("categoryClass");
            }
        }

        public string categoryCode
        {
            get
            {
                return this.categoryCodeField;
            }
            set
            {
                this.categoryCodeField = value;
                this.RaisePropertyChanged("categoryCode");
            }
        }

        public int categoryId
        {
            get
            {
                return this.categoryIdField;
            }
            set
            {
                this.categoryIdField = value;
                this.RaisePropertyChanged("categoryId");
            }
        }

        /// <summary>
        /// The ...Specified flags sit beside a value, following the XmlSerializer naming convention
        /// for marking whether that value is present. This class only stores the flags and
        /// announces their changes. Nothing here ties them to their values.
        /// </summary>
        public bool categoryIdSpecified
        {
            get
            {
                return this.categoryIdFieldSpecified;
            }
            set
            {
                this.categoryIdFieldSpecified = value;
                this.RaisePropertyChanged("categoryIdSpecified");
            }
        }

        string _categoryName;

        /// <summary>
        /// This is separate from categoryName below even though the letters match, because each has
        /// its own backing field. Setting one leaves the other unchanged, and
        /// ConvertDataFromCategoryVO fills only categoryName.
        /// </summary>
        public string CategoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; RaisePropertyChanged("CategoryName"); }
        }

        public string categoryName
        {
            get
            {
                return this.categoryNameField;
            }
            set
            {
                this.categoryNameField = value;
                // The lambda form takes the name from the property expression, so renaming the
                // property keeps the notification in step.
                NotifyOfPropertyChange(() => this.categoryName);
            }
        }

        public bool deleteFlag
        {
            get
            {
                return this.deleteFlagField;
            }
            set
            {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }

        public string parentCategoryCode
        {
            get
            {
                return this.parentCategoryCodeField;
            }
            set
            {
                this.parentCategoryCodeField = value;
                this.RaisePropertyChanged("parentCategoryCode");
            }
        }

        /// <summary>
        /// This is nullable so a category with no parent can hold null. parentCategoryIdSpecified
        /// is stored separately and is not derived from whether this has a value.
        /// </summary>
        public System.Nullable<int> parentCategoryId
        {
            get
            {
                return this.parentCategoryIdField;
            }
            set
            {
                this.parentCategoryIdField = value;
                this.RaisePropertyChanged("parentCategoryId");
            }
        }

        public bool parentCategoryIdSpecified
        {
            get
            {
                return this.parentCategoryIdFieldSpecified;
            }
            set
            {
                this.parentCategoryIdFieldSpecified = value;
                this.RaisePropertyChanged("parentCategoryIdSpecified");
            }
        }

        public string parentCategoryName
        {
            get
            {
                return this.parentCategoryNameField;
            }
            set
            {
                this.parentCategoryNameField = value;
                this.RaisePropertyChanged("parentCategoryName");
            }
        }

        public System.DateTime updateDate
        {
            get
            {
                return this.updateDateField;
            }
            set
            {
                this.updateDateField = value;
                this.RaisePropertyChanged("updateDate");
            }
        }

        public bool updateDateSpecified
        {
            get
            {
                return this.updateDateFieldSpecified;
            }
            set
            {
                this.updateDateFieldSpecified = value;
                RaisePropertyChanged("updateDateSpecified");
            }
        }
        /// <summary>
        /// This event is declared alongside PropertyChangedBase's own. RaisePropertyChanged raises
        /// this one and the base class's, while the setters that use NotifyOfPropertyChange
        /// (categoryName, Status, SortOrder) go through the base class only.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the event into a local before the null check means the check and the call use
        /// the same delegate. The same name is then forwarded to the base class, so listeners on
        /// either event see the change.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            this.NotifyOfPropertyChange(propertyName);
        }

        /// <summary>
        /// Builds and returns a new instance; the instance this is called on is neither read nor
        /// changed. updateDate, updateDateSpecified, parentCategoryName and CategoryName are not
        /// copied, so they keep their defaults (DateTime.MinValue, false, null, null). A null
        /// argument throws NullReferenceException at the first read.
        /// </summary>
        public CommonDataDTO ConvertDataFromCategoryVO(categoryVO categoryVO)
        {
            CommonDataDTO commonDataDTO = new CommonDataDTO();
            commonDataDTO.categoryClass = categoryVO.categoryClass;
            commonDataDTO.categoryCode = categoryVO.categoryCode;
            commonDataDTO.categoryId = categoryVO.categoryId;
            commonDataDTO.categoryIdSpecified = categoryVO.categoryIdSpecified;
            commonDataDTO.categoryName = categoryVO.categoryName;
            commonDataDTO.deleteFlag = categoryVO.deleteFlag;
            commonDataDTO.description = categoryVO.description;
            commonDataDTO.parentCategoryCode = categoryVO.parentCategoryCode;
            commonDataDTO.parentCategoryId = categoryVO.parentCategoryId;
            commonDataDTO.parentCategoryIdSpecified = categoryVO.parentCategoryIdSpecified;
            commonDataDTO.Status = categoryVO.Status;
            // The source's lower-case sortOrder maps onto SortOrder, so the casing differs between
            // the two types.
            commonDataDTO.SortOrder = categoryVO.sortOrder;
            return commonDataDTO;
        }

        /// <summary>
        /// _status and _sortOrder are public fields. Writing them directly skips the change
        /// notification that Status and SortOrder raise.
        /// </summary>
        public string _status;

        public string Status
        {
            get { return _status; }
            set { _status = value; NotifyOfPropertyChange(() => this.Status); }
        }
        public int _sortOrder;
        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; this.NotifyOfPropertyChange(() => this.SortOrder); }
        }
        /// <summary>
        /// The owner supplies this to decide per-property errors. It receives this instance and the
        /// bound property name, and returns an error text, or null when the value is acceptable.
        /// With no delegate attached, every column reports no error.
        /// </summary>
        public delegate string GetErrorDelegate(CommonDataDTO sender, string PropertyName);
        public GetErrorDelegate OnGetError;
        private string _error;
        string _propertyError;
        /// <summary>
        /// Exposes the single error remembered by the indexer. Setting it replaces the text but not
        /// the column the text belongs to, so the next query of that column can overwrite it.
        /// </summary>
        public string FistError
        {
            get { return _error; }
            set
            {
                _error = value;
            }
        }
        /// <summary>
        /// Always null, so no object-level error is reported; errors come only per column through
        /// the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// Reflects only the column queried most recently, not the whole object, and is rewritten
        /// on every indexer call.
        /// </summary>
        public bool isValid;
        public string this[string columnName]
        {
            get
            {
                string _resultError = null;
                if (OnGetError != null)
                {
                    _resultError = OnGetError(this, columnName);
                }
                if (_resultError != null)
                {
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }

                // The first error is kept until its own column is queried again. Example: A fails
                // with "bad", so _error is "bad" for A; B then fails with "x" and _error is
                // unchanged; A passes, so _error becomes null for A; B fails again, so _error is
                // "x" for B. While _error is null, any column's result, including null, is
                // recorded under that column's name.
                if (_error != null)
                {
                    if (columnName.Equals(_propertyError) == true)
                    {
                        _error = _resultError;
                        _propertyError = columnName;
                    }
                }
                else
                {
                    _error = _resultError;
                    _propertyError = columnName;
                }

                return _resultError;

            }
        }

    }
}
