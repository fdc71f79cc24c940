namespace MivoLix.Views.Master_Data.Inventory
{
    /// <summary>
    /// Column headers of the counter, counter brand and counter mapping import/export sheets
    /// (the names the format files list), and the element names of the counter brand rule XML
    /// sent to the server.
    /// </summary>
    public class CounterConstant
    {
        #region Sheet columns
        public string CounterCode = "Counter Code";
        public string CounterName = "Counter Name";
        public string CounterAbbreviation = "Counter Abbreviation";
        public string Address = "Address";
        public string Region = "Region";
        public string Brand = "Brand";
        public string Status = "Status";
        public string SoldToParty = "Sold To Party";
        public string DistributorCode = "Distributor Code";
        public string DistributorName = "Distributor Name";
        public string CounterClassCode = "Counter Class Code";
        public string DepartmentStoreCode = "Department Store Code";
        public string DepartmentStoreName = "Department Store Name";
        public string CounterBrandCode = "Counter Brand Code";
        public string CounterBrandName = "Counter Brand Name";
        public string CounterBrandAbbreviation = "Counter Brand Abbreviation";
        #endregion

        #region XML elements of a counter brand rule
        public string counterBrandCode = "counterBrandCode";
        public string counterBrandName = "counterBrandName";
        public string counterBrandAbbreviation = "counterBrandAbbreviation";
        #endregion
    }
}
