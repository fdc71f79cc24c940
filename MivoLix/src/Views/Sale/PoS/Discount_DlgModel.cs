/*
 * Edits a bill's discount in one of three forms and writes the result into the BillTotal passed
 * in. Discount and OutputAmount exclude each other: setting either one to a nonzero value zeroes
 * the other. ApplyDiscountPercent turns the output-amount entry off and on through
 * IsOutputEnabled. OnOK picks one form and writes it to BillInfo before closing with true.
 */
using System;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;

using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Security;

namespace MivoLix.Views.Sale.PoS
{
    public class Discount_DlgModel : Screen
    {
        private decimal _decDiscount;
        private decimal _decOutputAmount;
        private bool _bolIsOutputEnabled;
        private bool _ApplyDiscountPercent;

        public decimal Discount
        {
            get
            {
                return _decDiscount;
            }
            set
            {
                _decDiscount = value;
                // The two setters call each other, but only for nonzero values. Setting Discount
                // to 10 sets OutputAmount to 0, whose setter sees zero and stops there.
                if (decimal.Zero != value)
                {
                    OutputAmount = decimal.Zero;
                }

                NotifyOfPropertyChange(() => Discount);
            }
        }

        /// <summary>
        /// The amount the customer should end up paying, not the discount itself.
        /// </summary>
        public decimal OutputAmount
        {
            get
            {
                return _decOutputAmount;
            }
            set
            {
                _decOutputAmount = value;
                if (decimal.Zero != value)
                {
                    Discount = decimal.Zero;
                }
                
                NotifyOfPropertyChange(() => OutputAmount);
            }
        }

        public BillTotal BillInfo { private set; get; }

        public bool IsOutputEnabled
        {
            get
            {
                return _bolIsOutputEnabled;
            }
            set
            {
                _bolIsOutputEnabled = value;

                NotifyOfPropertyChange(() => IsOutputEnabled);
            }
        }
        public bool ApplyDiscountPercent
        {
            get { return _ApplyDiscountPercent; }
            set
            {
                _ApplyDiscountPercent = value;
                // Percent mode and output-amount entry are inverses, so IsOutputEnabled is only
                // true when ApplyDiscountPercent is false.
                IsOutputEnabled = !value;
                NotifyOfPropertyChange(() => ApplyDiscountPercent);
            }
        }

        public Discount_DlgModel(BillTotal p_BillInfo)
        {
            BillInfo = p_BillInfo;
            // Starts from the bill's existing percentage, in percent mode.
            Discount = p_BillInfo.DiscountPercent;
            ApplyDiscountPercent = true;
            NotifyOfPropertyChange("ApplyDiscountPercent");
        }
        
        public void OnOK()
        {
            // The discount is derived from the target amount. For example, SubTotal 120 with
            // OutputAmount 100 gives DiscountAmount 20. This branch only runs outside percent
            // mode, because IsOutputEnabled is false there.
            if (decimal.Zero != OutputAmount && IsOutputEnabled)
            {
                BillInfo.DiscountAmount = BillInfo.SubTotal - OutputAmount;
            }
            else if (ApplyDiscountPercent)
            {
                BillInfo.DiscountPercent = Discount;
            }
            else
            {
                // Outside percent mode with no target amount, the Discount value is taken as an
                // absolute amount.
                BillInfo.DiscountAmount = Discount;
            }
            this.TryClose(true);
        }

        private void Window_Initialized(object sender, EventArgs e)
        {

        }
        public void Number_PreviewKeyUp(TextBox source)
        {
            // Puts "0" back into an emptied box so it never stays blank.
            if (source != null && source.Text.Length == 0)
            {
                source.Text = "0";
            }
        }
    }
}
