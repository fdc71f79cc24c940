namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class adjustStockVO : System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Validation hook: returns the error text for one property, or null when it is valid.
        /// </summary>
        public delegate string GetErrorDelegate(adjustStockVO sender, string propertyName);

        /// <summary>
        /// Optional validator used by the grid; while it is null every property is valid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GetErrorDelegate OnGetError;

        /// <summary>
        /// adjustQuantity as a nullable value for editors that can be left empty; an empty value
        /// is stored as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? nullableAdjustQty
        {
            get { return this.adjustQuantity; }
            set
            {
                this.adjustQuantity = value ?? 0M;
                this.RaisePropertyChanged("nullableAdjustQty");
            }
        }

        /// <summary>
        /// Errors are reported per property only.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Asks OnGetError about the property; null when no validator is set.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (this.OnGetError == null)
                {
                    return null;
                }
                return this.OnGetError(this, columnName);
            }
        }
    }
}
