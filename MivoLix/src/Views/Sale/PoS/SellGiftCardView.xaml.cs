using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// The view of SellGiftCardViewModel: the amount of the gift card, confirmed with Enter.
    /// </summary>
    public partial class SellGiftCardView : Window
    {
        public SellGiftCardView()
        {
            InitializeComponent();
        }
    }
}
