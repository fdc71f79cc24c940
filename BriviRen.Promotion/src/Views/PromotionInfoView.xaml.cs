/*
 * Promotion info window whose maximum height is capped 20 device-independent pixels below the
 * primary screen height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace BriviRen.Promotion.Views
{
    public partial class PromotionInfoView : Window
    {
        public PromotionInfoView()
        {
            InitializeComponent();
            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }
    }
}
