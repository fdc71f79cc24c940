/*
 * Code-behind for the purchasing-planning list control; it only loads its XAML.
 */
namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    using System.Windows.Controls;

    public partial class PurchasingPlanningListView : UserControl
    {
        #region Constructors 

        public PurchasingPlanningListView()
		{
			InitializeComponent();
		}

        #endregion
    }
}
