using System;
using System.Collections.ObjectModel;
using System.Windows;
using Caliburn.Micro;
using MivoLix.Views.Sale;
using MivoLix.Views.Sale.Objects;
using BriviRen.WSProxy.WcfSaleService;

namespace MivoLix.Views
{
    /// <summary>
    /// Dialog that pays back a change amount. A negative amount can be paid back in cash or by
    /// card; for any other amount, Rebate_Click closes with false and adds no payment.
    /// </summary>
    public class Change_DlgModel : Screen
    {
        #region Reference data
        /// <summary>
        /// The parameter for payment
        /// </summary>
        private PaymentParam _paymentParam;
        /// <summary>
        /// Boolean variable to indicate if the difference is a negative amount
        /// </summary>
        private bool m_bolNegativateAmount;
        #endregion

        #region Properties
        /// <summary>
        /// Get the change amount to display 
        /// </summary>
        /// <value>The change amount.</value>
        public decimal ChangeAmount { get; set; }

        /// <summary>
        /// Gets the payment vo to pay in the bill as a change
        /// </summary>
        /// <value>The payment vo.</value>
        public paymentVO PaymentVO { get; private set; }

        /// <summary>
        /// Gets the payment list to pay in the bill as a change
        /// </summary>
        /// <value>The payment list.</value>
        public ObservableCollection<PaymentParam> PaymentList { get; private set; }

        /// <summary>
        /// Gets the credit visibility.
        /// </summary>
        /// <value>The credit visibility.</value>
        public Visibility CreditVisibility
        {
            get
            {
                // The card button is shown only for a negative amount.
                if (!(m_bolNegativateAmount)) return Visibility.Collapsed;
                else return Visibility.Visible;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Change_DlgModel"/> class.
        /// </summary>
        /// <param name="p_dChangeAmount">The p_d change amount.</param>
        public Change_DlgModel(decimal p_dChangeAmount)
        {
            _paymentParam = new PaymentParam();
            // Amount keeps the signed value as passed in.
            _paymentParam.Amount = p_dChangeAmount;
            PaymentList = new ObservableCollection<PaymentParam>();
            // The sign is recorded here because ChangeAmount drops it. Example: -12.50 is shown as
            // 12.50, with the card option available.
            m_bolNegativateAmount = p_dChangeAmount < 0 ? true : false;

            //The change amount is displayed without its sign
            ChangeAmount = Math.Abs(p_dChangeAmount);
            NotifyOfPropertyChange(() => CreditVisibility);
            NotifyOfPropertyChange(() => ChangeAmount);
        }
        #endregion

        #region Command Method
        /// <summary>
        /// Called when abort is clicked.
        /// </summary>
        public void CancelCmd()
        {
            TryClose(false);
        }

        /// <summary>
        /// Called when rebate money is clicked.
        /// </summary>
        public void Rebate_Click()
        {
            if (m_bolNegativateAmount)
            {
                _paymentParam.PaymentTypeID = 1;
                // Both buttons add the same _paymentParam and then close the dialog, so
                // PaymentList holds at most one entry.
                PaymentList.Add(_paymentParam);
                TryClose(true);
            }
            else
            {
                TryClose(false);
            }
        }

        /// <summary>
        /// Called when Credit card mode is clicked.
        /// </summary>
        public void Credit_Click()
        {
            SelectCreditCardTypeModel l_mSelCredit = new SelectCreditCardTypeModel();
            MainWindowModel mainModel = Application.Current.MainWindow.DataContext as MainWindowModel;
            // If the main window's DataContext is not a MainWindowModel, the click does nothing.
            if (mainModel != null)
            {
                bool? l_bolDialogResult = mainModel.WindowManager.ShowDialog(l_mSelCredit);
                // A cancelled card-type dialog leaves this dialog open and adds no payment.
                if (l_bolDialogResult.HasValue && l_bolDialogResult.Value)
                {
                    _paymentParam.PaymentTypeID = 2;
                    _paymentParam.CardTypeID = l_mSelCredit.CardType.CardTypeID;
                    _paymentParam.Description = l_mSelCredit.CardType.CardTypeName;
                    PaymentList.Add(_paymentParam);
                    TryClose(true);
                }
            }
        }
        #endregion
    }
}
