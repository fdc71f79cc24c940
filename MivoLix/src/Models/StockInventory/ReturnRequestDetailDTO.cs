/*
 * A bindable line of a return request that is turned into, and filled from, the inventory
 * service's returnRequestDetailVO. Each property setter raises a change notification so bound
 * views refresh. PutReturnRequestDetailVO builds the service object and packs the return and
 * confirmed notes into one JSON string, and GetDataFromReturnRequestDetailVO reverses that, taking
 * a note that is not JSON as plain text. Validation runs through the IDataErrorInfo indexer, which
 * asks the OnGetError handler for each property's error and keeps one error in FistError; Validate
 * makes the view ask again for every property.
 */
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfInventoryService;
using System.Diagnostics;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json;
using Caliburn.Micro;
using System.Linq;
using System;
using System.ComponentModel;
using Newtonsoft.Json.Converters;

namespace MivoLix.Models.StockInventory
{
    /// <summary>
    /// Caliburn's PropertyChangedBase supplies the change notifications, and IDataErrorInfo lets
    /// bindings show per-property errors.
    /// </summary>
    public class ReturnRequestDetailDTO : PropertyChangedBase, IDataErrorInfo
	{
		public long ReturnRequestDetailId
		{
			get
			{
				return this._returnRequestDetailId;
			}
			set
			{
				this._returnRequestDetailId = value;
				this.NotifyOfPropertyChange<long>(() => this.ReturnRequestDetailId);
			}
		}

        public bool ReturnRequestDetailIdFieldSpecified
        {
            get
            {
                return this._returnRequestDetailIdFieldSpecified;
            }
            set
            {
                this._returnRequestDetailIdFieldSpecified = value;
                this.NotifyOfPropertyChange<bool>(() => this.ReturnRequestDetailIdFieldSpecified);
            }
        }

        public string sku
        {
            get
            {
                return this._sku;
            }
            set
            {
                this._sku = value;
                this.NotifyOfPropertyChange<string>(() => this.sku);
            }
        }

        public string MaterialDescription
        {
            get
            {
                return this._materialDescription;
            }
            set
            {
                this._materialDescription = value;
                this.NotifyOfPropertyChange<string>(() => this.MaterialDescription);
            }
        }

        public decimal Qty
        {
            get
            {
                return this._qty;
            }
            set
            {
                this._qty = value;
                this.NotifyOfPropertyChange<decimal>(() => this.Qty);
            }
        }

        public categoryVO ReasonCode
        {
            get
            {
                return this._reasonCode;
            }
            set
            {
                this._reasonCode = value;
                this.NotifyOfPropertyChange<categoryVO>(() => this.ReasonCode);
            }
        }

        /// <summary>
        /// Computed on each read: it looks up the description in MasterData.ReasonCodes whose Code
        /// equals ReasonCode.Code. It gives an empty string when either is null, and null when no
        /// entry matches.
        /// </summary>
        public string ReasonName
        {
            get
            {
                string result = string.Empty;
                if (BriviRen.Common.MasterData.ReasonCodes != null && ReasonCode != null)
                    result = BriviRen.Common.MasterData.ReasonCodes.Where<categoryVO>((categoryVO x) => x.Code.Equals(ReasonCode.Code)).Select((categoryVO x) => x.description).FirstOrDefault<string>();
                return result;
            }
        }

        /// <summary>
        /// Filled from the service's raw returnType in GetDataFromReturnRequestDetailVO, while
        /// PutReturnRequestDetailVO sends the code of ReturnType instead, so the two are not kept
        /// in step here.
        /// </summary>
        public int ReturnTypeCode { get; set; }

        public typeVO ReturnType
        {
            get
            {
                return this._returnType;
            }
            set
            {
                this._returnType = value;
                this.NotifyOfPropertyChange<typeVO>(() => this.ReturnType);
            }
        }

        public decimal? ConfirmQty
        {
            get
            {
                return this._confirmQty;
            }
            set
            {
                this._confirmQty = value;
                this.NotifyOfPropertyChange<decimal?>(() => this.ConfirmQty);
            }
        }

        public decimal? ActualQty
        {
            get
            {
                return this._actualQty;
            }
            set
            {
                this._actualQty = value;
                this.NotifyOfPropertyChange<decimal?>(() => this.ActualQty);
            }
        }

        public string ReturnRequestNote
        {
            get
            {
                return this._returnRequestNote;
            }
            set
            {
                this._returnRequestNote = value;
                this.NotifyOfPropertyChange<string>(() => this.ReturnRequestNote);
            }
        }

        public decimal ReturnPrice
        {
            get
            {
                return this._returnPrice;
            }
            set
            {
                this._returnPrice = value;
                this.NotifyOfPropertyChange<decimal>(() => this.ReturnPrice);
            }
        }
        
        public string ConfirmedNote
        {
            get
            {
                return this._confirmedNote;
            }
            set
            {
                this._confirmedNote = value;
                this.NotifyOfPropertyChange<string>(() => this.ConfirmedNote);
            }
        }

        public decimal? AvailableQty
        {
            get
            {
                return this._availableQty;
            }
            set
            {
                this._availableQty = value;
                this.NotifyOfPropertyChange<decimal?>(() => this.AvailableQty);
            }
        }
        public string Upc
        {
            get { return upc; }
            set
            {
                upc = value;
                this.NotifyOfPropertyChange<string>(() => this.Upc);
            }
        }
        /// <summary>
        /// With exchangeList true, only id, sku, quantity, price and note are sent; reason, return
        /// type and the confirmed and actual quantities are left out.
        /// </summary>
        public returnRequestDetailVO PutReturnRequestDetailVO(bool exchangeList)
		{
			LogUtil.WriteLog("BEGIN PutReturnRequestDetailVO", LogCategory.General, TraceEventType.Information);
			returnRequestDetailVO returnRequestDetailVO = new returnRequestDetailVO();
			// A zero or negative id, as on a new line, is still copied but not flagged as
			// specified.
			if (this.ReturnRequestDetailId > 0L)
				returnRequestDetailVO.returnRequestDetailIdSpecified = true;
			returnRequestDetailVO.returnRequestDetailId = this.ReturnRequestDetailId;
			returnRequestDetailVO.sku = this.sku;
			returnRequestDetailVO.quantity = this.Qty;
			returnRequestDetailVO.quantitySpecified = true;

			if (!exchangeList)
			{
				if (this.ReasonCode != null)
				{
					returnRequestDetailVO.reasonCode = this.ReasonCode.Code;
				}
				if (this.ReturnType != null)
				{
					int returnType = 0;
					// A numeric code such as "2" is sent as 2; a code that does not parse leaves
					// returnType unassigned, yet returnTypeSpecified is still set because
					// ReturnType is present.
					if (int.TryParse(this.ReturnType.code, out returnType))
					{
						returnRequestDetailVO.returnType = returnType;
					}
					returnRequestDetailVO.returnTypeSpecified = true;
				}
                // Null quantities leave their specified flags unset, so only entered values are
                // sent.
                if (this.ConfirmQty.HasValue)
                {
                    returnRequestDetailVO.confirmedQty = this.ConfirmQty.Value;
                    returnRequestDetailVO.confirmedQtySpecified = true;
                }

                if (this.ActualQty.HasValue)
                {
                    returnRequestDetailVO.actualQty = this.ActualQty.Value;
                    returnRequestDetailVO.actualQtySpecified = true;
                }
			}

            returnRequestDetailVO.price = this.ReturnPrice;
            returnRequestDetailVO.priceSpecified = true;

            // Both notes travel in the single note field as one JSON object, which
            // GetDataFromReturnRequestDetailVO reads back with the same date format.
            ReturnRequestDetailNoteDTO item = new ReturnRequestDetailNoteDTO() {ReturnRequestNote = ReturnRequestNote, ConfirmedNote = ConfirmedNote };
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyyMMdd HH:mm:ss";
            returnRequestDetailVO.note = JsonConvert.SerializeObject(item, Formatting.None, timeFormat);

			LogUtil.WriteLog("END PutReturnRequestDetailVO", LogCategory.General, TraceEventType.Information);
			return returnRequestDetailVO;
		}
        
		public void GetDataFromReturnRequestDetailVO(returnRequestDetailVO returnReqDetailVO, int StatusCode)
		{
			LogUtil.WriteLog("BEGIN GetDataFromReturnRequestDetailVO", LogCategory.General, TraceEventType.Information);
            
			this.ReturnRequestDetailId = returnReqDetailVO.returnRequestDetailId;
			this.sku = returnReqDetailVO.sku;
			// Without an itemVO the description keeps whatever value it already had.
			if (returnReqDetailVO.itemVO != null)
			{
				this.MaterialDescription = ((itemVO)returnReqDetailVO.itemVO).itemNameEn;
			}
			this.Qty = returnReqDetailVO.quantity;
			// When the service does not flag a quantity as specified, ConfirmQty and ActualQty
			// keep their current values rather than being cleared.
			if (returnReqDetailVO.confirmedQtySpecified)
			{
				this.ConfirmQty = new decimal?(returnReqDetailVO.confirmedQty);
			}
			if (returnReqDetailVO.actualQtySpecified)
			{
				this.ActualQty = new decimal?(returnReqDetailVO.actualQty);
			}

			// Matched by Code against the master-data reason list; no match gives a null
			// ReasonCode, and ReasonName then shows null.
			this.ReasonCode = BriviRen.Common.MasterData.ReasonCodes.Where((categoryVO x) => { return x.Code.Equals(returnReqDetailVO.reasonCode); }).FirstOrDefault();
			// Only the raw code is stored; the ReturnType object is not rebuilt here.
			this.ReturnTypeCode = returnReqDetailVO.returnType;
            //note
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyyMMdd HH:mm:ss";
            // A record without a note has none to read, and a note that is not the JSON object of
            // PutReturnRequestDetailVO is plain text, read as the return request note.
            ReturnRequestDetailNoteDTO rrNote = null;
            try
            {
                // A null or empty note gives null, and a JSON text of null also deserializes to
                // null, so in both cases the notes below are left as they were.
                rrNote = string.IsNullOrEmpty(returnReqDetailVO.note) ? null : JsonConvert.DeserializeObject<ReturnRequestDetailNoteDTO>(returnReqDetailVO.note, timeFormat);
            }
            catch (JsonException)
            {
                rrNote = new ReturnRequestDetailNoteDTO() { ReturnRequestNote = returnReqDetailVO.note };
            }
            if (rrNote != null)
                {
                    this.ReturnRequestNote = rrNote.ReturnRequestNote;
                    this.ConfirmedNote = rrNote.ConfirmedNote;
                }

			this.ReturnPrice = returnReqDetailVO.price;
			

			LogUtil.WriteLog("END GetDataFromReturnRequestDetailVO", LogCategory.General, TraceEventType.Information);
            this.Upc = returnReqDetailVO.upc;

        }

		public ReturnRequestDetailDTO()
		{
		}

        /// <summary>
        /// The owner supplies the check through OnGetError; it gets this line and a property name
        /// and returns the error text, or null for none.
        /// </summary>
        public delegate string GetErrorDelegate(ReturnRequestDetailDTO sender, string PropertyName);
        public string FistError
        {
            get
            {
                return this._error;
            }
            set
            {
                this._error = value;
            }
        }
        /// <summary>
        /// An empty property name tells bindings that every property changed, so each bound
        /// property reads the indexer again and OnGetError runs for all of them.
        /// </summary>
        public void Validate()
        {
            this.NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// No error is reported for the object as a whole; errors come only per property through
        /// the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// FistError holds the error of one property until that same property is checked again.
        /// Example: "Qty" returns "too large", so the error is "too large" for "Qty"; "sku" then
        /// returns another error, which is returned but not stored; a later "Qty" check returning
        /// null clears it, and the next property checked takes its place.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string tmpErr = null;
                // With no handler attached every property is treated as valid.
                if (this.OnGetError != null)
                {
                    tmpErr = this.OnGetError(this, columnName);
                }
                // While no error is held, each call records its property, so even a valid property
                // becomes the one tracked next.
                if (this._error != null)
                {
                    if (columnName.Equals(this._propertyError))
                    {
                        this._error = tmpErr;
                        this._propertyError = columnName;
                    }
                }
                else
                {
                    this._error = tmpErr;
                    this._propertyError = columnName;
                }
                return tmpErr;
            }
        }

        private string _sku;

        private string _materialDescription;

        private decimal _qty;

        private categoryVO _reasonCode;

        private typeVO _returnType;

        private decimal? _confirmQty;

        private decimal? _actualQty;

        private string _returnRequestNote;

        private decimal _returnPrice;

		private long _returnRequestDetailId;

        private bool _returnRequestDetailIdFieldSpecified;

        private string _confirmedNote;

        private decimal? _availableQty;

        private string upc;
        /// <summary>
        /// Per-property error callback used by the indexer; when it is null, no errors are shown.
        /// </summary>
        public GetErrorDelegate OnGetError;
        private string _error = null;
        private string _propertyError = null;
        /// <summary>
        /// Resolved from the container by the field initializer, so each new instance fetches the
        /// service when it is constructed.
        /// </summary>
        public CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
    }
}
