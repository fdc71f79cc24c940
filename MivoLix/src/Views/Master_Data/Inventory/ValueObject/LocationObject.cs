namespace MivoLix.Views.Master_Data.Inventory.ValueObject
{
    /// <summary>
    /// One row of the location list: a stock location (an inventory of a counter) with its code,
    /// name, type, the counter it belongs to (Site) and its status.
    /// </summary>
    public class LocationObject
    {
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        public string LocationType { get; set; }
        public string Site { get; set; }
        public string Status { get; set; }
    }
}
