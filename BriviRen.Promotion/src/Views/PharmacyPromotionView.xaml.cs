/*
 * Adapts the general promotion editor view for pharmacy promotions by changing inherited controls
 * after the base constructor has run. It collapses the promotion-type grid, the retail and counter
 * selectors and the stop-rule check box, and it shows the scheme, pharmacy-group and brand
 * pickers.
 */
using BriviRen.Promotion.View;
using System.Windows;

namespace BriviRen.Promotion.Views
{
    public class PharmacyPromotionView : PromotionView
    {
        public PharmacyPromotionView()
        {
            GridPromotionType.Visibility = Visibility.Collapsed;
            schemeLabel.Visibility = System.Windows.Visibility.Visible;
            schemeComboBox.Visibility = System.Windows.Visibility.Visible;
            pharmacyLabel.Visibility = System.Windows.Visibility.Visible;
            pharmacyGroup.Visibility = System.Windows.Visibility.Visible;
            pBrandLabel.Visibility = System.Windows.Visibility.Visible;
            pBrandComboBox.Visibility = System.Windows.Visibility.Visible;
            stRetailLabel.Visibility = System.Windows.Visibility.Collapsed;
            stRetailCB.Visibility = System.Windows.Visibility.Collapsed;
            lbCounter.Visibility = System.Windows.Visibility.Collapsed;
            stCounterCB.Visibility = System.Windows.Visibility.Collapsed;
            chbStopRule.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
