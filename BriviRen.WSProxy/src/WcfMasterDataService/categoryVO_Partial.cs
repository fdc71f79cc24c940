namespace BriviRen.WSProxy.WcfMasterDataService
{
    public partial class categoryVO
    {
        /// <summary>
        /// Same value as categoryCode, under the name that the shared code/name lists bind to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Code
        {
            get { return this.categoryCode; }
        }

        /// <summary>
        /// Same value as categoryName, under the name that the shared code/name lists bind to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get { return this.categoryName; }
        }

        private bool _isSelected;
        /// <summary>
        /// Check-box state of the row in multi-select lists; client side only, never sent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelected
        {
            get { return this._isSelected; }
            set
            {
                this._isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        private string _status;
        /// <summary>
        /// Client-side edit state of the row in the common data screens; never sent.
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
    }
}
