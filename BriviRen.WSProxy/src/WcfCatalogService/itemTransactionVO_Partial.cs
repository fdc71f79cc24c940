namespace BriviRen.WSProxy.WcfCatalogService {
    public partial class itemTransactionVO {
        private string typeDescriptionField;

        /// <summary>
        /// Name of the transaction type, filled in by the history screens; not sent to the service.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string TypeDescription {
            get { return this.typeDescriptionField; }
            set { this.typeDescriptionField = value; this.RaisePropertyChanged("TypeDescription"); }
        }
    }
}
