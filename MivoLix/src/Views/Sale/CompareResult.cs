/*
 * Comparison outcomes: Match (zero default), NotMatch, or a record present only on the server or
 * only on the client.
 */
using System.ComponentModel.Composition;
using MivoLix.Models.Sales;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows;
using System.Text.RegularExpressions;
using DevExpress.Xpf.Grid;



namespace MivoLix.Views.Sale
{
    public enum CompareResult
    {
        Match,
        NotMatch,
        OnlyServer,
        OnlyClient
    }
}
