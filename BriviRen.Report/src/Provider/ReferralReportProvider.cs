/*
 * Produces a referral-promotion detail sheet by reusing the promotion report provider and
 * replacing its layout and row content. PagingSheet hands the work to PagingDetailSheet. The
 * overrides write a fourteen-column bilingual header and one row per applied promotion, with
 * reward and type text split into lines. They also put the referrer count in C6 and the date range
 * in B3. The promotion-list override writes nothing.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BriviRen.Report.Provider
{
  public class ReferralReportProvider : PromotionReportProvider
  {
    public ReferralReportProvider()
    {
      // The last column label matches the fourteen header columns, A through N.
      _LAST_COLUNM_LABLE = "N";
    }

    public override bool PagingSheet(IWorkbook workbook, PromotionReportDTO reportDTO, string sheetName)
    {
      PagingDetailSheet(workbook, reportDTO, sheetName);
      return true;
    }

    public override void FillHeader(Worksheet mainSheet, ref int row)
    {
      mainSheet.Cells["A" + row].SetValue("DATE\nNGÀY");
      mainSheet.Cells["B" + row].SetValue("CUSTOMER NAME\nHỌ TÊN KH");
      mainSheet.Cells["C" + row].SetValue("DATE OF BIRTH\nNGÀY SINH");
      mainSheet.Cells["D" + row].SetValue("ADDRESS\nĐỊA CHỈ");
      mainSheet.Cells["E" + row].SetValue("PHONE NUMBER\nĐIỆN THOẠI");
      mainSheet.Cells["F" + row].SetValue("TOTAL AMOUNT\nTỔNG TIỀN");
      mainSheet.Cells["G" + row].SetValue("DUE AMOUNT\nTHỰC THU");
      mainSheet.Cells["H" + row].SetValue("REWARD\nPHẦN QUÀ");
      mainSheet.Cells["I" + row].SetValue("PROMOTION TYPE\nLOẠI KHUYẾN MÃI");
      mainSheet.Cells["J" + row].SetValue("REFERRAL NAME\nKHÁCH ĐƯỢC GIỚI THIỆU");
      mainSheet.Cells["K" + row].SetValue("REFERRAL PHONE\nSĐT KHÁCH ĐƯỢC GIỚI THIỆU");
      mainSheet.Cells["L" + row].SetValue("REFERRER NAME\nKHÁCH GIỚI THIỆU");
      mainSheet.Cells["M" + row].SetValue("REFERRER PHONE\nSĐT KHÁCH GIỚI THIỆU");
      mainSheet.Cells["N" + row].SetValue("BA\nNVBH");
      // Leaves row on the first data row below the header.
      row++;
    }

    public override void FillDataPromotionAppliedList(Worksheet mainSheet, ref int row, List<PromotionAppliedDTO> listPromotionApplied)
    {
      if (listPromotionApplied != null)
      {
        foreach (PromotionAppliedDTO dto in listPromotionApplied)
        {
          StringBuilder sp = new StringBuilder();
          // The discount line is added only when disOnBill is positive. The format
          // "#,##0;-#,##0;-" writes thousands separators, a leading minus for negatives and a dash
          // for zero.
          if (dto.disOnBill > 0)
          {
            sp.Append(string.Format("Tổng Tiền {0} (DISCOUNT - {1}) \n", dto.total.ToString(@"#,##0;-#,##0;-"), dto.disOnBill.ToString(@"#,##0;-#,##0;-")));
          }
          if (!string.IsNullOrWhiteSpace(dto.promotion) && dto.promotion != null)
          {
            // Each ';'-separated part becomes its own line, so "A;B" yields "A\nB\n" with a
            // trailing newline.
            string[] sps = dto.promotion.Split(';');
            foreach (string s in sps)
            {
              sp.Append(s + "\n");
            }
          }

          StringBuilder spType = new StringBuilder();
          if (!string.IsNullOrEmpty(dto.promotionType))
          {
            string[] arrPromotionType = dto.promotionType.Split(';');
            foreach (string item in arrPromotionType)
            {
              spType.Append(item + "\n");
            }
          }
          // Rows is zero-based, so row - 1 is the same sheet row as the one-based row used in the
          // cell addresses.
          mainSheet.Rows[row - 1].Font.Size = 10;
          mainSheet.Cells["A" + row].SetValue(Convert.ToDateTime(dto.appliedDate).ToString("dd/MM/yyyy"));
          mainSheet.Cells["B" + row].SetValue(dto.customerName);
          mainSheet.Cells["C" + row].SetValue(dto.birthDay);
          mainSheet.Cells["D" + row].SetValue(dto.address);
          mainSheet.Cells["E" + row].SetValue(dto.tel);
          mainSheet.Cells["F" + row].SetValue(dto.total);
          mainSheet.Cells["F" + row].NumberFormat = @"#,##0;-#,##0;-";
          mainSheet.Cells["G" + row].SetValue(dto.dueAmount);
          mainSheet.Cells["G" + row].NumberFormat = @"#,##0;-#,##0;-";
          mainSheet.Cells["H" + row].SetValue(sp.ToString());
          mainSheet.Cells["H" + row].Alignment.WrapText = true;
          mainSheet.Cells["H" + row].ColumnWidth = 2000;
          mainSheet.Cells["I" + row].Value = spType.ToString();
          mainSheet.Cells["I" + row].Alignment.WrapText = true;
          mainSheet.Cells["J" + row].SetValue(dto.referralName);
          mainSheet.Cells["K" + row].SetValue(dto.referralTel);
          mainSheet.Cells["L" + row].SetValue(dto.referrerName);
          mainSheet.Cells["M" + row].SetValue(dto.referrerTel);
          mainSheet.Cells["N" + row].Value = dto.saleMan;
          row++;
        }
        // Counts entries with a non-empty referrer name, duplicates included; nothing is written
        // when the list is null.
        int countCust = listPromotionApplied
            .Where(x => !string.IsNullOrEmpty(x.referrerName))
            .Select(y => y.referrerName)
            .Count();
        mainSheet.Cells["C6"].SetValue(countCust);
      }
    }

    /// <summary>
    /// The body is empty, so this provider writes no promotion-list rows and leaves row unchanged.
    /// </summary>
    public override void FillDataPromotionList(Worksheet mainSheet, ref int row, List<PromotionDTO> promotionList)
    {
    }

    public override void FillDateTime(Worksheet mainSheet, PromotionReportDTO reportDTO)
    {
      // Both ends of the range use the dd/MM/yyyy pattern, joined by " - " in a left-aligned cell.
      mainSheet.Cells["B" + 3].SetValue(reportDTO.FromDate.ToString("dd/MM/yyyy") + " - " + reportDTO.ToDate.ToString("dd/MM/yyyy"));
      mainSheet.Cells["B" + 3].Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
    }
  }
}
