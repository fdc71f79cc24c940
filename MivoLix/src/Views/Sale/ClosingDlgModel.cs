/*
 * Exports a shift-end or day-end closing report to an Excel file and records the closing time
 * against the current login in user_log_tbl. The bound EndOfDay flag and the selected from/to
 * hours and minutes decide the suggested file name and the time window passed to
 * ClosingReportService. StartReport asks for a path, closes the dialog, then runs that service and
 * the closing-time record on a background thread. The three user_log_tbl methods match rows by
 * login date, user name, store and terminal, and each calls
 * SQLConnectionManager.CloseSharedConnections whether or not its query failed. FillData writes
 * report lines into the first worksheet, grouped by receipt, then adds subtotal and grand-total
 * rows, styles them and saves the workbook.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Report;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.Transformer.Report.DTO;
using System.Drawing;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using BriviRen.Services.LocalService.Models;
using BriviRen.Security;
using BriviRen.Services.UserServices;
using DevExpress.Spreadsheet.Export;
using System.Windows.Forms;
using System.IO;
using BriviRen.Language;
using Framework = BriviRen.Framework;

#endregion



namespace MivoLix.Views.Sale
{
    public partial class ClosingDlgModel : MDITabViewBase<ISSMBussinessService>
    {
        #region Constructors

        /// <summary>
        /// The dialog starts in shift-closing mode; RadioButtonClick(2) switches it to end-of-day.
        /// </summary>
        public ClosingDlgModel()
        {
            EndOfDay = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Backing field for EndOfDay, which decides the file-name prefix in StartReport.
        /// </summary>
        bool _isEndOfDay;

        public bool EndOfDay
        {
            get { return _isEndOfDay; }
            set
            {
                _isEndOfDay = value;
                NotifyOfPropertyChange(() => EndOfDay);
            }
        }

        /// <summary>
        /// Builds a new 24-item list, 0 to 23, on every read, so each binding gets its own copy.
        /// </summary>
        public BindableCollection<int> Hours
        {
            get
            {
                var rs = new List<int>();
                for (var i = 0; i <= 23; i++)
                {
                    rs.Add(i);
                }
                return new BindableCollection<int>(rs);
            }
        }

        /// <summary>
        /// Builds a new 60-item list, 0 to 59, on every read.
        /// </summary>
        public BindableCollection<int> Minutes
        {
            get
            {
                var rs = new List<int>();
                for (var i = 0; i < 60; i++)
                {
                    rs.Add(i);
                }
                return new BindableCollection<int>(rs);
            }
        }

        /// <summary>
        /// The four selections below raise no change notification and are not checked against each
        /// other; StartReport joins each hour and minute as "hour:minute" with no zero padding, so
        /// hour 9 and minute 5 become "9:5".
        /// </summary>
        public int SelectedFromHour { get; set; }

        public int SelectedFromMinute { get; set; }

        public int SelectedToHour { get; set; }

        public int SelectedToMinute { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Only 1 and 2 change the mode; any other number leaves EndOfDay as it was.
        /// </summary>
        public void RadioButtonClick(int number)
        {
            switch (number)
            {
                case 1:
                    {
                        EndOfDay = false;
                        break;
                    }
                case 2:
                    {
                        EndOfDay = true;
                        break;
                    }
            }
        }

        public void StartReport()
        {
            string fileName = string.Empty;
            // Three placeholders: the mode prefix, the day as ddMMyyyy, and the user's display
            // name.
            var time = "{0}_{1}_{2}";
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.DefaultExt = ".xlsx";
            dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
            // The suggested name uses CurrentUser.Name from the container's security service,
            // while the background work below reads the base class's securityService.
            var userServices = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            var userName = userServices.CurrentUser.Name;
            if (EndOfDay == false)
            {
                dlg.FileName = string.Format(time, "CuoiCa", DateTime.Now.Date.ToString("ddMMyyyy"), userName);
            }
            else
            {
                dlg.FileName = string.Format(time, "CuoiNgay", DateTime.Now.Date.ToString("ddMMyyyy"), userName);
            }
            // Nothing happens unless the dialog returns true; both cancel (false) and null leave
            // the report unstarted.
            bool? showDialog = DialogHelper.ShowSaveFileDialog(dlg);
            if (showDialog == true)
            {
                // The dialog closes before the work starts, and fileName is copied into a local so
                // the thread captures the chosen path.
                Close();
                fileName = dlg.FileName;
                new System.Threading.Thread(() =>
                 {
                     // The report date is taken when the thread runs, and the time window is the
                     // two "hour:minute" strings built from the selections.
                     ClosingReportService cc = new ClosingReportService(fileName,
                                                                     DateTime.Now.Date,
                                                                    SelectedFromHour + ":" + SelectedFromMinute,
                                                                    SelectedToHour + ":" + SelectedToMinute,
                                                                    securityService.CurrentUser.Name, securityService.CurrentUser.LoginDateTime, Config.GetInstance.Store.ID,
                                                                     Config.GetInstance.Terminal.ID);
                     // The closing time goes on the user_log_tbl row of this log-in, found by the
                     // id RecordLoginDateTime gave it, as the log-out time does.
                     CALDAVIOUserInfoProvider.RecordClosingDateTime(securityService.CurrentUser.UserLogId, securityService.CurrentUser.UserName, DateTime.Now);
                 }).Start();
            }
        }

        /// <summary>
        /// Returns true when this login, at this store and terminal, already has a row with a
        /// closing time; any exception is logged and yields false.
        /// </summary>
        public bool IsClosingTimeReportExist()
        {
            bool isExist = false;
            try
            {
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var list_user_log_tbl = entity.user_log_tbl.Where(u => u.login_date == securityService.CurrentUser.LoginDateTime
                                                            && u.user_name == securityService.CurrentUser.UserName
                                                                               && u.store_code == Framework.Config.GetInstance.Store.ID
                                                                               && u.teminal_code == Framework.Config.GetInstance.Terminal.ID
                                                                                 && u.closing_time.HasValue == true);
                    // Count() is what runs the query; one or more matches counts as existing.
                    if (list_user_log_tbl != null && list_user_log_tbl.Count() > 0)
                    {
                        isExist = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in AddNew_TimeClosing_WhenFinishedClosingReport {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            // Outside the try, so shared connections are closed on both the success and the
            // exception path.
            SQLConnectionManager.CloseSharedConnections();
            return isExist;
        }

        /// <summary>
        /// Stamps the current time on the first user_log_tbl row of this login that has no closing
        /// time yet. It returns false when no such row exists or saving throws.
        /// </summary>
        public bool UpdateClosingTimeForClosingReport()
        {
            bool isSuccess = false;
            try
            {
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var list_user_log_tbl = entity.user_log_tbl.Where(u => u.login_date == securityService.CurrentUser.LoginDateTime
                                                            && u.user_name == securityService.CurrentUser.UserName
                                                                               && u.store_code == Framework.Config.GetInstance.Store.ID
                                                                               && u.teminal_code == Framework.Config.GetInstance.Terminal.ID
                                                                                 && u.closing_time.HasValue == false);
                    if (list_user_log_tbl != null && list_user_log_tbl.Count() > 0)
                    {
                        // If several open rows match, only the first one returned is updated.
                        var objUPDATE = list_user_log_tbl.FirstOrDefault();
                        objUPDATE.closing_time = DateTime.Now;
                        entity.SaveChanges();
                        isSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Logger.Write(string.Format("An Exception in AddNew_TimeClosing_WhenFinishedClosingReport {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            SQLConnectionManager.CloseSharedConnections();
            return isSuccess;
        }

        /// <summary>
        /// Inserts a separate user_log_tbl row whose login date and closing time are both the
        /// current time, tagged with store, terminal and user name. Failures are only logged.
        /// </summary>
        public void AddNew_TimeClosing_WhenFinishedClosingReport()
        {
            try
            {
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var newEntity = entity.user_log_tbl;
                    var user = entity.user_log_tbl.Create();
                    user.store_code = Framework.Config.GetInstance.Store.ID;
                    user.teminal_code = Framework.Config.GetInstance.Terminal.ID;
                    user.user_name = base.securityService.CurrentUser.UserName;
                    user.closing_time = DateTime.Now;
                    user.login_date = DateTime.Now;
                    newEntity.Add(user);
                    entity.SaveChanges();
                }
            }
            catch (Exception e)
            {
                Logger.Write(string.Format("An Exception in AddNew_TimeClosing_WhenFinishedClosingReport {0}\n{1}",
                                                                                                                                       e.Message, e.StackTrace), "General");
            }
            SQLConnectionManager.CloseSharedConnections();
        }
        /// <summary>
        /// báo cáo không có đơn không có giá trị thì không xuất
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="list"></param>
        /// <param name="entity"></param>
        private static void FillData(Workbook workbook, List<ClosingReportDTO> list, RmsEntities entity, string fileName)
        {
            // Lines are ordered by date before the customer join, so receipts appear in time
            // order.
            var listResult = list.OrderBy(x => x.Date);

            var SumFormula = string.Empty;
            List<string> listB = new List<string>();
            SumFormula = "=Sum(";
            var staffs = entity.staff_tbl;
            var sales = entity.sale_receipt_detail_tbl;
            var customerTbl = entity.customer_tbl;
            var items = entity.item_tbl;
            // Left join on customer code: a known customer shows as "code - full name" with tel_2
            // as phone; otherwise the line's own CustomerInfo is shown and the phone is empty.
            var details = from q in listResult
                         join c in customerTbl on q.CustomerCode equals c.customer_code into ql
                         from result in ql.DefaultIfEmpty()
                         select new ClosingReportDetailDTO()
                         {
                             Detail = q,
                             Customer = result == null ? q.CustomerInfo : result.customer_code + " - " + result.full_name,
                             CustomerPhone = result == null ? "" : result.tel_2
                         };
            // With no lines, nothing is written and the workbook is not saved, so no file is
            // produced.
            if (details != null && details.Count() > 0)
            {
                // Data starts at row 2; i is the next free row and is shared by line rows,
                // subtotal rows and the total row.
                int i = 2;
                var sheet = workbook.Worksheets[0];
                // One group per receipt number. For two receipts with 3 and 2 lines, rows 2 to 4
                // hold the first, row 5 its subtotal, rows 6 and 7 the second, row 8 its subtotal
                // and row 9 the grand total.
                var groups = details.GroupBy(x => x.Detail.ReceiptNo);
                int times = groups.Count();
                for (int j = 0; j < times; j++)
                {
                    var group = groups.ElementAt(j);
                    foreach (var y in group)
                    {
                        var x = y;
                        sheet.Cells["A" + i.ToString()].Value = x.Detail.Date.ToString("dd/MM/yyyy HH:mm:ss");
                        sheet.Cells["B" + i.ToString()].Value = x.Detail.ReceiptNo;
                        sheet.Cells["C" + i.ToString()].Value = x.Detail.Material;
                        sheet.Cells["D" + i.ToString()].Value = x.Detail.Description_VN;
                        // The English item name from item_tbl, looked up by SKU for every line,
                        // wins over the line's own Description_EN.
                        var item_name = items.Where(it_tbl => it_tbl.sku.Equals(x.Detail.Material)).Select(it_tbl => it_tbl.item_name_en).FirstOrDefault();
                        if (item_name != null)
                            sheet.Cells["E" + i.ToString()].Value = item_name;
                        else
                            sheet.Cells["E" + i.ToString()].Value = x.Detail.Description_EN;
                        sheet.Cells["F" + i.ToString()].Value = x.Detail.Qty;
                        sheet.Cells["G" + i.ToString()].Value = x.Detail.Price.Value;
                        sheet.Cells["G" + i.ToString()].NumberFormat = "#,##0 \"VND\"";
                        // Column H is the unit price after discount: an amount discount is
                        // subtracted, and a percent discount scales the price, so 10 percent on
                        // 200000 gives 180000. Any other type keeps SoldPrice.
                        if (x.Detail.DiscountType == Constants.DISCOUNT_TYPE_AMOUNT)
                        {
                            sheet.Cells["H" + i.ToString()].Value = x.Detail.SoldPrice - x.Detail.Discount;
                        }
                        else if (x.Detail.DiscountType == Constants.DISCOUNT_TYPE_PERCENT)
                        {

                            sheet.Cells["H" + i.ToString()].Value = (100 - x.Detail.Discount) / 100 * x.Detail.SoldPrice;
                        }
                        else
                        {
                            sheet.Cells["H" + i.ToString()].Value = x.Detail.SoldPrice;

                        }
                        sheet.Cells["H" + i.ToString()].NumberFormat = "#,##0 \"VND\"";
                        // Line total is a formula, quantity times net price, so it follows any
                        // later edit of F or H in the workbook.
                        sheet.Cells["I" + i.ToString()].Formula = string.Format("=F{0}*H{0}", i);
                        sheet.Cells["I" + i.ToString()].NumberFormat = "#,##0 \"VND\"";
                        sheet.Cells["J" + i.ToString()].Value = x.Customer;
                        sheet.Cells["K" + i.ToString()].Value = x.CustomerPhone;
                        // xử lý promotion applied:
                        try
                        {
                            // PromotionApplied is expected to be JSON for a list of wrappers whose
                            // Display texts are shown one per line.
                            var promotionList = JsonConvert.DeserializeObject<BindableCollection<PromotionAppliedWrapper>>(x.Detail.PromotionApplied);

                            // Aggregate without a seed throws on an empty list; that case, bad
                            // JSON or a null result all fall to the catch, which writes the raw
                            // string.
                            var promotionDisplay = promotionList.Select(pa => pa.Display).Aggregate((a, b) =>
                            {
                                return a + Environment.NewLine + b;
                            });

                            sheet.Cells["L" + i.ToString()].Value = promotionDisplay;
                        }
                        catch
                        {
                            sheet.Cells["L" + i.ToString()].Value = x.Detail.PromotionApplied;
                        }
                        sheet.Cells["M" + i.ToString()].Value = x.Detail.CreateBy;

                        sheet.Cells["O" + i.ToString()].Value = x.Detail.Note;

                        // Staff are found through sale_receipt_detail_tbl rows for this line ID
                        // whose ba_code equals a staff_code.
                        var staff = from sba in sales
                                    from st in staffs
                                    where sba.sale_receipt_detail_id == x.Detail.ID && sba.ba_code.Equals(st.staff_code)
                                    select st;
                        if (staff != null && staff.Count() > 0)
                        {
                            // Each staff member is appended to column N's existing text as "code -
                            // last first;" followed by a line break, so several staff stack in one
                            // cell.
                            staff.Apply(m =>
                            {
                                var cell = sheet.Cells["N" + i.ToString()];
                                cell.Value = cell.Value?.ToString() + m.staff_code + " - " + m.last_name + " " + m.first_name + ";\r\n";
                            });
                        }
                        i++;
                    }
                    // The row after the receipt's last line becomes its subtotal row, built from
                    // the group's first line.
                    PagingTotal(sheet, i, entity, group.ElementAt(0));
                    // Each subtotal's B cell is added to the grand-total formula, and its A:O
                    // range is collected for subtotal styling.
                    SumFormula += "B" + i.ToString() + ",";
                    listB.Add(string.Format("A{0}:O{0}", i));
                    i++;
                }
                sheet.Cells["A" + i.ToString()].Value = "TOTAL";
                // Drops the trailing comma before closing the bracket; at least one group exists
                // here, so the comma is always there. In the two-receipt example this gives
                // "=Sum(B5,B8)".
                SumFormula = SumFormula.Substring(0, SumFormula.Length - 1) + ")";
                sheet.Cells["B" + i.ToString()].Formula = SumFormula;
                sheet.Cells["B" + i.ToString()].NumberFormat = "#,##0 \"VND\"";
                sheet.Cells["F" + i.ToString()].Formula = string.Format("=SUM(F{0}:F{1})", 2, i - 1);
                // The three-part format shows zero quantities as a dash.
                sheet.Cells["F" + i.ToString()].NumberFormat = "#,##0;-#,##0;-";
                sheet.Cells["I" + i.ToString()].Formula = string.Format("=SUM(I{0}:I{1})", 2, i - 1);
                sheet.Cells["I" + i.ToString()].NumberFormat = "#,##0 \"VND\"";
                // Styling runs in layers: every row first, then the subtotal and total rows with a
                // darker fill and 12-point font, then the total row is made bold with a coral
                // fill, applied last.
                var rangeAll = string.Format("A2:O{0}", i);
                ReportUtils.DecoratorRange(sheet
                                          , new[] { rangeAll }, Color.WhiteSmoke
                                          , BorderLineStyle.Thin);
                var rangeTotalRow = string.Format("A{0}:O{0}", i);
                listB.Add(rangeTotalRow);
                ReportUtils.DecoratorRange(sheet
                                          , listB.ToArray(), Color.LightSlateGray
                                          , BorderLineStyle.Thin);
                ReportUtils.DecoratorFontRange(sheet
                                          , listB.ToArray(), Color.WhiteSmoke, 12);

                sheet.Range[rangeTotalRow].Font.Bold = true;
                ReportUtils.DecoratorRange(sheet
                                           , new[] { rangeTotalRow }, Color.Coral
                                           , BorderLineStyle.Thin);
                // Saving happens only when there was at least one line to write.
                workbook.SaveDocument(fileName);

            }
        }

        #endregion
        #region validation methods

        /// <summary>
        /// Closes this screen through Caliburn's TryClose; StartReport calls it once a file name
        /// has been chosen.
        /// </summary>
        public void Close()
        {
            TryClose();
        }

        #endregion
    }
}
