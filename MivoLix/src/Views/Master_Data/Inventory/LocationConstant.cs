namespace MivoLix.Views.Master_Data.Inventory
{
    /// <summary>
    /// Category classes under which the master data keeps the store areas and the zones (the
    /// common data categories, with code, name, description, sort order and status).
    /// </summary>
    public static class LocationConstant
    {
        public const string STORE_AREA = "STORE_AREA";
        public const string ZONE = "ZONE";
    }
}
