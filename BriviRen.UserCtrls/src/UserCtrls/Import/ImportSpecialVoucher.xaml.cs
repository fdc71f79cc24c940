/*
 * A window that checks a typed voucher code against voucher_gift_tbl and accepts it only if it is
 * a special coupon voucher that points at a SKU. On success the code and the trimmed SKU are
 * stored in public fields, result is set to true, and the window closes. The caller reads result,
 * VoucherCodeAplly and ItemSpecialSku after the window has closed. Pressing Enter in the text box
 * runs the same check as the apply button.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.DBEntity;

namespace BriviRen.UserCtrls.Import
{
    /// <summary>
    /// Interaction logic for ImportSpecialVoucher.xaml
    /// </summary>
    public partial class ImportSpecialVoucher : Window
    {
        /// <summary>
        /// True only after Apply accepts a voucher; the close button sets it to false.
        /// </summary>
        public bool result;
        public string VoucherCodeAplly = string.Empty;
        public string ItemSpecialSku = string.Empty;
        public ImportSpecialVoucher()
        {
            InitializeComponent();

            MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }

        private void Apply(object sender, RoutedEventArgs e)
        {
            String vcCode = txtVoucherCode.Text;
            if (vcCode != null && vcCode.Length > 0)
            {
                using (RmsEntities rms = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // The validity window is the whole current day. For example, at 15:00 dStart
                    // is 00:00 today and dEnd is 23:59:59.9999999 today, so a voucher starting
                    // later today still passes. A voucher that ended yesterday fails. A null
                    // valid_from or valid_to leaves that side open.
                    DateTime dNow = DateTime.Now;
                    DateTime dStart = dNow.Date;
                    DateTime dEnd = dStart.AddDays(1).AddTicks(-1);
                    var lstVC = rms.voucher_gift_tbl.Where(vc => vc.voucher_gift_code.Equals(vcCode)
                                                              && vc.status != 2 && vc.delete_flag == false
                                                              && (null == vc.valid_from || vc.valid_from <= dEnd)
                                                              && (null == vc.valid_to || vc.valid_to >= dStart)
                                                              && vc.voucher_gift_type == Constants.COUPON_VOUCHER
                                                             );
                    // Count() and FirstOrDefault() each run their own query. Only the first
                    // matching row is examined after that.
                    if (null != lstVC && lstVC.Count() > 0)
                    {
                        var lstVoucherCode = lstVC.FirstOrDefault();
                        // A valid code that is not special, or that has no ref_sku, shows
                        // MSG_VOU_003 and leaves the window open.
                        if(lstVoucherCode.voucher_type == Constants.VOUCHER_SPECIAL && !string.IsNullOrEmpty(lstVoucherCode.ref_sku))
                        {
                            this.VoucherCodeAplly = lstVoucherCode.voucher_gift_code;
                            this.ItemSpecialSku = lstVoucherCode.ref_sku.Trim();
                            result = true;
                            Close();
                        }
                        else
                        {
                            DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_VOU_003"), vcCode));
                        }
                    }
                    else
                    {
                        // No matching voucher shows MSG_POS_020 and keeps the window open so the
                        // code can be retyped.
                        DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_POS_020"), vcCode));
                    }
                }
            }
        }

        private void Close(object sender, RoutedEventArgs e)
        {
            // The call below, with no arguments, resolves to Window.Close(), not back to this
            // two-argument handler.
            result = false;
            Close();
        }
        private void KeyEnter(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Passes null event args, which Apply never reads. An empty code returns without
                // any message.
                Apply(sender, null);
            }
        }
    }


}
