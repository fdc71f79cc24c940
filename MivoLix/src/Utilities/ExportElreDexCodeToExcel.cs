/*
 * Declares ExportElreDexCodeToExcel as an empty public class with no fields or methods.
 */
using DevExpress.Spreadsheet;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System.Windows;

namespace MivoLix.Utilities
{
    public class ExportElreDexCodeToExcel
    {
    }
}
