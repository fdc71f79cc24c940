namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class inventoryCheckVO
    {
        /// <summary>
        /// axisNames joined with ", " for display; null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Axises
        {
            get { return JoinNames(this.axisNames); }
        }

        /// <summary>
        /// categoryNames joined with ", " for display; null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Categories
        {
            get { return JoinNames(this.categoryNames); }
        }

        /// <summary>
        /// franchiseNames joined with ", " for display; null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Franchises
        {
            get { return JoinNames(this.franchiseNames); }
        }

        /// <summary>
        /// functionNames joined with ", " for display; null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Functions
        {
            get { return JoinNames(this.functionNames); }
        }

        private static string JoinNames(string[] names)
        {
            if (names == null || names.Length == 0)
            {
                return null;
            }
            return string.Join(", ", names);
        }
    }
}
