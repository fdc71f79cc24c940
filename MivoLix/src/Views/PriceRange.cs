namespace MivoLix.Views
{
    /// <summary>
    /// One row of the price-range grid of the price code screen (DisplayPriceCodeViewModel),
    /// which starts with four empty rows and lets the user add and delete rows. The screen reads
    /// no field of a row, so the row holds none.
    /// </summary>
    public class PriceRange
    {
    }
}
