/*
 * Writes a customer sell-out report, one sheet per DTO, always requesting data with the
 * GetFileExcel command. PagingSheet copies the header of the first (template) sheet, fills the A4
 * text with the date range and counter, and writes the body from row 7 downward. The body nests
 * three levels, each returning the next free row to its caller: customer types, then customer
 * rows, then per customer an item header row and its item rows. Each customer type ends in a bold
 * total row. For the VALVORIA division, column B is deleted before the body is frozen, bordered
 * and auto-fitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using System.Drawing;
using BriviRen.Common.Report;
using BriviRen.Framework;
using DevExpress.Xpf.Spreadsheet;

namespace BriviRen.Report.Provider
{
    public class CustomerSellOutProvider : AbsProvider<CustomerSellOutDTO>
    {
        /// <summary>
        /// First body row, below the header rows copied from the template.
        /// </summary>
        private static int BEGIN_BODY_ROW = 7;
        Color ITEMS_COLOR = Color.FromArgb(196, 215, 155);
        /// <summary>
        /// {0} is the row of an item header, styled from C to Q.
        /// </summary>
        string ITEMS_HEADER_RANGE = "C{0}:Q{0}";
        /// <summary>
        /// {0} is a customer row, made bold from A to P.
        /// </summary>
        string CUSTOMER_INFO_HEADER_RANGE = "A{0}:P{0}";
        /// <summary>
        /// {0} is the first body row and {1} the last row written.
        /// </summary>
        string BODY_RANGE = "A{0}:Q{1}";

        public CustomerSellOutProvider() : base()
        { 
            // "Q" is the end column for the header copy in PagingSheet and for GetEndColLabel.
            _LAST_COLUNM_LABLE = "Q";
        }

        public CustomerSellOutProvider(List<CustomerSellOutDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "Q";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list,
            WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error,
            bool isTest = false, IWorkbook workbook = null, List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored, so this report is always requested with
            // GetFileExcel.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.GetFileExcel, counterSender, out code, out error,
                        isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, CustomerSellOutDTO reportDTO, string sheetName)
        {
            // The first sheet is the template. Each DTO gets a new sheet appended after it, and
            // FillData later deletes the template.
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet sheet = null;
            sheet = workbook.Worksheets.Add(sheetName);

            // Copy header
            ReportUtils.CopyFrom(sheet, mainSheet, GetEndColLabel(), -1);

            // Fill header values
            //A4: Từ ngày: {0} - Đến ngày {1} - Mã gian: {2}
            sheet.Cells["A4"].SetValue(string.Format(sheet.Cells["A4"].Value.ToString(), reportDTO.FromDate.ToString("dd/MM/yyyy"), reportDTO.ToDate.ToString("dd/MM/yyyy"), reportDTO.Counter));
            
            // Fill body
            sheet.Cells.BeginUpdate();

            // Customer types with no details are skipped without advancing rowIndex.
            List<CustomerSellOutCTypeDTO> list = reportDTO.CustomerSellOuts;
            int rowIndex = BEGIN_BODY_ROW;
            if (list != null && list.Any())
            {
                foreach (CustomerSellOutCTypeDTO customerType in list)
                {
                    if (customerType.Details != null && customerType.Details.Any())
                    {
                        rowIndex = FillSellOutCustomerType(sheet, rowIndex, customerType);
                    }
                }     
            }

            // The row before the next free row is the last one written. When no rows were written,
            // this is BEGIN_BODY_ROW - 1.
            int endRow = rowIndex - 1;

            // VALVORIA stores drop column B after filling. Every column from C onward then shifts left
            // by one, so any later range here refers to the shifted layout.
            if (Framework.Config.GetInstance.Terminal.Division.Equals(Common.Constant.VALVORIA_STORE))
            {
                sheet.Columns["B"].Delete();
            }

            // Khoa dong
            sheet.FreezeRows(5);




            // This runs after the column B deletion, so Q now points one column past the old data
            // for VALVORIA stores.
            range = sheet[string.Format(this.BODY_RANGE, new object[] { BEGIN_BODY_ROW, endRow })];
            // Font, borders and column widths cover every body row, including item headers and
            // totals.
            range.Font.Size = 10;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();

            // Closes the batch update opened before the body was written.
            sheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Returns the row after the total. For example, starting at 7 with one customer who has
        /// two items gives customer row 7, item header 8, items 9–10, total 11, and a return of 12.
        /// </summary>
        private int FillSellOutCustomerType(Worksheet mainSheet, int index, CustomerSellOutCTypeDTO datas)
        {
            List<int> rows = new List<int>();

            int nextIndex1 = FillSellOutDetail(mainSheet, index, datas.Details, rows);

            // Khách hàng Total
            mainSheet.Cells["A" + nextIndex1.ToString()].SetValue($"{datas.CusType.ToUpper()} - TOTAL");
            range = mainSheet.Range[$"A{nextIndex1}:N{nextIndex1}"];
            range.Merge();

            // Only customer rows put a value in column A, since item and item-header rows start at
            // B. So SUMIF over non-blank A adds just the customers' quantity in O and amount in P,
            // skipping item rows.
            mainSheet.Cells["O" + nextIndex1.ToString()].Formula = $"=SUMIF(A{index}:A{nextIndex1 - 1},\"<>\",O{index}:O{nextIndex1 - 1})";
            mainSheet.Cells["P" + nextIndex1.ToString()].Formula = $"=SUMIF(A{index}:A{nextIndex1 - 1},\"<>\",P{index}:P{nextIndex1 - 1})";

            // Only the amount in P is formatted as VND, because O holds a quantity.
            mainSheet.Cells["P" + nextIndex1.ToString()].NumberFormat = "#,##0 \"VND\"";



            // Bold and fill stop at P, one column short of the item columns.
            range = mainSheet.Range[$"A{nextIndex1}:P{nextIndex1}"];
            range.Font.Bold = true;
            range.FillColor = Color.LightBlue;

            ++nextIndex1;

            return nextIndex1;
        }

        /// <summary>
        /// Writes a header row at index, then one row per item, and returns the row after the last
        /// item. With null items, only the header is written and index + 1 is returned.
        /// </summary>
        private int FillSellOutItemDetail(Worksheet mainSheet, int index, List<CustomerSellOutDetailItemDTO> datas, string createdAt)
        {
            
            // The item header is coloured from C to Q. Column B holds the customer's CreatedAt,
            // which is repeated on every item row.
            range = mainSheet[string.Format(this.ITEMS_HEADER_RANGE, index)];
            range.Font.Bold = true;
            range.Fill.BackgroundColor = this.ITEMS_COLOR;

            // Fill Item Detail Head
            mainSheet.Cells["B" + index.ToString()].SetValue(createdAt);          // Ngày mua
            mainSheet.Cells["C" + index.ToString()].SetValue("NGÀY MUA HÀNG");          // Ngày mua
            mainSheet.Cells["D" + index.ToString()].SetValue("SỐ HÓA ĐƠN");          // Số hóa đơn
            mainSheet.Cells["E" + index.ToString()].SetValue("MÃ NHÂN VIÊN");                     // Mã Nhân viên
            mainSheet.Cells["F" + index.ToString()].SetValue("TÊN NHÂN VIÊN");          // Tên Nhân viên
            mainSheet.Cells["G" + index.ToString()].SetValue("CỬA HÀNG");   // Cửa hàng
            mainSheet.Cells["H" + index.ToString()].SetValue("NGÀNH HÀNG"); // Ngành HÀng
            mainSheet.Cells["I" + index.ToString()].SetValue("NHÓM HÀNG");  // Nhóm HÀng
            mainSheet.Cells["J" + index.ToString()].SetValue("LOẠI HÀNG");  // Loại Hàng
            mainSheet.Cells["K" + index.ToString()].SetValue("MÃ HÀNG");   // Mã Hàng
            mainSheet.Cells["L" + index.ToString()].SetValue("TÊN HÀNG");   // Tên Hàng
            mainSheet.Cells["M" + index.ToString()].SetValue("SỐ LƯỢNG");  // Số Lượng
            mainSheet.Cells["N" + index.ToString()].SetValue("ĐƠN GIÁ");   // Đơn Giá
            mainSheet.Cells["O" + index.ToString()].SetValue("THÀNH TIỀN");  // Thành Tiền
            mainSheet.Cells["P" + index.ToString()].SetValue("TIỀN CHIẾT KHẤU");  // Tiền Chiết Khấu
            mainSheet.Cells["Q" + index.ToString()].SetValue("THỰC THU"); // Thực Thu
            ++index;

            
            
            // Fill Item Details
            if (datas != null)
            {
                foreach (CustomerSellOutDetailItemDTO itemDetail in datas)
                {
                    mainSheet.Cells["B" + index.ToString()].SetValue(createdAt);          // Ngày mua
                    mainSheet.Cells["C" + index.ToString()].SetValue(itemDetail.ReceiptDate.ToString("dd/MM/yyyy"));          // Ngày mua
                    mainSheet.Cells["D" + index.ToString()].SetValue(itemDetail.ReceiptNumber);          // Số hóa đơn
                    mainSheet.Cells["E" + index.ToString()].SetValue(itemDetail.CashierName);                     // Mã Nhân viên
                    mainSheet.Cells["F" + index.ToString()].SetValue(itemDetail.CashierNickname);          // Tên Nhân viên
                    mainSheet.Cells["G" + index.ToString()].SetValue(itemDetail.CashierCounter);   // Cửa hàng
                    mainSheet.Cells["H" + index.ToString()].SetValue(itemDetail.Axis); // Ngành HÀng
                    mainSheet.Cells["I" + index.ToString()].SetValue(itemDetail.Category);  // Nhóm HÀng
                    mainSheet.Cells["J" + index.ToString()].SetValue(itemDetail.Material);  // Loại Hàng
                    mainSheet.Cells["K" + index.ToString()].SetValue(itemDetail.SKU);   // Mã Hàng
                    mainSheet.Cells["L" + index.ToString()].SetValue(itemDetail.ItemNameEn);   // Tên Hàng
                    // The displayed quantity is cast to long, while the amount in O multiplies the
                    // original Quantity value.
                    mainSheet.Cells["M" + index.ToString()].SetValue((long)itemDetail.Quantity);   // Số Lượng
                    mainSheet.Cells["N" + index.ToString()].SetValue(itemDetail.OrgPriceVnd);  // Đơn Giá
                    mainSheet.Cells["N" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    // The line amount is computed here from quantity and unit price rather than
                    // read from the DTO.
                    mainSheet.Cells["O" + index.ToString()].SetValue(itemDetail.Quantity * itemDetail.OrgPriceVnd);  // Thành Tiền
                    mainSheet.Cells["O" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["P" + index.ToString()].SetValue(itemDetail.DiscountAmount);  // Tiền Chiết Khấu
                    mainSheet.Cells["P" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    mainSheet.Cells["Q" + index.ToString()].SetValue(itemDetail.ActualTotal); // Thực Thu
                    mainSheet.Cells["Q" + index.ToString()].NumberFormat = "#,##0 \"VND\"";

                    ++index;
                }
            }

            return index;
        }


        /// <summary>
        /// Each customer row is followed by its item block. The returned index is the first free
        /// row after the last customer's items.
        /// </summary>
        private int FillSellOutDetail(Worksheet mainSheet, int index, List<CustomerSellOutDetailDTO> datas, List<int> rows)
        {
            if (datas != null)
            {

                foreach (CustomerSellOutDetailDTO data in datas)
                {
                    // Collects the row of each customer written into the caller's list.
                    rows.Add(index);

                    range = mainSheet[string.Format(this.CUSTOMER_INFO_HEADER_RANGE, index)];
                    range.Font.Bold = true;
                    
                    // Fill Customer Information Head
                    mainSheet.Cells["A" + index.ToString()].SetValue(data.CustomerCode);
                    mainSheet.Cells["B" + index.ToString()].SetValue(data.CreatedAt);
                    mainSheet.Cells["C" + index.ToString()].SetValue(data.PurchasingNo);
                    mainSheet.Cells["D" + index.ToString()].SetValue(data.CustomerName);
                    mainSheet.Cells["E" + index.ToString()].SetValue(data.Address);
                    mainSheet.Cells["F" + index.ToString()].SetValue(data.Street);
                    mainSheet.Cells["G" + index.ToString()].SetValue(data.Ward);
                    mainSheet.Cells["H" + index.ToString()].SetValue(data.District);
                    mainSheet.Cells["I" + index.ToString()].SetValue(data.Province);
                    mainSheet.Cells["J" + index.ToString()].SetValue(data.Region);
                    mainSheet.Cells["K" + index.ToString()].SetValue(data.Tel1);
                    mainSheet.Cells["L" + index.ToString()].SetValue(data.Tel2);

                    // Birthday is written as received, while JoinDate below is formatted
                    // dd/MM/yyyy. Either cell stays empty when its value is missing.
                    if (data.Birthday != null)
                    {
                        mainSheet.Cells["M" + index.ToString()].SetValue(data.Birthday);
                    }

                    if (data.JoinDate.HasValue)
                    {
                        mainSheet.Cells["N" + index.ToString()].SetValue(data.JoinDate.Value.ToString("dd/MM/yyyy"));
                    }

                    // Quantity and amount sit in O and P of the customer row, where the type
                    // total's SUMIF picks them up.
                    mainSheet.Cells["O" + index.ToString()].SetValue((long)data.PurchasingQty);
                    mainSheet.Cells["P" + index.ToString()].SetValue(data.PurchasingAmount);
                    mainSheet.Cells["P" + index.ToString()].NumberFormat = "#,##0 \"VND\"";
                    

                    // Items start on the row below the customer. The returned row becomes the next
                    // customer's row.
                    index = FillSellOutItemDetail(mainSheet, index + 1, data.details, data.CreatedAt); // Fill Item  Detail
                }                
            }

            return index;
        }
    }
}
