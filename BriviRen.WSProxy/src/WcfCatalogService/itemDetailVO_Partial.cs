namespace BriviRen.WSProxy.WcfCatalogService {
    public partial class itemDetailVO {
        /// <summary>
        /// Name of the item type from Constants.dictionaryItemType (filled by the items list
        /// screen); the number itself while the type has no name there.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ItemTypeText {
            get {
                string text;
                string code = this.itemType.ToString();
                if (BriviRen.Framework.Constants.dictionaryItemType != null && BriviRen.Framework.Constants.dictionaryItemType.TryGetValue(code, out text)) {
                    return text;
                }
                return code;
            }
        }
    }
}
