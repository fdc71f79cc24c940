/*
 * Builds one worksheet per call from a hidden template sheet, filling supervisor, DA, region-total
 * and pharmacy-total rows. PagingSheet copies the template and reads the row-7 formula and format
 * cells into fields. It then walks regions, supervisors and DAs from the top down, and each filler
 * returns the next free row. DA rows collect in saleSupIndexList to feed each region total, and
 * region-total rows collect in regionIndexList to feed the grand total. setFormulaAndFormat reads
 * the Range fields, so it only works after PagingSheet has assigned them for the current page.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO.PharmacyTargetReport;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Linq;
using BriviRen.Transformer.Report.DTO;

namespace BriviRen.Report.Provider
{
  public class PharmacyTargetProvider : AbsProvider<PharmacyTargetDTO>
  {
    /// <summary>
    /// Set from the first requested month in CheckConditionError; keeps its earlier value when the
    /// condition has no year or months.
    /// </summary>
    private int month;
    /// <summary>
    /// These point into the current page, are reassigned by each PagingSheet call, and are read by
    /// setFormulaAndFormat for every written row.
    /// </summary>
    private Range standardRange;
    private Range sellInPer;
    private Range sellOutPer;
    private Range tranPer;
    private Range remainRange;

    /// <summary>
    /// Cells of template row 7 whose formulas are copied down to each row; the G7:R7 range supplies
    /// only formats.
    /// </summary>
    private string SELLINPER_FORMAT_RANGE = "K7";
    private string SELLOUTPER_FORMAT_RANGE = "M7";
    private string TRANPER_FORMAT_RANGE = "O7";
    private string REMAIN_FORMAT_RANGE = "P7:R7";
    private string STANDARD_FORMAT_RANGE = "G7:R7";
    private string TOTALSALESUP_FORMAT_RANGE = "G3";
    private string TOTALREGION_FORMAT_RANGE = "J3";
    private string TOTALPHARMACY_FORMAT_RANGE = "P3";

    private string TOTALSALESUP_FORMAT_RANGE_CUSTOM = "C{0}:R{0}";
    private string TOTALREGION_FORMAT_RANGE_CUSTOM = "C{0}:R{0}";
    private string TOTALPHARMACY_FORMAT_RANGE_CUSTOM = "C{0}:R{0}";

    private string FORMAT_RANGE = "G{0}:R{0}";
    private string REMAIN_RANGE = "P{0}:R{0}";
    private string FORMAT_SUM = "SUM({0}{1}:{0}{2})";

    /// <summary>
    /// Row numbers stored as strings for GetFormulaSum. saleSupIndexList is cleared per region;
    /// regionIndexList is cleared per sheet, so the grand total sums only that sheet's region rows.
    /// </summary>
    private List<string> saleSupIndexList = new List<string>();
    private List<string> regionIndexList = new List<string>();

    public override string CheckConditionError(AbsSCO sco, ref string code)
    {
      if (sco.mtd != null)
      {
        // A month is taken only with a positive year and at least one month, and the first element
        // wins, so months {3, 4} give 3.
        if (sco.mtd.year > 0 && sco.mtd.Month != null && sco.mtd.Month.Any())
        {
          month = sco.mtd.Month.ElementAt(0);
        }
      }
      return base.CheckConditionError(sco, ref code);
    }


    public override IWorkbook ProvideReport(BriviRen.Transformer.Report.DTO.ReportDTO report, List<AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender,
      out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
    {
      // Forwards to the base with the fixed pharmacy-target request command, not the command
      // argument.
      return base.ProvideReport(report, list, requestCommand.GET_PHARMACY_TARGET_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
    }

    public override bool PagingSheet(IWorkbook workbook, PharmacyTargetDTO reportDTO, string sheetName)
    {
      const string FIRST_COL = "A";
      const string LAST_COL = "R";
      // The first supervisor name lands in C6 and its DA rows begin at row 7.
      int row = 6;
      Worksheet hiddenSheet = workbook.Worksheets[0];
      Worksheet page = null;
      page = workbook.Worksheets.Add(sheetName);
      ReportUtils.CopyFrom(page, hiddenSheet, LAST_COL);
      page.Cells["A2"].SetValue(sheetName);
      page.Cells["B6"].SetValue(reportDTO.timeGone);
      sellInPer = page[SELLINPER_FORMAT_RANGE];
      sellOutPer = page[SELLOUTPER_FORMAT_RANGE];
      tranPer = page[TRANPER_FORMAT_RANGE];
      remainRange = page[REMAIN_FORMAT_RANGE];
      standardRange = page[STANDARD_FORMAT_RANGE];
      page.Cells.BeginUpdate();
      // The list field outlives one sheet, so it is cleared here to keep the grand total to this
      // sheet's region rows.
      regionIndexList.Clear();
      if (reportDTO.targetReionVOs != null && reportDTO.targetReionVOs.Any())
      {
        row = fillPharmacyTargetRegion(page, reportDTO.targetReionVOs, row);
      }
      // One region with one supervisor and two DAs puts the supervisor at row 6, the DAs at 7 and
      // 8 and the region total at 9. That gives regionIndexList {9} and puts this row at 10.
      page.Cells["E" + row].SetValue("Pharmacy Total");
      page.Cells["G" + row].Formula = string.Format(ReportUtils.GetFormulaSum("G", regionIndexList));
      page.Cells["H" + row].Formula = string.Format(ReportUtils.GetFormulaSum("H", regionIndexList));
      page.Cells["I" + row].Formula = string.Format(ReportUtils.GetFormulaSum("I", regionIndexList));
      page.Cells["J" + row].Formula = string.Format(ReportUtils.GetFormulaSum("J", regionIndexList));
      page.Cells["L" + row].Formula = string.Format(ReportUtils.GetFormulaSum("L", regionIndexList));
      page.Cells["N" + row].Formula = string.Format(ReportUtils.GetFormulaSum("N", regionIndexList));
      setFormulaAndFormat(page, row);
      Range totalPharmacyRangeCustom = page[string.Format(TOTALPHARMACY_FORMAT_RANGE_CUSTOM, row)];
      totalPharmacyRangeCustom.FillColor = Color.Orange;
      totalPharmacyRangeCustom.Font.Bold = true;
      Range mergeTotalCell = page[string.Format("C{0}:F{0}", row)];
      mergeTotalCell.Merge();
      // Columns A and B are merged from row 7 down to the grand total, beside all data rows.
      Range mergeRow1 = page[string.Format("A7:A{0}", row)];
      mergeRow1.Merge();
      Range mergeRow2 = page[string.Format("B7:B{0}", row)];
      mergeRow2.Merge();
      Range all = page[string.Format("{0}6:{1}{2}", FIRST_COL, LAST_COL, row)];
      all.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
      all.Font.Size = 12;
      all.AutoFitColumns();
      page.Cells.EndUpdate();
      return true;
    }

    private int fillPharmacyTargetRegion(Worksheet mainSheet, List<PharmacyTargetRegionDTO> targetReionVOs, int index)
    {
      Range mergeTotalCell;
      foreach (PharmacyTargetRegionDTO targetReionVO in targetReionVOs)
      {
        var regionName = targetReionVO.regionName;
        // Grouping by supName keeps entries with the same supervisor name together, in order of
        // first appearance.
        var targetSupVOs = targetReionVO.targetSupVOs.GroupBy(x => x.supName);
        // Returns the row after the last DA, which becomes this region's total row.
        index = fillPharmacyTargetSaleSup(mainSheet, targetSupVOs, index);
        mainSheet.Cells["E" + index].SetValue("Total " + regionName);
        // Sums only the DA rows recorded for this region; supervisor-name rows are not in the
        // list.
        mainSheet.Cells["G" + index].Formula = string.Format(ReportUtils.GetFormulaSum("G", saleSupIndexList));
        mainSheet.Cells["H" + index].Formula = string.Format(ReportUtils.GetFormulaSum("H", saleSupIndexList));
        mainSheet.Cells["I" + index].Formula = string.Format(ReportUtils.GetFormulaSum("I", saleSupIndexList));
        mainSheet.Cells["J" + index].Formula = string.Format(ReportUtils.GetFormulaSum("J", saleSupIndexList));
        mainSheet.Cells["L" + index].Formula = string.Format(ReportUtils.GetFormulaSum("L", saleSupIndexList));
        mainSheet.Cells["N" + index].Formula = string.Format(ReportUtils.GetFormulaSum("N", saleSupIndexList));
        setFormulaAndFormat(mainSheet, index);
        Range totalRegionRangeCustom = mainSheet[string.Format(TOTALREGION_FORMAT_RANGE_CUSTOM, index)];
        totalRegionRangeCustom.FillColor = Color.Yellow;
        totalRegionRangeCustom.Font.Bold = true;

        mergeTotalCell = mainSheet[string.Format("C{0}:F{0}", index)];
        mergeTotalCell.Merge();

        // Records the total row for the grand total, then steps down so the next region starts on
        // the following row.
        regionIndexList.Add(index.ToString());
        index++;
      }
      return index;
    }

    private int fillPharmacyTargetSaleSup(Worksheet mainSheet, IEnumerable<IGrouping<string, PharmacyTargetSupervisorDTO>> targetSupVOs, int index)
    {

      // Cleared once per region, so the list spans every supervisor in it.
      saleSupIndexList.Clear();
      foreach (var targetSupVOList in targetSupVOs)
      {
        foreach (var targetSupVO in targetSupVOList)
        {
          // Each entry takes its own name row and its DAs start one row below, even when two
          // entries share a name.
          mainSheet.Cells["C" + index].SetValue(targetSupVO.supName);
          index = fillPharmacyTargetDA(mainSheet, targetSupVO.daTargetVOs, index + 1);
        }

      }
      return index;
    }

    private int fillPharmacyTargetDA(Worksheet mainSheet, List<PharmacyTargetDADTO> daTargetVOs, int index)
    {
      foreach (var daVO in daTargetVOs)
      {
        // The row is recorded first so the region total covers every DA row; columns K, M and O
        // are filled by setFormulaAndFormat.
        saleSupIndexList.Add(index.ToString());
        mainSheet.Cells["D" + index].SetValue(daVO.daName);
        mainSheet.Cells["E" + index].SetValue(daVO.regionName);
        mainSheet.Cells["F" + index].SetValue(daVO.siTypeName);
        mainSheet.Cells["G" + index].SetValue(daVO.siTarget);
        mainSheet.Cells["H" + index].SetValue(daVO.soTarget);
        mainSheet.Cells["I" + index].SetValue(daVO.tTarget);
        mainSheet.Cells["J" + index].SetValue(daVO.siActual);
        mainSheet.Cells["L" + index].SetValue(daVO.soActual);
        mainSheet.Cells["N" + index].SetValue(daVO.tActual);
        setFormulaAndFormat(mainSheet, index);
        index++;
      }
      return index;
    }

    private void setFormulaAndFormat(Worksheet mainSheet, int index)
    {
      // Only formulas are pasted, so relative references shift to the target row; formats for G:R
      // come from standardRange in a separate paste.
      mainSheet.Cells["K" + index].CopyFrom(sellInPer, PasteSpecial.Formulas);
      mainSheet.Cells["M" + index].CopyFrom(sellOutPer, PasteSpecial.Formulas);
      mainSheet.Cells["O" + index].CopyFrom(tranPer, PasteSpecial.Formulas);
      Range remainRangeCustom = mainSheet[string.Format(REMAIN_RANGE, index)];
      remainRangeCustom.CopyFrom(remainRange, PasteSpecial.Formulas);
      Range formatRangeCustom = mainSheet[string.Format(FORMAT_RANGE, index)];
      formatRangeCustom.CopyFrom(standardRange, PasteSpecial.Formats);
    }
  }
}
