namespace BriviRen.WSProxy.WcfMasterDataService
{
    public partial class typeVO
    {
        /// <summary>
        /// Same value as code, under the name that the shared code/name lists bind to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Code
        {
            get { return this.code; }
        }

        /// <summary>
        /// Same value as name, under the name that the shared code/name lists bind to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// "code - name", the text shown for the type in lists and pickers.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayText
        {
            get { return this.code + " - " + this.name; }
        }
    }
}
