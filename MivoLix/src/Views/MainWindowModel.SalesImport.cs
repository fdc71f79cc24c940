/*
 * Imports a sales workbook that the user picks: sheets are read by position into sale receipts
 * with their items, payments and gift certificates, and every bad cell is collected into one
 * shared error list. Each cell goes through CheckCellData, which picks a type from the column
 * header and returns either a parsed value or an error record; the sheet parsers copy good values
 * into the service objects and add errors to the list. If any error was collected, DoImport shows
 * them all in a dialog and sends nothing. Otherwise it starts up to three tasks, one per list,
 * which call the sale service record by record and write failure text into their own
 * StringBuilder. A success message appears only when every builder stays blank after all tasks
 * end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq; 
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.ComponentModel.Composition;
using System.Security;
using System.ServiceModel;
using System.Windows.Media;
using Caliburn.Micro;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using ExceptionHandling = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using DevExpress.Xpf.Bars;
using Newtonsoft.Json.Linq;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.Cache;
using BriviRen.Security;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.SaleServices; 
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;

using MivoLix.Views.Common;

using SpreadsheetGear;
using SpreadsheetGear.Data;
using DevExpress.Xpf.Grid;

namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell, IHandle<object>
    {
        /// <summary>
        /// Do the importing task
        /// </summary>
        public void DoImport()
        {
            // Leaves before any dialog opens when importing is not currently allowed.
            if (CanImportSalesList == false) return;

            // The language resource is looked up by tag to get the localized text for every
            // message this method shows.
            XmlDataProvider languageDataProvider = (XmlDataProvider)Application.Current.Resources["Language"];
            string strContent = string.Empty;
            string strCaption = string.Empty;
            try
            {
                // The dialog filter restricts the picker to Excel workbooks; the chosen path is
                // read from FileName after the dialog closes.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx;.xls"; // Required file extension 
                openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx"; // Optional file extensions
                // GetValueOrDefault turns a null dialog result into false, so reulstBoolean always
                // has a value and the Value read below cannot throw; cancelling the dialog simply
                // skips the import.
                bool? reulstBoolean = DialogHelper.ShowOpenFileDialog(openFileDialog).GetValueOrDefault();
                MivoLix.App._fpreset();
                if (reulstBoolean.Value)
                {
					// GetDataSet turns each worksheet into one DataTable, in sheet order;
					// FormattedText makes cells hold their displayed text, so CheckCellData parses
					// numbers and dates from strings. The parsers look columns up by header text
					// and number data rows from 2, which assumes the first sheet row is the
					// header.
					IWorkbook workbook = Factory.GetWorkbook(openFileDialog.FileName);
					DataSet data = workbook.GetDataSet(GetDataFlags.FormattedText);
					// Each list stays null when its sheet is absent; a null list later means no
					// task is started for it.
					List<saleReceiptVO> saleReceiptLst = null;
					List<paymentVO> paymentLst = null;
					List<giftCertificateVO> giftCertificateLst = null;
					// Shared by all four sheet parsers, which only append to it; its count decides
					// whether anything is sent to the service.
					List<ErrorImportFile> errorList = new List<ErrorImportFile>();

					try
					{
						// Sheets are identified by position, not by name: 0 receipts, 1 receipt
						// items, 2 payments, 3 gift certificates, and any later sheet is ignored.
						// The ascending order matters, because cases 1 and 2 attach their rows to
						// saleReceiptLst, which case 0 must fill first. Sheets are passed as i + 1
						// so that error records carry 1-based sheet numbers.
						for (int i = 0; i < data.Tables.Count; i++)
						{
							DataTable dataTable = data.Tables[i];

							switch (i)
							{
								case 0:
									//Is sheet SaleRceipt
									saleReceiptLst = this.ParseSaleReceipt(dataTable, errorList, i + 1);
									break;
								case 1:
									//parse SaleReceiptDetail Sheet
									this.ParseSaleReceipDetail(dataTable, saleReceiptLst,
																									errorList, i + 1);
									break;
								case 2:
									paymentLst = this.ParsePayment(dataTable, saleReceiptLst,
																							errorList, i + 1);
									break;
								case 3:
									giftCertificateLst = this.ParseGiftCertificate(dataTable, errorList, i + 1);
									break;
							}
						}
					}
					catch (Exception ex)
					{
						// The detail and payment parsers log and rethrow, so their failures land
						// here too. After this handler the flow does not return; it goes on to the
						// error check below with whatever lists were filled before the throw.
						this.m_logWriter.Write(string.Format("An exception was thrown while parsing [{0}] file, exception [{1}]", openFileDialog.FileName, ex.ToString()), "General", 3);
						// Localized text for the parse failure, shown as an error dialog right
						// after.
						strContent = LanguageDOM.GetLanguageInstance(languageDataProvider).GetLanguageByTagName("Message_Parsing_File_Error");
						strCaption = LanguageDOM.GetLanguageInstance(languageDataProvider).GetLanguageByTagName("Message_ErrorCaption");
						DialogHelper.ShowErrorMessage(strContent);
					}

					//import errors
					if (errorList.Count() > 0)
					{
						// Any single cell error stops the whole import before a service call is
						// made: the errors are shown together and the method returns, so no part
						// of the file is sent.
						ErrorImportDlgModel dlgModel = new ErrorImportDlgModel(errorList);

						WindowManager.ShowDialog(dlgModel);
						return;
					}

                    // Cleared below as soon as any task reports a failure text.
                    bool isSucceed = true;
                    // One slot per list, with indexes matching sbLst: 0 receipts, 1 stand-alone
                    // payments, 2 gift certificates. Payments linked to a receipt travel inside
                    // that receipt, not in slot 1.
                    Task[] threads = new Task[3];
					// saleReceiptLst, paymentLst, giftCertificateLst
					var sbLst = new StringBuilder[] { new StringBuilder(), new StringBuilder(), new StringBuilder() };
					// Each task gets an ArrayList of [list, builder]; ThreadProc picks its service
					// call from the list's runtime type, and each builder is written by one task
					// only.
					if (saleReceiptLst != null)
					{
						ArrayList threadParams = new ArrayList();
						threadParams.Add(saleReceiptLst);
						threadParams.Add(sbLst[0]);
						// The ArrayList is passed as the task's state object, matching
						// ThreadProc's object parameter.
						threads[0] = new Task(this.ThreadProc, threadParams);
						threads[0].Start();
					}
					if (paymentLst != null)
					{
						ArrayList threadParams = new ArrayList();
						threadParams.Add(paymentLst);
						threadParams.Add(sbLst[1]);
						threads[1] = new Task(this.ThreadProc, threadParams);
						threads[1].Start();
					}
					if (giftCertificateLst != null)
					{
						ArrayList threadParams = new ArrayList();
						threadParams.Add(giftCertificateLst);
						threadParams.Add(sbLst[2]);
						threads[2] = new Task(this.ThreadProc, threadParams);
						threads[2].Start();
					}
					// Drops the slots of absent lists so WaitAll gets no null element. Example:
					// with receipts and gift certificates only, the array shrinks from 3 to 2
					// tasks; with no lists at all it is empty and the wait ends at once.
					threads = threads.Where(t => t != null).ToArray();
					// Blocks the calling thread until every task has ended, looping on a 100 ms
					// sleep plus a 100 ms wait. If a task faults, WaitAll throws and the outer
					// catch logs it, so no result message is shown.
					do
					{
						Thread.Sleep(100);
					} while (!Task.WaitAll(threads, 100));

					// Disposed only after all tasks have completed, which Dispose on a Task
					// requires.
					foreach (Task t in threads)
					{
						t.Dispose();
					}

					// The builders are read only after every task has ended, so no task is still
					// writing to them.
					foreach (var sb in sbLst)
					{
						// One dialog per builder with text, so up to three error messages can
						// follow each other, and they hold every failed record from that list.
						if (!string.IsNullOrWhiteSpace(sb.ToString()))
						{
							DialogHelper.ShowErrorMessage(sb.ToString());
                            isSucceed = false;
						}
					}

					//Success message
					if (isSucceed)
					{
						// Reached only when every list was sent without a single failed record.
						strContent = LanguageDOM.GetLanguageInstance(languageDataProvider).GetLanguageByTagName("Message_Import_File_Succeed");
						strCaption = LanguageDOM.GetLanguageInstance(languageDataProvider).GetLanguageByTagName("Message_InfoCaption");

                        DialogHelper.ShowInformationMessage(strContent);
					}
				}
			}
            catch (Exception ex)
            {
                // Anything thrown outside the parse block, for example opening the workbook or
                // waiting on the tasks, is only logged at level 4; the user sees no message.
                m_logWriter.Write(string.Format("MainViewModel::DoImport() throws exception [{0}]", ex.ToString()), "General", 4);
            }

        }

        /// <summary>
        /// A row counts as empty when it is null or every cell's text is blank after trimming;
        /// DBNull turns into an empty string, so cells with no value count as blank. Example: cells
        /// "", "  " and DBNull give true, while a single "0" gives false.
        /// </summary>
        private bool IsEmtyRow(DataRow row)
        {
            if (row == null) return true;
            for (var i = 0; i < row.ItemArray.Length; i++)
            {
                if (!String.IsNullOrEmpty(row.ItemArray[i].ToString().Trim()))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside '...' in a DataTable.Select filter:
        /// O'Brien becomes O''Brien. Null stays null, which string.Format writes as an empty
        /// string.
        /// </summary>
        private static string EscapeFilterValue(string p_strValue)
        {
            return p_strValue == null ? null : p_strValue.Replace("'", "''");
        }

        /// <summary>
        /// Appends "header: message" for one failed record to the task's builder, with "\n\r"
        /// before it when text is already there. Example: failures on receipts R1 and R2 give "R1:
        /// text\n\rR2: text". Anything thrown while building the text is logged at level 1 and
        /// swallowed, so that record's line may be partial or missing.
        /// </summary>
        private void ParseException(Exception p_Exception, ref StringBuilder p_strBuilder, string p_strMsgHeader)
        {
            try
            {
                string strMessage = p_Exception.Message;
                // Service business faults carry an error code in Detail, which is translated into
                // a localized message; any other exception type, including a plain FaultException,
                // gives null here and its own Message is used instead.
                FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException> faultException = p_Exception as FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException>;
                if (faultException != null)
                {
                    // The two branches differ only in the separator written before the header.
                    if (p_strBuilder.Length == 0)
                    {
                        p_strBuilder.Append(p_strMsgHeader + ": ");
                        p_strBuilder.Append(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultException.Detail.errorCode)));
                    }
                    else
                    {
                        p_strBuilder.Append("\n\r");
                        p_strBuilder.Append(p_strMsgHeader + ": ");
                        p_strBuilder.Append(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultException.Detail.errorCode)));
                    }
                }
                else
                {
                    if (p_strBuilder.Length == 0)
                    {
                        p_strBuilder.Append(p_strMsgHeader + ": ");
                        p_strBuilder.Append(strMessage);
                    }
                    else
                    {
                        p_strBuilder.Append("\n\r");
                        p_strBuilder.Append(p_strMsgHeader + ": ");
                        p_strBuilder.Append(strMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("MainViewModel::ParseException() throws exception [{0}]", ex.ToString()), "General", 1);
            }
        }
		/// <summary>
		/// Body of one import task. It makes its own service instance, so tasks share no service
		/// object, and sends each record with its own call; a failed record is written to the
		/// builder and the loop moves on to the next, so one bad record does not stop the rest.
		/// </summary>
		private void ThreadProc(Object p_Param)
		{
			ISSMSaleService saleService = new CALDAVIOSaleService();

			// Expects [list, builder]; these casts sit outside the try, so a different shape
			// faults the task, and the wait in DoImport then throws.
			var input = (ArrayList)p_Param;
			StringBuilder sb = (StringBuilder)input[1];

			try
			{
				
				// The list's runtime type picks the service call; a list of any other type sends
				// nothing and leaves the builder blank.
				if (input[0] is List<saleReceiptVO>)
				{
					foreach (saleReceiptVO salrcp in input[0] as List<saleReceiptVO>)
					{
						try
						{
							// Each receipt carries the items and linked payments that the detail
							// and payment parsers attached to it.
							saleService.addSalesReceiptDirect(salrcp);
						}
						catch (Exception ex)
						{
							// The receipt number becomes the header of the failure line, so the
							// user can tell which receipt was refused.
							this.ParseException(ex, ref sb, salrcp.receiptNumber);
						}
					}
				}
				else
				{
					if (input[0] is List<paymentVO>)
					{
						foreach (paymentVO paymentVO in input[0] as List<paymentVO>)
						{
							try
							{
								saleService.addPaymentDirect(paymentVO);
							}
							catch (Exception ex)
							{
								this.ParseException(ex, ref sb, paymentVO.paymentNumber);
							}
						}
					}
					else
					{
						if (input[0] is List<giftCertificateVO>)
						{
							foreach (giftCertificateVO giftCertVO in input[0] as List<giftCertificateVO>)
							{
								try
								{
									saleService.addGiftCertificateDirect(giftCertVO);
								}
								catch (Exception ex)
								{
									this.ParseException(ex, ref sb, giftCertVO.giftCertificateNumber);
								}
							}
						}
					}

				}

			}
			catch (Exception ex)
			{
				// Catches failures outside the per-record handlers; they are only logged, so the
				// builder may not show them.
				m_logWriter.Write(string.Format("MainViewModel::ThreadProc() throws exception [{0}]", ex.ToString()), "General", 1);
			}
		}
        /// <summary>
        /// Parse Sale Receipt sheet
        /// </summary>
        private List<saleReceiptVO> ParseSaleReceipt(DataTable p_dataTable, List<ErrorImportFile> p_errorList, int p_nSheetIndex)
        {
            // One receipt per non-empty row, in sheet order; cell errors go to p_errorList, and
            // the receipt is still added with those fields left unset.
            List<saleReceiptVO> saleReceiptLst = new List<saleReceiptVO>();
            
            var enumerator = p_dataTable.Rows.GetEnumerator();
            if (enumerator != null)
            {
                // Starts at 1 and is raised before use, so the first data row is reported as row
                // 2, the sheet row just under the header. Skipped empty rows are still counted, so
                // reported numbers keep matching the sheet: the fourth DataTable row is row 5.
                int nRowIndex = 1;
                string columnHeader = String.Empty;
                while (enumerator.MoveNext())
                {
                    DataRow row = (DataRow)enumerator.Current;
                    nRowIndex += 1;

                    // Don't handle empty row
                    if (this.IsEmtyRow(row))
                        continue; 

                    // Receipts whose cells failed are still added; they never reach the service,
                    // because any error stops DoImport first.
                    saleReceiptVO salrcp = new saleReceiptVO();

                    columnHeader = "Receipt No";
                    // CheckCellData fills the slot that matches the column kind; Receipt No is a
                    // required column, so a blank cell gives an error and not a null string.
                    ErrorImportFileWrapper objError = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError.ErrorValue == null)
                    {
                        salrcp.receiptNumber = objError.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError.ErrorValue);
                    }

                    // Store Code and Terminal Code are required as well; the rest of the text
                    // columns may be blank and then stay null.
                    columnHeader = "Store Code";
                    ErrorImportFileWrapper objError2 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError2.ErrorValue == null)
                    {
                        salrcp.storeCode = objError2.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError2.ErrorValue);
                    }

                    columnHeader = "Terminal Code";
                    ErrorImportFileWrapper objError3 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError3.ErrorValue == null)
                    {
                        salrcp.terminalCode = objError3.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError3.ErrorValue);
                    }

                    columnHeader = "Salesman Code";
                    ErrorImportFileWrapper objError4 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError4.ErrorValue != null)
                    {
                        p_errorList.Add(objError4.ErrorValue);
                    }

                    columnHeader = "Cashier Code";
                    ErrorImportFileWrapper objError5 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError5.ErrorValue == null)
                    {
                        salrcp.cashierCode = objError5.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError5.ErrorValue);
                    }

                    columnHeader = "Customer Code";
                    ErrorImportFileWrapper objError6 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError6.ErrorValue == null)
                    {
                        salrcp.customerCode = objError6.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError6.ErrorValue);
                    }

                    columnHeader = "Discount Amt On Bill";
                    ErrorImportFileWrapper objError7 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError7.ErrorValue == null)
                    {
                        // The Specified flag is set only when a number was read, so a blank cell
                        // leaves the field unset and not zero: blank gives false, "12.5" gives
                        // true with discount 12.5.
                        salrcp.discountSpecified = objError7.DecimalValue.HasValue;
                        if (salrcp.discountSpecified)
                            salrcp.discount = objError7.DecimalValue.Value;
                    }
                    else
                    {
                        p_errorList.Add(objError7.ErrorValue);
                    }

                    // The same pattern as the discount: a flag plus a value, set only when the
                    // cell held a number.
                    columnHeader = "Subtotal";
                    ErrorImportFileWrapper objError8 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError8.ErrorValue == null)
                    {
                        salrcp.subTotalSpecified = objError8.DecimalValue.HasValue;
                        if (salrcp.subTotalSpecified)
                            salrcp.subTotal = objError8.DecimalValue.Value;
                    }
                    else
                    {
                        p_errorList.Add(objError8.ErrorValue);
                    }

                    columnHeader = "Total";
                    ErrorImportFileWrapper objError9 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError9.ErrorValue == null)
                    {
                        salrcp.totalSpecified = objError9.DecimalValue.HasValue;
                        if (salrcp.totalSpecified)
                            salrcp.total = objError9.DecimalValue.Value;
                    }
                    else
                    {
                        p_errorList.Add(objError9.ErrorValue);
                    }

                    columnHeader = "Transaction No";
                    ErrorImportFileWrapper objError10 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError10.ErrorValue != null)
                    {
                        p_errorList.Add(objError10.ErrorValue);
                    }

                    columnHeader = "Tax";
                    ErrorImportFileWrapper objError11 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError11.ErrorValue == null)
                    {
                        salrcp.taxSpecified = objError11.DecimalValue.HasValue;
                        if (salrcp.taxSpecified)
                            salrcp.tax = objError11.DecimalValue.Value;
                    }
                    else
                    {
                        p_errorList.Add(objError11.ErrorValue);
                    }

                    columnHeader = "Approved From";
                    ErrorImportFileWrapper objError12 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError12.ErrorValue == null)
                    {
                        salrcp.approvedFrom = objError12.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError12.ErrorValue);
                    }

                    // A blank date leaves createDateSpecified false; a date that does not parse is
                    // an error and not a blank.
                    columnHeader = "Create Date";
                    ErrorImportFileWrapper objError13 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError13.ErrorValue == null)
                    {
                        salrcp.createDateSpecified = objError13.DateTimeValue.HasValue;
                        if (salrcp.createDateSpecified)
                            salrcp.createDate = objError13.DateTimeValue.Value;
                    }
                    else
                    {
                        p_errorList.Add(objError13.ErrorValue);
                    }
                   
                    columnHeader = "Receipt Note";
                    ErrorImportFileWrapper objError14 = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, columnHeader), columnHeader);
                    if (objError14.ErrorValue == null)
                    {
                        salrcp.note = objError14.StringValue;
                    }
                    else
                    {
                        p_errorList.Add(objError14.ErrorValue);
                    }

                    // Added in sheet order; the item and payment parsers later match on
                    // receiptNumber, so duplicate receipt numbers get the same rows.
                    saleReceiptLst.Add(salrcp);
                    
                }
            }

            return saleReceiptLst;
        }

        /// <summary>
        /// Attaches item rows to receipts already parsed: for each receipt it selects the rows
        /// whose Receipt No equals that receipt's number and builds one item per row. Item rows
        /// whose receipt number appears in no receipt are never read, so they are not checked for
        /// errors either. With no receipts it returns at once.
        /// </summary>
        private void ParseSaleReceipDetail(DataTable p_dataTable, List<saleReceiptVO> p_saleReceiptLst, List<ErrorImportFile> p_errorList, int p_nSheetIndex)
        {
            if (p_saleReceiptLst == null || p_saleReceiptLst.Count() == 0)
                return;

            try
            {
                var enumerator = p_dataTable.Rows.GetEnumerator();

                if (p_saleReceiptLst != null && p_dataTable != null)
                {
                    foreach (saleReceiptVO receipt in p_saleReceiptLst)
                    {
                        // A receipt with a null number gives an empty value, so it matches rows
                        // whose Receipt No is empty text. Select throws when the sheet has no
                        // Receipt No column; the catch below logs and rethrows, and DoImport then
                        // shows its parse error message.
                        string expression = string.Format("[Receipt No] = '{0}'", EscapeFilterValue(receipt.receiptNumber));
                        DataRow[] foundRows;

                        foundRows = p_dataTable.Select(expression);
                        // A receipt with no matching rows keeps a null item list.
                        if (foundRows.Count() > 0)
                        {
                            // Sized to the number of matched rows, so index i below always fits.
                            if (receipt.saleReceiptItemList == null)
                                receipt.saleReceiptItemList = new saleReceiptItemVO[foundRows.Count()];

                            for (int i = 0; i < foundRows.Count(); i++)
                            {
                                saleReceiptItemVO item = new saleReceiptItemVO();
                                string columnHeader = string.Empty;
                                ErrorImportFileWrapper objError = null;

                                columnHeader = "Item No";
                                // Rows.IndexOf gives the row's 0-based place in the table; adding
                                // 2 turns it into the sheet row under the header. Example: index 0
                                // is reported as row 2, the same numbering as ParseSaleReceipt.
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                    item.sku = objError.StringValue;
                                else
                                    p_errorList.Add(objError.ErrorValue);

                                columnHeader = "Item Name";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                    item.description = objError.StringValue;
                                else
                                    p_errorList.Add(objError.ErrorValue);

                                columnHeader = "Qty";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.quantitySpecified = objError.DecimalValue.HasValue;
                                    if (item.quantitySpecified)
                                        item.quantity = objError.DecimalValue.Value;
                                }
                                else
                                    p_errorList.Add(objError.ErrorValue);

                                columnHeader = "Sales Price VND";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.priceVndSpecified = objError.DecimalValue.HasValue;
                                    if (item.priceVndSpecified)
                                        item.priceVnd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Sales Price USD";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.priceUsdSpecified = objError.DecimalValue.HasValue;
                                    if (item.priceUsdSpecified)
                                        item.priceUsd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Cost VND";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.costVndSpecified = objError.DecimalValue.HasValue;
                                    if (item.costVndSpecified)
                                        item.costVnd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Cost USD";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.costUsdSpecified = objError.DecimalValue.HasValue;
                                    if (item.costUsdSpecified)
                                        item.costUsd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Original Price VND";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.orgPriceVndSpecified = objError.DecimalValue.HasValue;
                                    if (item.orgPriceVndSpecified)
                                        item.orgPriceVnd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Original Price USD";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.orgPriceUsdSpecified = objError.DecimalValue.HasValue;
                                    if (item.orgPriceUsdSpecified)
                                        item.orgPriceUsd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Change Price VND";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.changePriceVndSpecified = objError.DecimalValue.HasValue;
                                    if (item.changePriceVndSpecified)
                                        item.changePriceVnd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Change Price USD";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.changePriceUsdSpecified = objError.DecimalValue.HasValue;
                                    if (item.changePriceUsdSpecified)
                                        item.changePriceUsd = objError.DecimalValue.Value;
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                // Discount Type is read only when the discount holds a number;
                                // with a blank discount the type cell is never checked, even if it
                                // holds text that would not parse.
                                columnHeader = "Discount";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.discountSpecified = objError.DecimalValue.HasValue;
                                    if (item.discountSpecified)
                                    {
                                        item.discount = objError.DecimalValue.Value;

                                        columnHeader = "Discount Type";
                                        objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                        if (objError.ErrorValue == null)
                                        {
                                            // The type must be a whole number; "1.0" fails in
                                            // CheckCellData and is reported as invalid.
                                            item.discountTypeSpecified = objError.IntValue.HasValue;
                                            if(item.discountTypeSpecified)
                                                item.discountType = objError.IntValue.Value;
                                        }
                                        else
                                        {
                                            p_errorList.Add(objError.ErrorValue);
                                        }
                                    }
                                }
                                else
                                {
                                    p_errorList.Add(objError.ErrorValue);
                                }

                                columnHeader = "Subtotal";
                                objError = this.CheckCellData(p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, p_dataTable.TableName, ImportCellText(foundRows[i], columnHeader), columnHeader);
                                if (objError.ErrorValue == null)
                                {
                                    item.subTotalSpecified = objError.DecimalValue.HasValue;
                                    if (item.subTotalSpecified)
                                        item.subTotal = objError.DecimalValue.Value;
                                }
                                else
                                    p_errorList.Add(objError.ErrorValue);

                                // Filled in the order Select returned the rows.
                                receipt.saleReceiptItemList[i] = item;
                            }
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // Logged here and rethrown, so DoImport's parse handler shows the error to the
                // user.
                m_logWriter.Write(string.Format("MainViewModel::ParseSaleReceiptDetail(), exception [{0}]", ex.ToString()), "General", 3);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the payment sheet in two passes. Rows whose Ref Doc No names a parsed receipt go
        /// into that receipt's paymentList; rows with a blank Ref Doc No and a Payment Type other
        /// than "0" form the returned list. Rows with empty Payment No text, and rows naming a
        /// receipt absent from the receipt sheet, fall into neither group.
        /// </summary>
        private List<paymentVO> ParsePayment(DataTable p_dataTable, List<saleReceiptVO> p_saleReceiptLst, List<ErrorImportFile> p_errorList, int p_nSheetIndex)
        {
            List<paymentVO> paymentLst = new List<paymentVO>();
            try
            {
                var enumerator = p_dataTable.Rows.GetEnumerator();

                if (p_dataTable != null)
                {
                    DataRow[] foundRows = null;

                    //Payment of the Sale Receipts
                    if (p_saleReceiptLst != null && p_saleReceiptLst.Count()!=0)
                    {
                        foreach (saleReceiptVO receipt in p_saleReceiptLst)
                        {
                            // Linked rows need a Payment No that is not empty text and a matching
                            // receipt number; their Payment Type is not filtered.
                            string expression = string.Format("[Payment No] <> '' and [Ref Doc No] = '{0}'", EscapeFilterValue(receipt.receiptNumber));
                            foundRows = p_dataTable.Select(expression);

                            if (foundRows != null && foundRows.Count() > 0)
                            {
                                if (receipt.paymentList == null)
                                    receipt.paymentList = new paymentVO[foundRows.Count()];

                                for (int i = 0; i < foundRows.Count(); i++)
                                {
                                    // Row numbers follow the same index + 2 rule as the receipt
                                    // items.
                                    paymentVO payment = DataRowToPayment( p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, 
                                                                            p_dataTable.TableName, foundRows[i], p_errorList);
                                    receipt.paymentList[i] = payment;
                                }

                            }
                        }
                    }

                    //Payments without Sale Receipts
                    foundRows = p_dataTable.Select("[Payment No] <> '' and [Payment Type] <> '0' and ([Ref Doc No] is null or [Ref Doc No] = '')");
                    // The cells hold formatted text, so the Payment Type test compares strings: a
                    // cell showing "0" is left out, while "00" is kept. Ref Doc No counts as blank
                    // both when it is null and when it is empty text.
                    for (int i = 0; i < foundRows.Count(); i++)
                    {
                        paymentVO payment = DataRowToPayment( p_nSheetIndex, p_dataTable.Rows.IndexOf(foundRows[i]) + 2, 
                                                                    p_dataTable.TableName, foundRows[i], p_errorList);
                        paymentLst.Add(payment);
                    }
                    
                }//End if


            }
            catch (Exception ex)
            {
                // Logged and rethrown so that DoImport shows its parse error message.
                m_logWriter.Write(string.Format("MainViewModel::ParsePayment(), exception [{0}]", ex.ToString()), "General", 3);
                throw ex;
            }
            // Only the stand-alone payments; the linked ones are sent inside their receipts by the
            // receipt task.
            return paymentLst;
        }

        /// <summary>
        /// Columns of the bill workbook that hold numbers, whole numbers or dates; every other
        /// column is text. The key columns of each sheet must not be blank.
        /// </summary>
        private static readonly string[] s_ImportDecimalColumns = { "Discount Amt On Bill", "Subtotal", "Total", "Tax", "Qty",
                                                                     "Sales Price VND", "Sales Price USD", "Cost VND", "Cost USD",
                                                                     "Original Price VND", "Original Price USD", "Change Price VND",
                                                                     "Change Price USD", "Discount", "Amount" };
        /// <summary>
        /// Whole-number columns, parsed with the invariant culture only.
        /// </summary>
        private static readonly string[] s_ImportIntColumns = { "Discount Type", "Payment Type", "Status" };
        /// <summary>
        /// Date columns; these are the only columns whose value lands in DateTimeValue.
        /// </summary>
        private static readonly string[] s_ImportDateColumns = { "Create Date", "Payment Date", "Valid From", "Valid To" };
        /// <summary>
        /// Membership is by header text alone, so one entry applies to every sheet that has that
        /// column: Store Code is required in the receipt, payment and gift certificate sheets
        /// alike.
        /// </summary>
        private static readonly string[] s_ImportRequiredColumns = { "Receipt No", "Store Code", "Terminal Code", "Item No",
                                                                      "Payment No", "Gift Certificate No" };

        /// <summary>
        /// Checks one cell of the bill workbook against the kind of its column. The wrapper holds
        /// the parsed value in the slot of that kind (null for a blank optional cell), or an
        /// ErrorValue naming the sheet, row and column when the cell is blank in a key column or
        /// does not parse. Numbers are read in the current culture, then in the invariant one;
        /// dates as dd/MM/yyyy [HH:mm:ss], then in the current culture.
        /// </summary>
        private ErrorImportFileWrapper CheckCellData(int p_nSheetIndex, int p_nRowIndex, string p_strSheetName, string p_strValue, string p_strColumnHeader)
        {
            ErrorImportFileWrapper wrapper = new ErrorImportFileWrapper();
            // Null and whitespace-only cells both become "", so "   " counts as blank.
            string value = p_strValue == null ? string.Empty : p_strValue.Trim();
            string kindError = null;

            // A blank cell in an optional column returns a wrapper with every slot null and no
            // error, which makes callers leave the Specified flag false.
            if (value.Length == 0)
            {
                // Blank is tested before the kind, so a blank required cell gives REQUIRED and
                // never a parse error.
                if (s_ImportRequiredColumns.Contains(p_strColumnHeader))
                    kindError = BriviRen.Common.Model.ImportErrorCode.REQUIRED;
            }
            else if (s_ImportDecimalColumns.Contains(p_strColumnHeader))
            {
                decimal number;
                // NumberStyles.Number allows a sign, surrounding spaces, a decimal point and group
                // separators, but no currency symbol or exponent, so "$5" and "1E3" give
                // INVALID_NUMERIC. Example: "1,234.50" fails in a culture that uses comma decimals
                // but is read as 1234.50 by the invariant fallback.
                if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out number)
                    || decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                    wrapper.DecimalValue = number;
                else
                    kindError = BriviRen.Common.Model.ImportErrorCode.INVALID_NUMERIC;
            }
            else if (s_ImportIntColumns.Contains(p_strColumnHeader))
            {
                int number;
                // NumberStyles.Integer allows only a sign and surrounding spaces, so "1,000" and
                // "2.0" are both errors.
                if (int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
                    wrapper.IntValue = number;
                else
                    kindError = BriviRen.Common.Model.ImportErrorCode.INVALID_NUMERIC;
            }
            else if (s_ImportDateColumns.Contains(p_strColumnHeader))
            {
                DateTime date;
                // The exact patterns come first, so a day/month text that matches them is read
                // day-first whatever the machine culture is; the current-culture parse only
                // handles other layouts.
                if (DateTime.TryParseExact(value, new[] { BriviRen.Framework.Constants.DATE_FULL_TIME, BriviRen.Framework.Constants.DATE_FULL_PATTERN }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date)
                    || DateTime.TryParse(value, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date))
                    wrapper.DateTimeValue = date;
                else
                    kindError = BriviRen.Common.Model.ImportErrorCode.INVALID_DATE_TIME;
            }
            else
            {
                // Every column not listed above is free text, returned trimmed with no length
                // check; an unknown header lands here too.
                wrapper.StringValue = value;
            }

            // Exactly one of value or error is set; callers test ErrorValue first and then read
            // the slot for the column kind.
            if (kindError != null)
            {
                wrapper.ErrorValue = new ErrorImportFile
                {
                    Sheet = p_nSheetIndex,
                    SheetName = p_strSheetName,
                    RowError = p_nRowIndex,
                    ColError = p_strColumnHeader,
                    KindError = kindError,
                    ErrorImport = true
                };
            }
            return wrapper;
        }

        /// <summary>
        /// The text of a cell, or null when the sheet lacks the column or the cell is empty.
        /// </summary>
        private static string ImportCellText(DataRow p_row, string p_strColumnHeader)
        {
            // A sheet without the column gives null, which CheckCellData treats as blank: a
            // missing required column yields a REQUIRED error on every row, not an exception.
            // DBNull cells also give null.
            if (!p_row.Table.Columns.Contains(p_strColumnHeader) || p_row.IsNull(p_strColumnHeader))
                return null;
            // With FormattedText the cell value is the displayed text.
            return p_row[p_strColumnHeader].ToString();
        }

        /// <summary>
        /// Builds a payment from one row of the payment sheet; the row's payment type and amount
        /// become its single payment line. Cell errors go to p_errorList.
        /// </summary>
        private paymentVO DataRowToPayment(int p_nSheetIndex, int p_nRowIndex, string p_strSheetName, DataRow p_row, List<ErrorImportFile> p_errorList)
        {
            // Each field runs through CheckCellData, and Ref Doc No is not required, so
            // stand-alone payments pass. Payment No, Store Code and Terminal Code are required
            // here too.
            paymentVO payment = new paymentVO();
            paymentDetailVO detail = new paymentDetailVO();

            ErrorImportFileWrapper cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Payment No"), "Payment No");
            if (cell.ErrorValue == null) payment.paymentNumber = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Ref Doc No"), "Ref Doc No");
            if (cell.ErrorValue == null) payment.receiptNumber = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Store Code"), "Store Code");
            if (cell.ErrorValue == null) payment.storeCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Terminal Code"), "Terminal Code");
            if (cell.ErrorValue == null) payment.terminalCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Cashier Code"), "Cashier Code");
            if (cell.ErrorValue == null) payment.cashierCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Customer Code"), "Customer Code");
            if (cell.ErrorValue == null) payment.customerCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Payment For"), "Payment For");
            if (cell.ErrorValue == null) payment.paymentForCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Note"), "Note");
            if (cell.ErrorValue == null) payment.note = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Payment Date"), "Payment Date");
            if (cell.ErrorValue == null)
            {
                payment.paymentDateSpecified = cell.DateTimeValue.HasValue;
                if (payment.paymentDateSpecified)
                    payment.paymentDate = cell.DateTimeValue.Value;
            }
            else
                p_errorList.Add(cell.ErrorValue);

            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Amount"), "Amount");
            if (cell.ErrorValue == null)
            {
                payment.amountSpecified = cell.DecimalValue.HasValue;
                if (payment.amountSpecified)
                    payment.amount = cell.DecimalValue.Value;
                // Copied even when the amount is blank: then both flags are false and
                // detail.amount gets payment.amount's default, 0. Example: "250" gives payment and
                // detail both 250 with their flags true.
                detail.amountSpecified = payment.amountSpecified;
                detail.amount = payment.amount;
            }
            else
                p_errorList.Add(cell.ErrorValue);

            // Payment Type goes only onto the detail line, as paymentTypeId; payment itself gets
            // no type.
            cell = this.CheckCellData(p_nSheetIndex, p_nRowIndex, p_strSheetName, ImportCellText(p_row, "Payment Type"), "Payment Type");
            if (cell.ErrorValue == null)
            {
                detail.paymentTypeIdSpecified = cell.IntValue.HasValue;
                if (detail.paymentTypeIdSpecified)
                    detail.paymentTypeId = cell.IntValue.Value;
            }
            else
                p_errorList.Add(cell.ErrorValue);

            // These two cells skip CheckCellData: they are taken as-is and untrimmed, are null
            // when blank, and never produce errors.
            detail.paymentDetail = ImportCellText(p_row, "Payment Detail");
            detail.voucherGiftCode = ImportCellText(p_row, "Voucher Gift Code");
            // Each row yields exactly one payment line, holding the row's amount and type.
            payment.paymentDetailVOs = new paymentDetailVO[] { detail };
            return payment;
        }

        /// <summary>
        /// Parses the gift certificate sheet: one certificate per non-empty row, rows numbered
        /// from 2 as in the receipt sheet.
        /// </summary>
        private List<giftCertificateVO> ParseGiftCertificate(DataTable p_dataTable, List<ErrorImportFile> p_errorList, int p_nSheetIndex)
        {
            // Row numbers follow ParseSaleReceipt: counting starts at 1, rises before each row and
            // includes skipped empty rows.
            List<giftCertificateVO> giftCertificateLst = new List<giftCertificateVO>();
            int nRowIndex = 1;
            foreach (DataRow row in p_dataTable.Rows)
            {
                nRowIndex += 1;
                if (this.IsEmtyRow(row))
                    continue;

                giftCertificateVO gift = new giftCertificateVO();

                // Gift Certificate No and Store Code are required; Cashier Code may be blank.
                ErrorImportFileWrapper cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Gift Certificate No"), "Gift Certificate No");
                if (cell.ErrorValue == null) gift.giftCertificateNumber = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Store Code"), "Store Code");
                if (cell.ErrorValue == null) gift.storeCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Cashier Code"), "Cashier Code");
                if (cell.ErrorValue == null) gift.cashierCode = cell.StringValue; else p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Amount"), "Amount");
                if (cell.ErrorValue == null)
                {
                    gift.amountSpecified = cell.DecimalValue.HasValue;
                    if (gift.amountSpecified)
                        gift.amount = cell.DecimalValue.Value;
                }
                else
                    p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Status"), "Status");
                if (cell.ErrorValue == null)
                {
                    // Status has no Specified flag, so a blank cell leaves status at its default
                    // and looks the same as a cell that holds that default.
                    if (cell.IntValue.HasValue)
                        gift.status = cell.IntValue.Value;
                }
                else
                    p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Valid From"), "Valid From");
                if (cell.ErrorValue == null)
                {
                    // A blank Valid From or Valid To leaves its flag false; text that does not
                    // parse is reported as INVALID_DATE_TIME.
                    gift.validFromSpecified = cell.DateTimeValue.HasValue;
                    if (gift.validFromSpecified)
                        gift.validFrom = cell.DateTimeValue.Value;
                }
                else
                    p_errorList.Add(cell.ErrorValue);

                cell = this.CheckCellData(p_nSheetIndex, nRowIndex, p_dataTable.TableName, ImportCellText(row, "Valid To"), "Valid To");
                if (cell.ErrorValue == null)
                {
                    gift.validToSpecified = cell.DateTimeValue.HasValue;
                    if (gift.validToSpecified)
                        gift.validTo = cell.DateTimeValue.Value;
                }
                else
                    p_errorList.Add(cell.ErrorValue);

                // Added even when cells failed, like the receipts; DoImport's error check keeps
                // such certificates from being sent.
                giftCertificateLst.Add(gift);
            }
            return giftCertificateLst;
        }
    }
}
