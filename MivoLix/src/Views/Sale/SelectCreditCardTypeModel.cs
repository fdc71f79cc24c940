/*
 * Dialog screen where a credit card type is chosen by clicking one of several buttons, each
 * carrying its CardTypeInfo in Tag.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using MivoLix.Views.Common;

namespace MivoLix.Views.Sale
{
    public class SelectCreditCardTypeModel : Screen
    {
        public CardTypeInfo CardType { get; private set; }

        public SelectCreditCardTypeModel()
        {
        }

        /// <summary>
        /// Closes with true only when the event source is a Button, whose Tag becomes CardType, or
        /// null if it is not a CardTypeInfo. Otherwise closes with false.
        /// </summary>
        public void SelectCardType_Click(RoutedEventArgs p_event)
        {
            bool result = false;
            if (p_event != null)
            {
                Button _btn = p_event.Source as Button;
                if (_btn != null)
                {
                    this.CardType = _btn.Tag as CardTypeInfo;
                    result = true;
                }
            }

            TryClose(result);
        }
    }
}
