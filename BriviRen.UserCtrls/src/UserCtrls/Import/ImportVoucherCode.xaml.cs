/*
 * A window that looks up a typed voucher code and, if the voucher exists, raises OnVoucherSelect
 * and closes. The event carries the typed text, the voucher's name and the Index given to the
 * constructor. The index is passed back unchanged, so the caller can tell which request the code
 * answers. Enter in the text box behaves like the apply button.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriviRen.UserCtrls.Utils;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.DBEntity;
using DevExpress.Xpf.Editors;

namespace BriviRen.UserCtrls.Import
{
    /// <summary>
    /// Interaction logic for ImportVoucherCode.xaml
    /// </summary>
    public partial class ImportVoucherCode : Window
    {
        public event ImportVoucher OnVoucherSelect;
        public int Index { get; set; }
        public ImportVoucherCode(int index)
        {
            InitializeComponent();

            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
            this.Index = index;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_Apply(object sender, RoutedEventArgs e)
        {
            var code = this.txtVoucherCode.Text;
            // With no subscriber or an empty code, nothing happens: there is no lookup, no
            // message, and the window stays open.
            if(OnVoucherSelect != null && code != null && code.Length > 0)
            {
                using (RmsEntities rms = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Unlike the special voucher dialog, there is no date range, type or
                    // apply-level check: any code that is not deleted and not redeemed is accepted.
                    var voucher = rms.voucher_gift_tbl.Where(it => it.voucher_gift_code.Equals(code) && !it.delete_flag && it.status != Constants.VOUCHER_STATUS_REDEEM)
                                                                                            .FirstOrDefault();
                    if (voucher == null)
                    {
                        DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_POS_036"), code));
                        // An unknown code only shows an error, so the user can correct it in the
                        // same window.
                        return;
                    }

                    // Sends the text as typed rather than voucher_gift_code from the row, along
                    // with the row's display name.
                    OnVoucherSelect(this.txtVoucherCode.Text, voucher.voucher_gift_name, this.Index);
                    
                    this.Close();
                }
            }
        }

        private void txtVoucherCode_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Runs on key release, with null event args that Button_Apply does not use.
                Button_Apply(sender, null);
            }
        }
    }
}
