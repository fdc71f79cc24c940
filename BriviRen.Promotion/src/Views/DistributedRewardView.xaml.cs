/*
 * A control that shows rewards to hand out for a sale. The model constructor builds a view model
 * from the sale's customer ID and name plus the reward list. It marks its left-button and
 * double-click mouse events as handled, so parent elements don't get them as they bubble.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriviRen.ServicesInterface.Promotion;

namespace BriviRen.Promotion.Views
{
    /// <summary>
    /// Interaction logic for DistributedRewardView.xaml
    /// </summary>
    public partial class DistributedRewardView : UserControl
    {
        public DistributedRewardView()
        {
            InitializeComponent();
            MouseLeftButtonDown += DistributedRewardView_MouseLeftButtonDown;
            MouseLeftButtonUp += DistributedRewardView_MouseLeftButtonUp;
            MouseDoubleClick += DistributedRewardView_MouseDoubleClick;
        }

        public DistributedRewardView(ISaleModel model, Caliburn.Micro.BindableCollection<object> listReward)
            : this()
        {
            var viewModel = new DistributedRewardViewModel();
            // Customer ID and name come from the same sale model that is passed in.
            viewModel.Construct(model, model.CustomerID, model.CustomerName, listReward);
            DataContext = viewModel;
        }

        void DistributedRewardView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it here, so parent handlers that ignore handled
            // events never see it.
            e.Handled = true;
        }

        void DistributedRewardView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void DistributedRewardView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
    }
}
