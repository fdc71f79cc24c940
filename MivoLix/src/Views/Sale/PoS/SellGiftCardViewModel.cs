/*
 * Collects a gift card value. Typed input is limited to digit characters, and Enter or Cancel
 * closes the dialog. Both closes pass no dialog result, so the caller tells them apart with
 * isCancel.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using System.Windows;

using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.DBEntity;

namespace MivoLix.Views.Sale.PoS
{
    public class SellGiftCardViewModel : Screen
    {
        private decimal value;
        /// <summary>
        /// The setter raises no change notification.
        /// </summary>
        public decimal Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The only way the caller can tell Cancel from Enter, because both close the dialog
        /// without a result.
        /// </summary>
        public bool isCancel { get; set; }

        public SellGiftCardViewModel()
        {
        }

        /// <summary>
        /// Lets only numeric characters through, so decimal points and minus signs are
        /// blocked from the amount box.
        /// </summary>
        public void ValidateMount(TextCompositionEventArgs e)
        {           
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(Char.IsNumber))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            return;
        }

        public void Cancel()
        {
            isCancel = true;
            base.TryClose();
        }

        public void PressEnterKey(KeyEventArgs e)
        {
            // Enter closes the dialog with isCancel left false, as a confirm.
            if (Key.Return == e.Key)
            {
                base.TryClose();
            }
        }
    }
}
