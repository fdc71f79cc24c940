namespace MivoLix.Views.Master_Data.Inventory.ValueObject
{
    /// <summary>
    /// One row of the location list: a storage location of a site with its code, name, ranking,
    /// type and status.
    /// </summary>
    public class LocationObject
    {
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        public int LocationRanking { get; set; }
        public string LocationType { get; set; }
        public string Site { get; set; }
        public string Status { get; set; }
    }
}
