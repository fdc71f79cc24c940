namespace MivoLix.Views
{
    /// <summary>
    /// The catalogue's item types (itemType of itemVO/itemSCO): 0 a standard retail item, 1 a
    /// service, as the service screens set them.
    /// </summary>
    public enum ItemTypes
    {
        Standard = 0,
        Service = 1
    }
}
