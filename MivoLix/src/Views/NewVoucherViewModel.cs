/*
 * Imports voucher rows from an Excel workbook and sends them to the promotion service as voucher
 * gift objects. ImportVoucher picks and checks the file on the UI thread, raises the busy
 * indicator and starts a background thread that runs DoImport. DoImport strips blank rows, keeps
 * the last table in ImportListVoucher and converts it through ConvertDataTableToVoucherList into
 * the voucher list. Save later sends that list in one call and closes the tab, so the list field
 * is the only state passed from import to save. Localized messages come from the "Language"
 * resource provider that the constructor loads, and the Can-prefixed properties ask the security
 * service for permissions.
 */
namespace MivoLix.Views
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Common;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Microsoft.Win32;
    using Caliburn.Micro;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using BriviRen.Framework;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.UserCtrls.DialogHelper;
    using SpreadsheetGear;
    using BriviRen.WSProxy.WcfCatalogService;
    using BriviRen.Services.PromotionServices;
    using BriviRen.WSProxy.WcfPromotionService;
    /// <summary>
    /// NewVoucherViewModel
    /// </summary>
    public class NewVoucherViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        #region Fields
        /// <summary>
        /// Loaded by the constructor; every localized message lookup in this class goes through it,
        /// including the error message queued from the import thread.
        /// </summary>
        private XmlDataProvider xmlProvider;
        private DataTable importListVoucher;
        /// <summary>
        /// Both this and currPage are reset by ImportVoucher before each import; nothing else in
        /// this class changes them.
        /// </summary>
        private BindableCollection<int> pageList;
        private int currPage;

        public DataTable ImportListVoucher
        {
            get
            {
                return importListVoucher;
            }

            set
            {
                importListVoucher = value;
                this.NotifyOfPropertyChange(() => ImportListVoucher);
            }
        }

        public BindableCollection<int> PageList
        {
            get
            {
                return pageList;
            }

            set
            {
                pageList = value;
                this.NotifyOfPropertyChange(() => PageList);
            }
        }

        public int CurrPage
        {
            get
            {
                return currPage;
            }
            set
            {
                currPage = value;
                this.NotifyOfPropertyChange(() => CurrPage);
            }
        }
    
        /// <summary>
        /// DoImport writes this on the background thread and Save reads it; it stays null until a
        /// conversion has run, and becomes null again when conversion returns null.
        /// </summary>
        List<voucherGiftVO> listVoucherImport;
        public List<voucherGiftVO> ListVoucherImport
        {
            get { return listVoucherImport; }
            set
            {
                listVoucherImport = value;
                NotifyOfPropertyChange(() => ListVoucherImport);
            }
        }

        private bool showHeaderDatagrid;
        
        /// <summary>
        /// Hiển thị DataGrid danh sách Header
        /// </summary>
        public bool ShowHeaderDatagrid
        {
            get { return showHeaderDatagrid; }
            set
            {
                showHeaderDatagrid = value;
                NotifyOfPropertyChange(() => ShowHeaderDatagrid);
            }
        }

        private bool canSave;

        /// <summary>
        /// CanSave
        /// </summary>
        public bool CanSave
        {
            // Caliburn.Micro treats a Can-prefixed property as the guard of the action with the
            // rest of the name, so this enables or disables Save, and the setter's notification
            // makes the view re-read it.
            get { return canSave; }
            set
            {
                canSave = value;
                NotifyOfPropertyChange(() => CanSave);
            }
        }


        /// <summary>
        /// Import Voucher 
        /// Function 1
        /// </summary>
        Thread newImportThread = null;
        public void ImportVoucher()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                // If the user cancels, FileName stays empty, File.Exists returns false and the
                // FileNotFound message is shown.
                DialogHelper.ShowOpenFileDialog(openFileDlg);

                App._fpreset();
                // Show open file dialog box
                if (!File.Exists(openFileDlg.FileName))
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("FileNotFound"));
                    return;
                }
                // Only the text after the last dot is compared, and case-sensitively, so
                // "book.xlsx" passes while "book.XLSX" or a name with no dot gets the
                // InvalidFormat message.
                string[] fileExtension = openFileDlg.FileName.Split('.');
                DataSet ds = new DataSet();
                if (fileExtension[fileExtension.Length - 1] == "xls" || fileExtension[fileExtension.Length - 1] == "xlsx")
                {
                    IsBusy = System.Windows.Visibility.Visible;
                    // Set through the field, so no notification fires here; if the workbook yields
                    // no tables, this empty table is what DoImport converts, giving an empty
                    // voucher list.
                    importListVoucher = new DataTable();
                    PageList = new BindableCollection<int>();
                    CurrPage = 0;
                    // The dataset created above is only passed along, since DoImport replaces it
                    // with the one read from the file; running on a new thread keeps the workbook
                    // read off the UI thread, and DoImport clears IsBusy when it ends.
                    ThreadStart ts1 = delegate { DoImport(ds, openFileDlg.FileName); };
                    newImportThread = new Thread(ts1);
                    newImportThread.Start();
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("InvalidFormat"));
                }
            }
            catch (Exception ex)
            {
                // Only failures on the UI thread reach this handler; exceptions inside the import
                // thread are handled in DoImport.
                IsBusy = System.Windows.Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ExcelException"));
                logWriter.Write(string.Format("Exception when import List Voucher form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        private string percentProgress;
        /// <summary>
        ///  Percent Progess
        /// </summary>
        public string PercentProgress
        {
            get
            {
                return percentProgress;
            }
            set
            {
                percentProgress = value;
                this.NotifyOfPropertyChange(() => PercentProgress);
            }
        }

        /// <summary>
        /// Runs on the import thread started by ImportVoucher, so its property changes and its
        /// error message originate off the UI thread.
        /// </summary>
        public void DoImport(DataSet dataSet, string fileName)
        {
            try
            {
                PercentProgress = "0%";
                // FormattedText makes each cell arrive as its displayed text, which
                // ConvertDataTableToVoucherList then compares and parses as strings.
                dataSet = SpreadsheetGear.Factory.GetWorkbook(fileName).GetDataSet(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                DataTable dt = new DataTable();

                List<int> listindex1 = new List<int>();
                // Each table is cleaned and assigned to ImportListVoucher in turn, so after the
                // loop only the last table remains there and only that one is converted.
                for (int r = 0; r < dataSet.Tables.Count; r++)
                {
                    dt = dataSet.Tables[r];
                    listindex1.Clear();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!IsEmtyRow(dt.Rows[i]))
                        {
                        }
                        else
                        {
                            // IndexOf gives back i here, because the row came from the same
                            // collection.
                            listindex1.Add(dt.Rows.IndexOf(dt.Rows[i]));
                        }
                    }
                    for (int j = 0; j < listindex1.Count; j++)
                    {
                        // Each earlier removal shifts later rows up by one, so subtracting j maps
                        // the saved index to the current position: blank rows at 2 and 5 are
                        // removed as RemoveAt(2) and then RemoveAt(4).
                        dt.Rows.RemoveAt(listindex1[j] - j);
                    }
                    ImportListVoucher = dt;
                }
                ListVoucherListImport converted = ConvertDataTableToVoucherList(ImportListVoucher);
                // A null result means conversion hit a handled exception; clearing the list then
                // makes Save report failure instead of sending an earlier list.
                listVoucherImport = converted != null ? converted.ListVoucherMainImport : null;
                NotifyOfPropertyChange<List<voucherGiftVO>>(() => ListVoucherImport);
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when import size group form excel file(in background thread), exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    // This code is on the import thread, so the message box is queued on the
                    // application dispatcher to be shown on the UI thread.
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(() => DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ExcelException"))));
                }
            }
            finally
            {
                // Runs on success or failure, lowering the busy indicator that ImportVoucher
                // raised.
                IsBusy = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A row counts as blank when it is null or every cell's trimmed text is empty; DBNull
        /// cells give empty text, and a row with no cells counts as blank.
        /// </summary>
        public bool IsEmtyRow(DataRow row)
        {
            if (row == null) return true;
            for (int i = 0; i < row.ItemArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(row.ItemArray[i].ToString().Trim()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts data table to voucher list.
        /// </summary>
        /// <param name="VoucherCouponTable">The voucher table.</param>
        /// <returns>The converted ListVoucherListImport</returns>
        public ListVoucherListImport ConvertDataTableToVoucherList(DataTable VoucherCouponTable)
        {
            try
            {
                ListVoucherListImport importList = new ListVoucherListImport();
                List<voucherGiftVO> _ListVoucherMainImport = new List<voucherGiftVO>();
                for (int i = 0; i < VoucherCouponTable.Rows.Count; i++)
                {
                    voucherGiftVO _Voucher = new voucherGiftVO();
                    // The Specified flags tell the generated service proxy to send the matching
                    // value-type members; without them the serializer leaves those values out.
                    _Voucher.availableValueSpecified = true;
                    _Voucher.totalValueSpecified = true;
                    _Voucher.updateDateSpecified = true;
                    _Voucher.validFromSpecified = true;
                    _Voucher.validToSpecified = true;
                    _Voucher.voucherGiftTypeSpecified = true;
                    _Voucher.voucherValueSpecified = true;

                    // Columns are read by position 0 to 10, so a table with fewer than 11 columns
                    // throws and lands in the catch below.
                    _Voucher.voucherGiftCode = VoucherCouponTable.Rows[i][0].ToString();
                    _Voucher.voucherGiftName = VoucherCouponTable.Rows[i][1].ToString();
                    // The type text must match exactly: "Amount" gives 0, "Percentage" gives 1,
                    // and any other text, including blank or "amount", gives 2.
                    if (VoucherCouponTable.Rows[i][2].ToString() == "Amount")
                        _Voucher.voucherType = 0;
                    else if (VoucherCouponTable.Rows[i][2].ToString() == "Percentage")
                        _Voucher.voucherType = 1;
                    else _Voucher.voucherType = 2;
                    // The master data service is resolved and queried here and again for the
                    // status, so a sheet of n rows makes 2n lookups.
                    _Voucher.voucherTypeDescription = (CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(TypeClass.VOUCHER_TYPE, _Voucher.voucherType.ToString())).name;
                    // decimal.Parse and DateTime.Parse use the current culture; one unparsable
                    // cell throws, and the whole table is dropped rather than just that row.
                    _Voucher.voucherValue = decimal.Parse(VoucherCouponTable.Rows[i][3].ToString());
                    _Voucher.validFrom = DateTime.Parse(VoucherCouponTable.Rows[i][4].ToString());
                    _Voucher.validTo = DateTime.Parse(VoucherCouponTable.Rows[i][5].ToString());
                    _Voucher.storeCode = VoucherCouponTable.Rows[i][6].ToString();
                    _Voucher.customerCode = VoucherCouponTable.Rows[i][7].ToString();
                    _Voucher.customerName = VoucherCouponTable.Rows[i][8].ToString();
                    _Voucher.customerPhone = VoucherCouponTable.Rows[i][9].ToString();
                    // Only the exact text "Active" gives status 1; anything else, blank included,
                    // gives 0.
                    if (VoucherCouponTable.Rows[i][10].ToString() == "Active")
                        _Voucher.status = 1;
                    else _Voucher.status = 0;
                    _Voucher.statusDescription = (CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClassAndCode(TypeClass.STATUS, _Voucher.status.ToString())).name;
                    _Voucher.updateDate = DateTime.Now;
                    // A new voucher holds its whole value, so total and available both take the
                    // sheet's value.
                    _Voucher.totalValue = _Voucher.voucherValue;
                    _Voucher.availableValue = _Voucher.totalValue;
                    _Voucher.voucherGiftType = 0;
                    _Voucher.deleteFlag = false;
                    _Voucher.voucherGiftIdSpecified = true;
                    _ListVoucherMainImport.Add(_Voucher);
                }
                importList.ListVoucherMainImport = _ListVoucherMainImport;

                return importList;
            }
            catch (Exception ex)
            {
                // Reached on the import thread; when the policy does not ask for a rethrow,
                // returning null tells DoImport that nothing was converted.
                this.logWriter.Write(string.Format("Exception when convert datatable to Voucher list, exception {0}", ex.ToString()), "General", 1);


                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
                return null;
            }
        }



        /// <summary>
        /// Save
        /// </summary>
        public void Save()
        {
            try
            {

                {
                    XMLManagerVoucherListImport xml = new XMLManagerVoucherListImport();
                    ListVoucherListImport initContent=new ListVoucherListImport();
                    // Null here means no import has produced a list yet or the last conversion
                    // failed; the fail status is shown and nothing is sent.
                    if (listVoucherImport != null)
                    {
                        // All imported vouchers go to the promotion service together, as one array
                        // in a single call.
                        CALDAVIOUnityContainer.Current.GetInstance<PromotionService>().importVoucher(listVoucherImport.ToArray());
                        CurrentTaskStatus = Views.Common.LanguageResource.DataSavedSuccess;
                    }
                    else
                    {
                        CurrentTaskStatus = Views.Common.LanguageResource.DataSavedFail;
                    }
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                }
            }
            catch (Exception ex)
            {
                // This exception means the service endpoint could not be reached; it gets a
                // warning only, without logging or policy handling.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when save import size group,exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
            // Reached after success, after the fail status and after any exception that is not
            // rethrown, so the tab closes in each of those cases.
            TryClose();
        }

        /// <summary>
        /// Construct Function
        /// </summary>
        public NewVoucherViewModel()
        {
            // Set through the field, so construction raises no notification and Save starts
            // enabled.
            canSave = true;
            try
            {
                ShowHeaderDatagrid = false;
                // Every later message lookup, including the one that sets DisplayName, depends on
                // this provider.
                xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DisplayName = LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("NewVoucherList");
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception when open new Voucher List", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

        }

         /// <summary>
         /// Each of these permission properties asks the security service on every read; nothing is
         /// cached in this class.
         /// </summary>
         public bool CanImport
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.I_Voucher);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Voucher);
            }
        }

        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Voucher_L);
            }
        }

        #endregion
    }
}
