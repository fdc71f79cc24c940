/*
 * Four modes for a return request: View as the zero default, then Edit, Confirm and SetApproval.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using MivoLix.Views.Common;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public enum ReturnRequestMode
    {
        View,
        Edit,
        Confirm,
        SetApproval
    }
}
