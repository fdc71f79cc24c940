/*
 * Holds one editable service item for binding: codes, two service names, timing, prices, unit,
 * brand data and a list of directions, with most setters raising change notifications. The
 * IDataErrorInfo indexer validates only while Validate is true, whereas IsValid checks the same
 * listed properties regardless. The constructor creates the direction list and hooks its change
 * event, so after each change the last direction's Index equals the list length. CanAddPrice
 * compares the old and regular prices.
 */
using Caliburn.Micro;
using BriviRen.Common.Utils;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MivoLix.Models.Service
{
    public class ItemDTO : PropertyChangedBase, IDataErrorInfo
    {
        /// <summary>
        /// Gate for the indexer: while false, every column reports no error. IsValid ignores it.
        /// </summary>
        public bool Validate { get; set; }
        private int _index;
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }
        /// <summary>
        /// Unlike most setters, ItemId and PriceId raise no change notification, so bindings are
        /// not told when they change.
        /// </summary>
        private long _itemId;
        public long ItemId
        {
            get { return _itemId; }
            set
            {
                _itemId = value;
            }
        }
        private string _serviceId;
        public string ServiceId
        {
            get { return _serviceId; }

            set
            {
                _serviceId = value;
                NotifyOfPropertyChange(() => ServiceId);
            }
        }

        private string _sku;
        public string Sku
        {
            get { return _sku; }
            set
            {
                _sku = value;
                NotifyOfPropertyChange(() => Sku);
            }
        }

        private string _upc;
        public string Upc
        {
            get { return _upc; }

            set
            {
                _upc = value;
                NotifyOfPropertyChange(() => Upc);
            }
        }
        private string _serviceEN;
        public string ServiceEN
        {
            get { return _serviceEN; }

            set
            {
                _serviceEN = value;
                NotifyOfPropertyChange(() => ServiceEN);
            }
        }
        private string _serviceVN;
        public string ServiceVN
        {
            get { return _serviceVN; }

            set
            {
                _serviceVN = value;
                NotifyOfPropertyChange(() => ServiceVN);
            }
        }
        /// <summary>
        /// Time, RegularPrice and AdditionalServiceTime are nullable, so an empty entry can be told
        /// apart from zero. Validation rejects only null.
        /// </summary>
        private int? _time;
        public Nullable<int> Time
        {
            get { return _time; }
            set
            {
                _time = value;
                NotifyOfPropertyChange(() => Time);
            }
        }
        private long _priceId;
        public long PriceId
        {
            get { return _priceId; }
            set
            {
                _priceId = value;
            }
        }
        private decimal? _regularPrice;
        public Nullable<decimal> RegularPrice
        {
            get { return _regularPrice; }

            set
            {
                _regularPrice = value;
                NotifyOfPropertyChange(() => RegularPrice);
            }
        }

        private decimal? _oldPrice;
        public Nullable<decimal> OldPrice
        {
            get { return _oldPrice; }
            set
            {
                _oldPrice = value;
                NotifyOfPropertyChange(() => OldPrice);
            }
        }

        private decimal _stdPrice;
        public decimal StdPrice
        {
            get { return _stdPrice; }
            set
            {
                _stdPrice = value;
                NotifyOfPropertyChange(() => StdPrice);
            }
        }

        private decimal _stdUnit;
        public decimal StdUnit
        {
            get { return _stdUnit; }
            set
            {
                _stdUnit = value;
                NotifyOfPropertyChange(() => StdUnit);
            }
        }

        private string unit;
        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                NotifyOfPropertyChange(() => Unit);
            }
        }
        private decimal quantity;
        public decimal Quantity
        {
            get { return quantity; }
            set
            {
                quantity = value;
                NotifyOfPropertyChange(() => Quantity);
            }
        }

        private string _brand;
        public string Brand
        {
            get { return _brand; }
            set
            {
                _brand = value;
                NotifyOfPropertyChange(() => Brand);
            }
        }
        private string _axis;
        public string Axis
        {
            get { return _axis; }
            set
            {
                _axis = value;
                NotifyOfPropertyChange(() => Axis);
            }
        }

        private string _franchise;
        public string Franchise
        {
            get { return _franchise; }
            set
            {
                _franchise = value;
                NotifyOfPropertyChange(() => Franchise);
            }
        }

        private decimal _pricePerUnit;
        public decimal PricePerUnit
        {
            get { return _pricePerUnit; }
            set
            {
                _pricePerUnit = value;
                NotifyOfPropertyChange(() => PricePerUnit);
            }
        }
        private string _note;
        public string Note
        {
            get { return _note; }
            set
            {
                _note = value;
                NotifyOfPropertyChange(() => Note);
            }
        }

        private BindableCollection<DirectionDTO> _lstDirection;
        public BindableCollection<DirectionDTO> LstDirection
        {
            get { return _lstDirection; }
            set
            {
                _lstDirection = value;
                NotifyOfPropertyChange(() => LstDirection);
            }
        }

        private int? _additionalServiceTime;
        public Nullable<int> AdditionalServiceTime
        {
            get { return _additionalServiceTime; }
            set
            {
                _additionalServiceTime = value;
                NotifyOfPropertyChange(() => AdditionalServiceTime);
            }
        }

        /// <summary>
        /// check can add new price
        /// </summary>
        public bool CanAddPrice
        {
            get
            {
                // True when there is no old price or when it differs from the regular price.
                // Example: old 10 and regular 12 gives true; both 10 gives false.
                if ((this.OldPrice == null) || ((this.OldPrice != null) && (this.OldPrice.Value != this.RegularPrice.Value)))
                    return true;
                else
                    return false;
            }
        }

        public ItemDTO()
        {
            // Hooking the handler here makes directions added to this initial list get numbered.
            LstDirection = new BindableCollection<DirectionDTO>();
            LstDirection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.LstDirection_CollectionChanged);
        }

        /// <summary>
        /// Property names that can report errors; any other name returns null from
        /// GetValidationError.
        /// </summary>
        private readonly string[] ValidatedProperties = { 
            "ServiceId", "ServiceEN", "ServiceVN", "Time", "RegularPrice", "Brand", "AdditionalServiceTime"
            
        };
        #region implement IDataErrorInfo
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Returns null for every column while Validate is false, so an unfilled row
                // reports no errors until validation is switched on.
                if (this.Validate)
                    result = GetValidationError(columnName);
                return result;
            }
        }

        private string GetValidationError(string propertyName)
        {
            string error = null;
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            switch (propertyName)
            {
                case "ServiceId":
                    // The first argument is the label passed to the message helper, which differs
                    // from the property name (ServiceID, ServiceNameEN, ServiceNameVN).
                    error = ValidateUtils.ValidateNotEmpty("ServiceID", this.ServiceId);
                    break;
                case "ServiceEN":
                    error = ValidateUtils.ValidateNotEmpty("ServiceNameEN", this.ServiceEN);
                    break;
                case "ServiceVN":
                    error = ValidateUtils.ValidateNotEmpty("ServiceNameVN", this.ServiceVN);
                    break;
                case "Time":
                    // Only a missing value fails, so zero or a negative number passes. The message
                    // comes from GetErrorMsg, keyed by a label and a message code.
                    if (!this.Time.HasValue)
                        error = MivoLix.Views.Common.LanguageResource.GetErrorMsg("Timing", "MSG_INP_001");
                    break;
                case "RegularPrice":
                    if (!this.RegularPrice.HasValue)
                        error = MivoLix.Views.Common.LanguageResource.GetErrorMsg("RegularPrice", "MSG_INP_001");
                    break;
                case "AdditionalServiceTime":
                    if (!this.AdditionalServiceTime.HasValue)
                        error = MivoLix.Views.Common.LanguageResource.GetErrorMsg("AdditionalServiceTime", "MSG_INP_001");
                    break;
            }

            return error;
        }
        #endregion

        /// <summary>
        /// Check data valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Calls GetValidationError directly, so required fields are checked even while
                // Validate is false. It returns at the first failure in array order.
                foreach (var property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// event raise when direction collection change
        /// </summary>
        public void LstDirection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every list change and sets only the last direction's Index to the count, so
            // appended directions get 1-based positions: adding a third sets its Index to 3.
            // Removing the second of three sets the old third to 2, while the others keep their
            // numbers. An emptied list is left alone.
            if (this.LstDirection.Count > 0)
                this.LstDirection.Last<DirectionDTO>().Index = this.LstDirection.Count;
        }

    }
}
