namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class inventoryVO
    {
        /// <summary>
        /// Short form of inventoryCode for lists and pickers that read Code/Name pairs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Code
        {
            get { return this.inventoryCode; }
        }

        /// <summary>
        /// Short form of inventoryName for lists and pickers that read Code/Name pairs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get { return this.inventoryName; }
        }

        /// <summary>
        /// "code - name", the text shown for an inventory in headers and sheets.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayText
        {
            get { return this.inventoryCodeName; }
        }

        /// <summary>
        /// "code - name"; the name part is left out while the inventory has no name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string inventoryCodeName
        {
            get
            {
                if (string.IsNullOrEmpty(this.inventoryName))
                {
                    return this.inventoryCode;
                }
                return this.inventoryCode + " - " + this.inventoryName;
            }
        }

        private string _status;
        /// <summary>
        /// Status text shown in lists; the serialized value stays in the int status.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        private string _counterType;
        /// <summary>
        /// Counter type name shown in lists; not sent to the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CounterType
        {
            get { return this._counterType; }
            set
            {
                this._counterType = value;
                this.RaisePropertyChanged("CounterType");
            }
        }

        private string _pharmacyGroupName;
        /// <summary>
        /// Name of pharmacyGroupCode for display; not sent to the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PharmacyGroupName
        {
            get { return this._pharmacyGroupName; }
            set
            {
                this._pharmacyGroupName = value;
                this.RaisePropertyChanged("PharmacyGroupName");
            }
        }

        private string _pharmacyTypeName;
        /// <summary>
        /// Name of pharmacyType for display; not sent to the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PharmacyTypeName
        {
            get { return this._pharmacyTypeName; }
            set
            {
                this._pharmacyTypeName = value;
                this.RaisePropertyChanged("PharmacyTypeName");
            }
        }

        private System.Collections.IList _materialTypeCodes;
        /// <summary>
        /// List form of materialTypeCodes (which the service keeps as one ';'-joined text) for
        /// multi-select editors. Screens split and join the two themselves; nothing here keeps
        /// them in step.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.IList MaterialTypeCodes
        {
            get { return this._materialTypeCodes; }
            set
            {
                this._materialTypeCodes = value;
                this.RaisePropertyChanged("MaterialTypeCodes");
            }
        }
    }
}
