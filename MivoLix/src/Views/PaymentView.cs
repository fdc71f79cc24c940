/*
 * Builds the payment window, with one button for each payment type in the database that is not
 * flagged deleted. Each button carries a PaymentParamView in its Tag. Caliburn.Micro message
 * attachment routes its Click and Loaded events to view-model actions. Text boxes select their
 * whole content on focus, deferred to ContextIdle so the selection is made after pending input
 * processing.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using BriviRen.Framework;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Threading;
using Caliburn.Micro;



namespace MivoLix.Views
{
	/// <summary>
	/// Interaction logic for PaymentView.xaml
	/// </summary>
	public partial class PaymentView : Window
	{

		private void Wnd_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			PaymentViewModel model = DataContext as PaymentViewModel;
		}

		/// <summary>
		/// After a payment item finishes, the calculator box's text is reselected at idle priority
		/// so the next typed amount replaces it.
		/// </summary>
		private void model_OnFinishedPaymentItem(object sender, EventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
			{
				DoSelectAll(m_txtCalc);
			}));
		}

		public PaymentView()
		{
			Console.Write("Thread payment id:{0}", Thread.CurrentThread.ManagedThreadId);
			this.InitializeComponent();
			
			// The entity context is disposed when the loop ends, and shared SQL connections are
			// closed afterwards.
			using (BriviRen.DBEntity.RmsEntities db = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
			{
				foreach (BriviRen.DBEntity.payment_type_tbl item in db.payment_type_tbl.Where(item => item.delete_flag == false))
				{
					Button button = new Button();
					button.Content = item.payment_type_name;
					list.Items.Add(button);


					PaymentParamView param = new PaymentParamView();
					param.PaymentTypeID = item.payment_type_id;
					// The icon file name from the row is joined to the configured image folder
					// with a backslash.
					param.Icon_PathImage = Config.GetInstance.Store.PaymentImagePath + "\\" + item.icon_path;
					param.ActionType = ConverToActionType(item.action_type);
					param.Note = item.note;

					button.Tag = param;

					// Click passes the event args to ButtonClick and Loaded passes the button
					// itself to ViewButton.
					Message.SetAttach(button, "[Event Click] = [Action ButtonClick($eventArgs)]; [Event Loaded] = [Action ViewButton($source)]");

				}
			}
			SQLConnectionManager.CloseSharedConnections();
		}

		private void textBox_GotFocus(object sender, RoutedEventArgs e)
		{
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
			{
				DoSelectAll(sender);
			}));
		}

		/// <summary>
		/// Ignores senders that are not text boxes. Releasing mouse capture after SelectAll stops
		/// the click that gave focus from taking over the selection.
		/// </summary>
		private static void DoSelectAll(object sender)
		{
			TextBoxBase textBox = sender as TextBoxBase;
			if (textBox != null)
			{
				textBox.SelectAll();
				textBox.ReleaseMouseCapture();
			}
		}

		public class PaymentParamView
		{
			public int PaymentTypeID { get; set; }
			public ObjActionType ActionType { get; set; }
			public string Note { get; set; }
			public string Icon_PathImage { get; set; }
		}

		                             

		/// <summary>
		/// Any code that no case matches, including an unknown action_type, maps to
		/// ObjActionType.ObjActionUnkown.
		/// </summary>
		public static ObjActionType ConverToActionType(int p_nParam)
		{
			// Codes that match no case, such as 99, stay ObjActionUnkown.
			ObjActionType nOut = ObjActionType.ObjActionUnkown;
			switch (p_nParam)
			{
				case (int)ObjActionType.ObjActionCash:
					nOut = ObjActionType.ObjActionCash;
					break;
				case (int)ObjActionType.ObjActionCard:
					nOut = ObjActionType.ObjActionCard;
					break;
				case (int)ObjActionType.ObjActionCheck:
					nOut = ObjActionType.ObjActionCheck;
					break;
				case (int)ObjActionType.ObjActionDeposit:
					nOut = ObjActionType.ObjActionDeposit;
					break;
				case (int)ObjActionType.ObjActionGiftCer:
					nOut = ObjActionType.ObjActionGiftCer;
					break;
				case (int)ObjActionType.ObjActionEarningPts:
					nOut = ObjActionType.ObjActionEarningPts;
					break;

			}
			return nOut;

		}

        /// <summary>
        /// All key handling is delegated to PoSHelper, which is passed "0" as its third argument.
        /// </summary>
        private void Amount_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			PoSHelper.TextBox_PreviewKeyUp(sender, e, "0");

		}

	}
}
