/*
 * A bindable item-substitution record whose setters all raise property-change notifications, and
 * which converts to and from the catalog service's itemSubstitutionVO. PutitemSubstitutionVO
 * builds an outgoing VO from the fields. GetDataFromVO copies a VO back through the property
 * setters, so bound views refresh. For IDataErrorInfo, validation is handed to the OnGetError
 * callback set by the owner, and the indexer keeps the first reported error in FistError.
 */
using System;
using BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.Transformer.Catalog
{
    public class ItemSubstitutionDTO : Caliburn.Micro.PropertyChangedBase,
                                      System.ComponentModel.IDataErrorInfo
    {
        #region Variable Member

        private long? itemSubstitutionId;
        private bool deleteFlag;
        private string itemName;

        private string sku;

        private int? sortOrder;

        private int status;

        private string substitutionItemName;

        private string substitutionSku;

        private DateTime? validFrom;

        private DateTime? validTo;

        #endregion Variable Member

        #region Constructor

        public ItemSubstitutionDTO()
        {
        }

        #endregion Constructor

        #region Property

        public long? ItemSubstitutionId
        {
            get { return itemSubstitutionId; }
            set
            {
                itemSubstitutionId = value; NotifyOfPropertyChange(() => ItemSubstitutionId);
            }
        }

        public bool DeleteFlag
        {
            get { return deleteFlag; }
            set
            {
                deleteFlag = value; NotifyOfPropertyChange(() => DeleteFlag);
            }
        }

        public string ItemName
        {
            get { return itemName; }
            set
            {
                itemName = value; NotifyOfPropertyChange(() => ItemName);
            }
        }

        public string Sku
        {
            get { return sku; }
            set
            {
                sku = value; NotifyOfPropertyChange(() => Sku);
            }
        }

        public int? SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value; NotifyOfPropertyChange(() => SortOrder);
            }
        }

        public int Status
        {
            get { return status; }
            set
            {
                status = value; NotifyOfPropertyChange(() => Status);
            }
        }

        public string SubstitutionItemName
        {
            get { return substitutionItemName; }
            set
            {
                substitutionItemName = value; NotifyOfPropertyChange(() => SubstitutionItemName);
            }
        }

        public string SubstitutionSku
        {
            get { return substitutionSku; }
            set
            {
                substitutionSku = value; NotifyOfPropertyChange(() => SubstitutionSku);
            }
        }

        public DateTime? ValidFrom
        {
            get { return validFrom; }
            set
            {
                validFrom = value; NotifyOfPropertyChange(() => ValidFrom);
            }
        }

        public DateTime? ValidTo
        {
            get { return validTo; }
            set
            {
                validTo = value; NotifyOfPropertyChange(() => ValidTo);
            }
        }

        #endregion Property

        #region Methods

        /// <summary>
        /// Nullable id and dates are copied only when they have a value, and only then is the
        /// matching Specified flag set. For example, a null validTo leaves vo.validTo at its
        /// default and validToSpecified false. sortOrder is copied only when present and has no
        /// Specified flag here.
        /// </summary>
        public itemSubstitutionVO PutitemSubstitutionVO()
        {
            var vo = new itemSubstitutionVO();
            vo.deleteFlag = this.deleteFlag;
            vo.itemName = this.itemName;
            if (this.itemSubstitutionId != null)
            {
                vo.itemSubstitutionId = (long)this.itemSubstitutionId;
                vo.itemSubstitutionIdSpecified = true;
            }
            vo.sku = this.sku;
            if (this.sortOrder.HasValue)
                vo.sortOrder = this.sortOrder.Value;
            vo.status = this.status;
            vo.substitutionItemName = this.substitutionItemName;
            vo.substitutionSku = this.substitutionSku;
            if (this.validFrom != null)
            {
                vo.validFrom = (DateTime)this.validFrom;
                vo.validFromSpecified = true;
            }
            if (this.validTo != null)
            {
                vo.validTo = (DateTime)this.validTo;
                vo.validToSpecified = true;
            }

            return vo;
        }

        /// <summary>
        /// A null VO is ignored. Only the id, both SKUs, the dates, sort order and delete flag are
        /// read, so the names and status keep their current values. A date whose Specified flag is
        /// false comes back as null.
        /// </summary>
        public void GetDataFromVO(itemSubstitutionVO itemVO)
        {
            if (itemVO != null)
            {
                this.ItemSubstitutionId = itemVO.itemSubstitutionId;
                this.Sku = itemVO.sku;
                this.SubstitutionSku = itemVO.substitutionSku;
                this.ValidFrom = itemVO.validFromSpecified ? itemVO.validFrom : (DateTime?)null;
                this.ValidTo = itemVO.validToSpecified ? itemVO.validTo : (DateTime?)null;
                this.SortOrder = itemVO.sortOrder;
                this.DeleteFlag = itemVO.deleteFlag;
            }
        }

        #endregion Methods

        #region Member

        public itemDetailVO ItemVO;

        public itemDetailVO SubstitutionItemVO;
        #endregion Member

        #region Evaluate

        public string FistError { get; set; }

        public string Error
        {
            // Always null: errors are reported only per column, through the indexer.
            get { return null; }
        }

        /// <summary>
        /// While FistError is null, whatever this call returns, even null, is stored along with its
        /// column. Once FistError holds an error, only a check of that same column can change it.
        /// Example: "Sku" returns "required", so FistError is "required" and the column is "Sku". A
        /// later "ValidTo" error is then not stored. When "Sku" next returns null, FistError
        /// becomes null, and the next column checked takes over.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;
                if (OnGetError != null)
                {
                    error = OnGetError(this, columnName);
                }

                if (FistError != null)
                {
                    if (columnName.Equals(this._propertyError))
                    {
                        FistError = error;
                        this._propertyError = columnName;
                    }
                }
                else
                {
                    FistError = error;
                    this._propertyError = columnName;
                }

                return error;
            }
        }

        /// <summary>
        /// Name of the column whose result is currently held in FistError.
        /// </summary>
        private string _propertyError;

        public delegate string GetErrorDelegate(ItemSubstitutionDTO sender, string PropertyName);

        /// <summary>
        /// Receives this DTO and the property name and returns error text or null; when unset,
        /// every column reports no error.
        /// </summary>
        public GetErrorDelegate OnGetError;

        #endregion Evaluate
    }
}
