/*
 * Code-behind for the image upload window, which only loads the window's XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.Framework;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    /// <summary>
    /// Interaction logic for UploadImage.xaml
    /// </summary>
    public partial class UploadImage : Window
    {
        public UploadImage()
        {
            InitializeComponent();
        }
    }
}
