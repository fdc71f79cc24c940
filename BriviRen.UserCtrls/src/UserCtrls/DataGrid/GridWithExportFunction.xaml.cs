/*
 * Provides a window and a Caliburn.Micro screen model that export a collection of stock items to
 * an .xlsx file chosen by the user. ExportToFile asks for the target path through DialogHelper.
 * exportProcess then builds a two-column map of header texts to stockItemVO property names and
 * passes the items, the map and the path to ExportUtil. A failure at any step goes to the
 * "General" exception policy and is reported with a localized error message. Success is reported
 * with a localized information message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Caliburn.Micro;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.Common.Utils;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.UserCtrls.DataGrid
{
    /// <summary>
    /// Interaction logic for GridWithExportFunction.xaml
    /// </summary>
    public partial class GridWithExportFunction : Window
    {
        public GridWithExportFunction()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Title and ItemsSource raise change notification so the bound view refreshes when either is
    /// replaced. If ItemsSource is null, ToArray throws inside exportProcess and the user sees the
    /// error message.
    /// </summary>
    public class GridWithExportFunctionModel : Screen
    {
        private string title = string.Empty;

        public ExcelValidateModel structureModel
        {
            get;
            set;
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }

        private BindableCollection<stockItemVO> itemsSource;

        public BindableCollection<stockItemVO> ItemsSource
        {
            get { return itemsSource; }
            set 
            { 
                itemsSource = value;
                NotifyOfPropertyChange(() => ItemsSource);
            }
        }
        
        public GridWithExportFunctionModel()
        { }

        public void ExportToFile()
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = ".xlsx"; // Default file extension
                saveFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? showDialog = DialogHelper.DialogHelper.ShowSaveFileDialog(saveFileDialog);

                // false means the user cancelled, so nothing is written and no message is shown.
                if (showDialog == false)
                {
                    return;
                }

                exportProcess(saveFileDialog.FileName);
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "General");
                DialogHelper.DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Builds a new structureModel on every call, so the column list holds exactly two entries
        /// per export and never grows across repeated exports.
        /// </summary>
        private void exportProcess(string fileName)
        {
            structureModel = new ExcelValidateModel();
            structureModel.ColumnFormat = new System.Collections.Generic.List<ColumnFormatModel>();

            structureModel.ColumnFormat.Add(new ColumnFormatModel()
            {
                ColumnName = "Material Code",
                PropertyName = "SKU"
            });
            structureModel.ColumnFormat.Add(new ColumnFormatModel()
            {
                ColumnName = "Stock Qty After Adjust",
                PropertyName = "totalQty"
            });
            ExportUtil.ExportDataToFile(ItemsSource.ToArray(), structureModel.ColumnFormat, fileName, "NegativeAdjust");

            // Reached only when ExportDataToFile returns without throwing. Otherwise the catch in
            // ExportToFile shows the error message instead.
            DialogHelper.DialogHelper.ShowInformationMessage(LanguageManager.GetResource("MSG_EXP_002"));
        }
    }
}
