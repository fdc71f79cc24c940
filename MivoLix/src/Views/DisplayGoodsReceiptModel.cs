/*
 * Backs a tab that shows one goods receipt and its line items, with export to an Excel workbook
 * and a discrepancy report. The constructor that takes a receipt checks the view permission, picks
 * pharmacy or retail mode from the receipt's channel, and queues InitData to reload the receipt
 * and its items from the purchase service. ExportToExcel asks for a file path and starts a
 * background thread running DoExportGoodsReceipt, which loads a template and fills it row by row
 * with one of two writers, one per mode. The exporting flag and newExportThread are shared with
 * CanClose, which offers to abort a running export before the tab closes.
 */
#region Using directives
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Data;
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.CustomException;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using BriviRen.Services.PurchaseServices;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using System.Collections.Concurrent;
using DialogHelper = BriviRen.UserCtrls.DialogHelper;

#endregion

namespace MivoLix.Views
{
    ///<summary>
    /// This class contains properties that a View can data bind to.
    /// </summary>
    internal sealed class DisplayGoodsReceiptModel : MDITabViewBase<IPurchaseService>
    {
        #region Variables
        /// <summary>
        /// Cell range read from row 2 of the loaded template before any data is written; each
        /// exported row copies its formatting from here.
        /// </summary>
        DevExpress.Spreadsheet.Range exportFormat;
        // Export Retail
        private string exportRetailRange = "A{0}:L{0}";

        // Export Pharmacy
        private string exportPharmacyRange = "A{0}:K{0}";
        /// <summary>
        /// Set only by the receipt constructor, from whether the channel is "P"; with the
        /// parameterless constructor it stays false, so the view shows retail mode.
        /// </summary>
        private bool pharmacyMode;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayGoodsReceiptModel"/> class.
        /// </summary>
        public DisplayGoodsReceiptModel()
        {
            // Language resource used for every localized title and message in this class; it is
            // read before the try block, so a failure here is not logged by the handler below.
            l_xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            try
            {
                // The permission check runs only when a security service is present; without one
                // the tab opens with no check.
                if (securityService != null)
                {
                    // Throwing inside the try sends the denial through the same logging and "UI
                    // Policy" handling as any other failure.
                    canViewListGR = this.securityService.Authorize(ListOperationName_New.V_Good_Receipt);
                    if (!canViewListGR)
                    {
                        throw new SecurityException(ListOperationName_New.V_Good_Receipt, securityService.CurrentUser.StaffCode, string.Empty);
                    }
                }
             
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/receipt_history.png";

                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DisplayGoodsReceipt_Title");

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when display good receipt, exception{0}", ex.ToString()), "General", 1);
                // The Enterprise Library policy decides whether the exception is rethrown; when it
                // returns false the constructor finishes and the object is still created.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Bool and Visibility forms of the mode flag, so the view can bind either kind of property
        /// without a converter; the retail pair is always the opposite of the pharmacy pair.
        /// </summary>
        public bool PharmacyModeB
        {
            get
            {
                return pharmacyMode;
            }
        }
        public bool RetailModeB
        {
            get
            {
                return !pharmacyMode;
            }
        }

        public Visibility PharmacyModeV
        {
            get
            {
                if (pharmacyMode)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        public Visibility RetailModeV
        {
            get
            {
                if (pharmacyMode)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        #region New PO Error Tracking
        /// <summary>
        /// Result of the view authorization; it is written in both constructors, and a false value
        /// ends construction with a SecurityException.
        /// </summary>
        private bool canViewListGR;
        private string keywordReceiptSearch;
        #endregion

        public string KeywordReceiptSearch
        {
            get
            {
                return keywordReceiptSearch;
            }
            set
            {
                keywordReceiptSearch = value;
            }
        }

        private ICommand searchGoodsReceiptCmd;

        public ICommand SearchGoodsReceiptCmd
        {
            get
            {
                return searchGoodsReceiptCmd;
            }
            set
            {
                searchGoodsReceiptCmd = value;
            }
        }

        /// <summary>
        /// Line items of the selected receipt; both export writers and DisplayDiscrepancyExcel
        /// iterate this collection.
        /// </summary>
        private BindableCollection<goodsReceiptItemVO> goodsReceiptDetailList;

        public BindableCollection<goodsReceiptItemVO> GoodsReceiptDetailList
        {
            get
            {
                return goodsReceiptDetailList;
            }
            set
            {
                goodsReceiptDetailList = value;
                NotifyOfPropertyChange(() => GoodsReceiptDetailList);
            }
        }

        public goodsReceiptVO selectedGoodsReceipt;

        public goodsReceiptVO SelectedGoodsReceipt
        {
            get
            {
                return selectedGoodsReceipt;
            }
            set
            {
                selectedGoodsReceipt = value;
                NotifyOfPropertyChange(() => SelectedGoodsReceipt);
            }
        }

        /// <summary>
        /// Paging fields kept on the class; no method shown here reads or writes them.
        /// </summary>
        private int MAX_PAGE = 0;
        private long MAX_RECORDS = 0;

        private XmlDataProvider l_xmlProvider;
        private DataTable dataList;

        public DataTable DataList
        {
            get { return dataList; }
            set
            {
                dataList = value;
                NotifyOfPropertyChange("DataList");
            }
        }

        #endregion

        BindableCollection<int> _pageGoodsReceiptList;
        public BindableCollection<int> PageGoodsReceiptList
        {
            get
            {
                return _pageGoodsReceiptList;
            }

            set
            {
                _pageGoodsReceiptList = value;
                NotifyOfPropertyChange("PageGoodsReceiptList");
            }
        }
        int pageSelected = 1;   //trang duoc chon.

        /// <summary>
        /// Array of receipts with change notification; the display and export paths here work only
        /// with SelectedGoodsReceipt and GoodsReceiptDetailList.
        /// </summary>
        BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO[] goodsReceiptList;

        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO[] GoodsReceiptList
        {
            get { return goodsReceiptList; }
            set
            {
                goodsReceiptList = value;
                NotifyOfPropertyChange("GoodsReceiptList");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayGoodsReceiptModel"/> class.
        /// </summary>
        public DisplayGoodsReceiptModel(goodsReceiptVO selectedGoodsReceipt)
        {
            l_xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            try
            {
                if (securityService != null)
                {
                    canViewListGR = this.securityService.Authorize(ListOperationName_New.V_Good_Receipt);
                    // Enables the discrepancy report only when delivered and received totals
                    // differ; for example totalDoQty 10 and totalQty 8 gives true, 10 and 10 gives
                    // false.
                    CanViewDiscrepancyReport = !(selectedGoodsReceipt.totalDoQty == selectedGoodsReceipt.totalQty);
                    if (!canViewListGR)
                    {
                        throw new SecurityException(ListOperationName_New.V_Good_Receipt, securityService.CurrentUser.StaffCode, string.Empty);
                    }
                }
                
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/receipt_history.png";
                // Any channel other than exactly "P", including null, selects retail mode.
                if ("P".Equals(selectedGoodsReceipt.channel))
                {
                    pharmacyMode = true;
                }
                else
                {
                    pharmacyMode = false;
                }
                // The four mode properties are read-only and computed from pharmacyMode, so the
                // view only learns the new mode through these explicit notifications.
                NotifyOfPropertyChange(() => PharmacyModeB);
                NotifyOfPropertyChange(() => PharmacyModeV);
                NotifyOfPropertyChange(() => RetailModeB);
                NotifyOfPropertyChange(() => RetailModeV);
                // Busy indicator stays visible until the queued InitData job finishes, or the
                // catch block below hides it.
                IsBusy = Visibility.Visible;
                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DisplayGoodsReceipt_Title");
                this.SelectedGoodsReceipt = selectedGoodsReceipt;
                // An empty list is set first, so bindings and the Count check in ExportToExcel
                // have a collection before InitData replaces it.
                GoodsReceiptDetailList = new BindableCollection<goodsReceiptItemVO>();
                // Built from the receipt passed in, before InitData reloads it; the retail export
                // writes this same text into every row.
                CounterCodeName = SelectedGoodsReceipt.inventoryCode + "-" + SelectedGoodsReceipt.inventoryName;
                // InitData and the busy reset run as one job on this dispatcher instead of inline
                // in the constructor.
                CALDAVIODispatcher uiDispatcher = new CALDAVIODispatcher(true);
                uiDispatcher.AddJob(() =>
                {
                    this.InitData();
                    IsBusy = Visibility.Collapsed;
                }
              );
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                logWriter.Write(string.Format("Exception when display good receipt, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Replaces the receipt passed to the constructor with a fresh copy fetched by its
        /// goodsReceiptId, then rebuilds the item list from that copy.
        /// </summary>
        private void InitData()
        {
            SelectedGoodsReceipt = dataService.getGoodsReceipt(SelectedGoodsReceipt.goodsReceiptId);
            // If the service returns null or a receipt without items, the list keeps its earlier
            // value, while SelectedGoodsReceipt takes whatever the service returned, even null.
            if (SelectedGoodsReceipt != null && SelectedGoodsReceipt.goodsReceiptItems != null)
            {
                GoodsReceiptDetailList = new BindableCollection<goodsReceiptItemVO>(SelectedGoodsReceipt.goodsReceiptItems);
            }

        }

        #region Functions
        private void amp()
        {
            this.InitData();
            IsBusy = Visibility.Collapsed;
        }
        string inventory;
        public string Inventory
        {
            get { return inventory; }
            set
            {
                inventory = value;
                NotifyOfPropertyChange("Inventory");
            }
        }
        string percentProgress;
        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentProgress");
            }
        }
        private int selectedIndex;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                NotifyOfPropertyChange("SelectedIndex");
            }
        }
        private string percentExport;
        public string PercentExport
        {
            get { return percentExport; }
            set
            {
                percentExport = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }
        Thread newExportThread;
        private bool exporting;
        private string counterCodeName;
        public string CounterCodeName
        {
            get
            {
                return counterCodeName;
            }
            set
            {
                counterCodeName = value;
                NotifyOfPropertyChange(() => CounterCodeName);
            }
        }
        /// <summary>
        /// Runs on the UI thread to collect the file path, then hands the actual workbook work to a
        /// new thread so the tab stays responsive.
        /// </summary>
        public void ExportToExcel()
        {
            try
            {
                // Stops with a localized "DataNotFound" message when there are no items, so an
                // empty workbook is never produced.
                if (GoodsReceiptDetailList.Count == 0)
                {
                    DialogHelper.DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));
                    return;
                }
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var saved = DialogHelper.DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // Only an explicit false result from the dialog stops the export here.
                if (saved == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;
                PercentProgress = "0%";
                // The thread is stored in newExportThread so CanClose can abort it; the dialog
                // object is passed in only to supply FileName.
                newExportThread = new Thread(() =>
                {
                    DoExportGoodsReceipt(save_dlg);
                });
                newExportThread.Start();
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                logWriter.Write(string.Format("Exception when export goodsreceipt list to excel, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs on the export thread; chooses a template and row writer from the receipt's channel,
        /// saves to the chosen path, then reports success on the UI dispatcher.
        /// </summary>
        public void DoExportGoodsReceipt(SaveFileDialog save_dlg)
        {
            PercentProgress = "0%";
            CurrentTaskStatus = string.Empty;
            try
            {
                exporting = true;
                // Template files are looked up under FormatFiles in the process's current
                // directory, not next to the executable.
                Workbook workbook = new Workbook();

                // Fetch data 
                if (SelectedGoodsReceipt != null && "P".Equals(SelectedGoodsReceipt.channel))
                {
                    workbook.LoadDocument(Environment.CurrentDirectory + "/FormatFiles/TemplateExportGoodsReceiptHistory4Pharmacy.xlsx");
                    // Formatting is captured from template row 2 (first data row) before the
                    // writer overwrites cells, so later rows can copy it.
                    exportFormat = workbook.Worksheets[0][string.Format(exportPharmacyRange, 2)];
                    AddDataToWorksheet4Pharmacy(workbook.Worksheets[0]);
                }
                else
                {
                    workbook.LoadDocument(Environment.CurrentDirectory + "/FormatFiles/TemplateExportGoodsReceiptHistory.xlsx");
                    exportFormat = workbook.Worksheets[0][string.Format(exportRetailRange, 2)];
                    AddDataToWorksheet(workbook.Worksheets[0]);
                }
                // Save document. 
                workbook.SaveDocument(save_dlg.FileName);
                // Progress jumps straight from 0% to 100%; no intermediate values are reported
                // while rows are written.
                PercentProgress = "100%";
                IsBusy = Visibility.Hidden;
                exporting = false;
                CurrentTaskStatus = null;
                Action act = () =>
                {
                    DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("EXPORT_SUCEESS"));
                };
                // The success message is posted to the UI dispatcher because this method runs off
                // the UI thread.
                UIDispatcher.BeginInvoke(DispatcherPriority.Normal, act);
            }
            catch (ThreadAbortException)
            {
                //Do nothing
                return;
            }
            catch (Exception ex)
            {
                // The busy and exporting state are reset before the exception is examined, so a
                // failed export no longer blocks closing the tab.
                IsBusy = Visibility.Hidden;
                exporting = false;
                CurrentTaskStatus = null;
                // A missing service endpoint gets a localized "server disconnected" warning and is
                // not logged or passed to the exception policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception on thread export goodsreceipt list to excel, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// Retail layout, twelve columns A to L. Zero-based rowIndex 1 is sheet row 2, so row 0 of
        /// the template is left untouched.
        /// </summary>
        private void AddDataToWorksheet(Worksheet sheet)
        {
            int rowIndex = 1;
            foreach (var item in GoodsReceiptDetailList)
            {
                // Price stays 0 when the item or its current price is missing, so the amount
                // column then shows 0, which the number format prints as "-".
                decimal itemPrice = 0;
                sheet[rowIndex, 0].SetValue(item.sku);

                if (item.itemVO != null)
                {
                    sheet[rowIndex, 1].SetValue(((BriviRen.WSProxy.WcfPurchaseService.itemVO)item.itemVO).upc);
                    sheet[rowIndex, 2].SetValue(((BriviRen.WSProxy.WcfPurchaseService.itemVO)item.itemVO).itemNameEn);
                    if (item.itemVO.currentPrice != null)
                    {
                        sheet[rowIndex, 3].SetValue(item.itemVO.currentPrice.price);
                        // Format sections are positive;negative;zero, so 1234567 shows as
                        // "1,234,567", -5 as "-5" and 0 as "-".
                        sheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                        itemPrice = item.itemVO.currentPrice.price;
                    }
                }
                sheet[rowIndex, 4].SetValue(item.doCreatedDates);
                sheet[rowIndex, 5].SetValue(item.doQuantity);
                sheet[rowIndex, 6].SetValue(item.quantity);
                sheet[rowIndex, 7].SetValue(item.GapQty);
                // Line amount is received quantity times the item's current price, for example 3 ×
                // 12000 = 36000.
                sheet[rowIndex, 8].SetValue(item.quantity * itemPrice);
                sheet[rowIndex, 8].NumberFormat = "#,##0;-#,##0;-";
                sheet[rowIndex, 9].SetValue(counterCodeName);
                sheet[rowIndex, 10].SetValue(item.note);
                sheet[rowIndex, 11].SetValue(item.asnNumbers);
                // The range string uses rowIndex + 1 because A1 notation is one-based: the first
                // item at rowIndex 1 formats "A2:L2", the second "A3:L3", each copying formats
                // from template row 2.
                sheet[string.Format(exportRetailRange, rowIndex + 1)].CopyFrom(
                    exportFormat, PasteSpecial.NumberFormats | PasteSpecial.Borders | PasteSpecial.Formats | PasteSpecial.Comments);
                rowIndex++;
            }
        }

        /// <summary>
        /// Pharmacy layout, eleven columns A to K; unlike retail, it writes both item names, the
        /// invoice number and delivery date, and prices from the receipt line rather than the
        /// item's current price.
        /// </summary>
        private void AddDataToWorksheet4Pharmacy(Worksheet sheet)
        {
            int rowIndex = 1;
            foreach (var item in GoodsReceiptDetailList)
            {
                decimal itemPrice = 0;
                sheet[rowIndex, 0].SetValue(item.sku);

                if (item.itemVO != null)
                {
                    sheet[rowIndex, 1].SetValue(((BriviRen.WSProxy.WcfPurchaseService.itemVO)item.itemVO).upc);
                    sheet[rowIndex, 2].SetValue(((BriviRen.WSProxy.WcfPurchaseService.itemVO)item.itemVO).itemNameVn);
                    sheet[rowIndex, 3].SetValue(((BriviRen.WSProxy.WcfPurchaseService.itemVO)item.itemVO).itemNameEn);
                }
                //item.price is price per one item
                sheet[rowIndex, 7].SetValue(item.price);
                sheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                // The line's own price feeds the amount, so pharmacy amounts do not depend on
                // itemVO being present.
                itemPrice = item.price;
                sheet[rowIndex, 4].SetValue(item.invoiceNo);
                // The delivery date and its day/month/year format are written only when the
                // Specified flag marks it as set; otherwise the cell stays blank.
                if (item.deliveredDateSpecified)
                {
                    sheet[rowIndex, 5].SetValue(item.deliveredDate);
                    sheet[rowIndex, 5].NumberFormat = "dd/MM/yyyy";
                }
                sheet[rowIndex, 6].SetValue(item.quantity);
                sheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                sheet[rowIndex, 8].SetValue(item.quantity * itemPrice);
                sheet[rowIndex, 8].NumberFormat = "#,##0;-#,##0;-";
                // Pharmacy rows take the counter name stored on each item, while retail rows all
                // use the receipt-level CounterCodeName.
                sheet[rowIndex, 9].SetValue(item.counterCodeName);
                sheet[rowIndex, 10].SetValue(item.note);
                // Same one-based conversion as the retail writer, over columns A to K.
                sheet[string.Format(exportPharmacyRange, rowIndex + 1)].CopyFrom(
                    exportFormat, PasteSpecial.NumberFormats | PasteSpecial.Borders | PasteSpecial.Formats | PasteSpecial.Comments);
                rowIndex++;
            }
        }

        /// <summary>
        /// Passes a snapshot array of the current items and the counter name to the shared
        /// discrepancy report utility.
        /// </summary>
        public void DisplayDiscrepancyExcel()
        {
            #region Call Function Export Discrepancy excel Utility
            MivoLix.Utilities.DiscrepancyReportUtilities.ExportDiscrepancyExcel(GoodsReceiptDetailList.ToArray(),counterCodeName);
            #endregion
        }


        /// <summary>
        /// Loads the given template into a workbook after checking the file exists; a missing file
        /// shows a warning, and any exception is logged without the UI policy.
        /// </summary>
        private void FillDatatoExcel(string pTemplate)
        {
            try
            {
                if (!System.IO.File.Exists(pTemplate))
                {
                    DialogHelper.DialogHelper.ShowWarningMessage("Cannot Find template ReceptionReport");
                    return;
                }
                Workbook workbook = new Workbook();
                workbook.LoadDocument(pTemplate);
                Worksheet worksheet = workbook.Worksheets[0];
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception on thread export goodsreceipt list to excel, exception{0}", ex.ToString()), "General", 1);
            }

        }

        #region Validation administrative ability
        /// <summary>
        /// Backing field for CanViewDiscrepancyReport; it is only set in the receipt constructor,
        /// when a security service exists.
        /// </summary>
        private bool _canViewDiscrepancyreport;
        #endregion
        #endregion
        #region Validate
        #region CanViewDiscrepancyReport
        /// <summary>
        /// Validation authorization to the view Discrepancy Report function
        /// </summary>
        public bool CanViewDiscrepancyReport
        {
            get
            {
                return _canViewDiscrepancyreport;
            }
            set
            {
                _canViewDiscrepancyreport = value;
                NotifyOfPropertyChange(() => CanViewDiscrepancyReport);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Check allow close windows when processing
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            // While an export runs, closing needs confirmation; answering No never invokes the
            // callback, so the tab stays open.
            if (exporting)
            {
                if (DialogHelper.DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Aborting raises ThreadAbortException in DoExportGoodsReceipt, whose handler
                    // returns without resetting IsBusy or exporting, and only then does the base
                    // close proceed.
                    newExportThread.Abort();
                    base.CanClose(callback);
                }
            }
            else
            {
                base.CanClose(callback);
            }
        }
    }
}
