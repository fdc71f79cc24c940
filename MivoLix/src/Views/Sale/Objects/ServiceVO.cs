/*
 * Holds a sellable service with display text built from its price, SKU and description. Also
 * supplies a one-way converter that turns an image path or Uri into a bitmap decoded at a small
 * width.
 */
using System;

namespace MivoLix.Views.Sale.Objects
{
    public class ServiceVO
    {
        public string SKU { get; set; }
        public string Description;
        public decimal Price;

        /// <summary>
        /// Price is rounded to whole units with the current culture's group separator, then the
        /// currency suffix is added; 150000 gives "150,000VNĐ" where that separator is a comma.
        /// </summary>
        public string PriceText { get { return ((string.Format("{0:#,##0}", Convert.ToDecimal(Price))) + "VNĐ"); } }
        public string FullyDescription { get { return SKU + " - " + Description; } }

        /// <summary>
        /// The ingredients the service uses; the service list screen takes them from the first
        /// cached service.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MivoLix.Models.Catalog.ItemIngredientDTO> IngredientList { get; set; }

    }

}

namespace MivoLix.Views.Sale.Objects
{
    #region Converter
    public class UriToImageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            if (value is string) value = new System.Uri((string)value);
            if (value is Uri)
            {
                System.Windows.Media.Imaging.BitmapImage i = new System.Windows.Media.Imaging.BitmapImage();
                i.BeginInit();
                // Setting DecodePixelWidth before EndInit decodes the image at 80 pixels wide with
                // its aspect ratio kept, which keeps thumbnails small in memory.
                i.DecodePixelWidth = 80;
                i.UriSource = (Uri)value;
                i.EndInit();
                return i;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    #endregion
}
