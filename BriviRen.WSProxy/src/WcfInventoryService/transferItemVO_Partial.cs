namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class transferItemVO : System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Validation hook: returns the error text for one property, or null when it is valid.
        /// </summary>
        public delegate string GetErrorDelegate(transferItemVO sender, string propertyName);

        /// <summary>
        /// Optional validator used by the grid; while it is null every property is valid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GetErrorDelegate OnGetError;

        private string _upc;
        /// <summary>
        /// EAN/UPC typed or found for the row; not sent to the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string UPC
        {
            get { return this._upc; }
            set
            {
                this._upc = value;
                this.RaisePropertyChanged("UPC");
            }
        }

        private int? _availableQty;
        /// <summary>
        /// Stock available at the source inventory, null until it has been looked up; not sent to
        /// the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int? availableQty
        {
            get { return this._availableQty; }
            set
            {
                this._availableQty = value;
                this.RaisePropertyChanged("availableQty");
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
