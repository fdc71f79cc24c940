/*
 * DetailType lists sale, service, deposit, tip and payout details, while SubSectionType lists
 * payment sub-sections from cash to gift certificate. In both, the first member is the zero
 * default.
 */
using System.ComponentModel.Composition;
using MivoLix.Models.Sales;
using System.Windows;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Controls;
using BriviRen.Common;

namespace MivoLix.Views.Sale
{
    public enum DetailType
    {
        Sale,
        Service,
        Deposit,
        Tip,
        Payout
    }
    public enum SubSectionType
    {
        Cash,
        WireTransfer,
        Credit,
        Deposit,
        Coupon,
        GiftCert
    }
}
