/*
 * Lays out a customer-care survey sheet, grouped by counter and then by staff member, with one
 * two-column block per survey item. PagingSheet copies the template sheet and writes the date
 * range. It widens the header with one column pair per survey title. It then handles the first
 * group directly in the template's rows 9 and 10. Each later group inserts and copies rows beneath
 * it, using row 9 as the header pattern and row 10 as the staff-row pattern. Because cells are
 * addressed both by zero-based indexes and by A1 strings, row and column numbers differ by one
 * between the two styles.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Provider

{
    public class CustomerCareReportProvider : AbsProvider<CustomerCareReportSheetDTO>
    {
        /// <summary>
        /// Maps a zero-based column index to its letter for building A1 references. It holds only
        /// 26 letters, so any computed index above 25 throws.
        /// </summary>
        private String[] abcList = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                                             "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X","Y", "Z" };
        public CustomerCareReportProvider() : base()
        {
            // The template is copied through column Z.
            _LAST_COLUNM_LABLE = "Z";
        }

        /// <summary>
        /// The list argument is not forwarded; the parameterless base constructor runs implicitly.
        /// </summary>
        public CustomerCareReportProvider(List<CustomerCareReportSheetDTO> list)
        {
            _LAST_COLUNM_LABLE = "Z";
        }

        public override bool PagingSheet(IWorkbook workbook, CustomerCareReportSheetDTO reportDTO, string sheetName)
        {
            List<CustomerCareGroupDTO> groupDTOList = reportDTO.itemsList;

            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, templateSheet, _LAST_COLUNM_LABLE);

            //Mở module tối ưu
            mainSheet.Cells.BeginUpdate();

            // startRow is the first A1 row of the survey header block that is copied for each
            // extra survey.
            int startRow = 7;
            int surveyCount = 0;

            // B4 and B5 receive the report's start and end dates, shown as day/month/year.
            mainSheet.Cells["B4"].SetValue(reportDTO.FromDate);
            mainSheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
            mainSheet.Cells["B5"].SetValue(reportDTO.ToDate);
            mainSheet.Cells["B5"].NumberFormat = "dd/MM/yyyy";

            // All survey and group layout runs only when at least one group exists. Otherwise the
            // sheet keeps just the template and the dates.
            if(groupDTOList != null && groupDTOList.Count > 0)
            {
                if (reportDTO.surveyList != null && reportDTO.surveyList.Count > 0)
                {
                    surveyCount = reportDTO.surveyList.Count;
                    // The first survey title goes into C7, the first two-column block (C:D).
                    mainSheet.Cells["C7"].SetValue(reportDTO.surveyList[0]);
                    if (surveyCount > 1)
                    {
                        // Each further survey j gets its own block. The code inserts 2 columns at
                        // zero-based index 2j+2 and copies C7:D10 into them. For j=1 that inserts
                        // at E, copies to E7:F10 and writes the title to E7; j=2 uses G:H.
                        for (int j = 1; j < surveyCount; j++)
                        {
                            startRow = 7;
                            Range rangeToCopy = mainSheet.Range[string.Format("C7:D10")];
                            int k = j*2;
                            mainSheet.Columns.Insert(k + 2, 2);                            
       
                            // Format arguments are evaluated left to right. {2} takes 7 before
                            // startRow+=3 makes {3} 10, giving "E7:F10" for j=1. That is why
                            // startRow is reset to 7 on each pass.
                            mainSheet.Range[string.Format("{0}{2}:{1}{3}", abcList[k + 2], abcList[k + 3], startRow, startRow+=3)].CopyFrom(rangeToCopy, PasteSpecial.All);
                            mainSheet.Cells[abcList[k + 2] + "7"].SetValue(reportDTO.surveyList[j]);
                        }
                    }
                }

                // staffCount holds the zero-based row of the current group's first staff row. The
                // value 9 is A1 row 10, and the group header is the row above it.
                int groupCount = groupDTOList.Count;
                int staffCount = 9;
                int itemCount = 0;
                int surveyItemCount = 0;
                int cellIndex = 0;
                string cell2 = "";
                string cell3 = "";
                int rowIndex = 0;

                

                // The first group is written into template rows 9 (header) and 10 (first staff
                // row). Later groups copy those rows as patterns.
                itemCount = groupDTOList[0].surveyItems.Count;
                mainSheet.Cells[8, 0].SetValue(groupDTOList[0].counterName);
                if (itemCount > 1)
                {
                    // With 3 staff, this inserts 2 rows at zero-based 10 and copies A10:Z10 into
                    // A11:Z12. Placeholder {0} is not used by the format.
                    mainSheet.Rows.Insert(staffCount + 1, itemCount - 1);
                    var rangeToCopy = mainSheet.Range[string.Format("A10:Z10")];
                    mainSheet.Range[string.Format("A11:Z{1}", (staffCount + 2), staffCount + itemCount)].CopyFrom(rangeToCopy, PasteSpecial.All);
                }
                for (int j = 0; j < itemCount; j++)
                {
                    // n is this staff row's item count. Items fill column pairs starting at C, and
                    // sell-out and target sit after them at zero-based columns 7+2n and 8+2n (L
                    // and M when n=2).
                    surveyItemCount = groupDTOList[0].surveyItems[j].items.Count;

                    mainSheet.Cells[staffCount + j, 1].SetValue(groupDTOList[0].surveyItems[j].staffCode.ToString() + "-" + groupDTOList[0].surveyItems[j].staffName.ToString());

                    mainSheet.Cells[staffCount + j, 7 + (surveyItemCount*2)].SetValue(groupDTOList[0].surveyItems[j].sellOutAmount);
                    mainSheet.Cells[staffCount + j, 8 + (surveyItemCount * 2)].SetValue(groupDTOList[0].surveyItems[j].targetAmount);

                    cell2 = "";
                    cell3 = "";
                    
                    // Item k fills the pair at zero-based column (k+1)*2: notYetSurveyed plus
                    // surveyed first, then surveyed alone. cell2 and cell3 collect A1 references
                    // to those cells for the row totals.
                    for (int k = 0; k < surveyItemCount; k++)
                    {
                        mainSheet.Cells[staffCount + j, (k + 1) * 2].SetValue(groupDTOList[0].surveyItems[j].items[k].notYetSurveyed + groupDTOList[0].surveyItems[j].items[k].surveyed);
                        cell2 = cell2 + abcList[(k + 1) * 2] + (staffCount + j + 1).ToString() + ",";
                        mainSheet.Cells[staffCount + j, (k + 1) * 2 + 1].SetValue(groupDTOList[0].surveyItems[j].items[k].surveyed);
                        cell3 = cell3 + abcList[(k + 1) * 2 + 1] + (staffCount + j + 1).ToString() + ",";
                        // After the last item, the pair just past the items is appended too. For
                        // n=2 on row 10 this gives cell2 = "C10,E10,G10" and cell3 =
                        // "D10,F10,H10".
                        if (k == surveyItemCount - 1)
                        {
                            cell2 = cell2 + abcList[(k + 2) * 2] + (staffCount + j + 1).ToString();
                            cell3 = cell3 + abcList[(k + 2) * 2 + 1] + (staffCount + j + 1).ToString();
                        }
                    }
                    // Row totals go to zero-based column (n+2)*2. For n=2, I10 becomes
                    // SUM(C10,E10,G10) and J10 becomes SUM(D10,F10,H10). With n=0 the lists stay
                    // empty and no total is written.
                    if (cell2 != "")
                    {
                        mainSheet.Cells[staffCount + j, (surveyItemCount + 2) * 2].Formula = string.Format("=SUM({0})", cell2);
                    }
                    // cell3 is built in the same loop as cell2, so testing cell2 decides both.
                    if (cell2 != "")
                    {
                        mainSheet.Cells[staffCount + j, (surveyItemCount + 2) * 2 + 1].Formula = string.Format("=SUM({0})", cell3);
                    }
                }

                // Header sums use n from the group's last staff row, so the layout expects every
                // staff row in a group to have the same item count.
                cellIndex = (surveyItemCount + 2) * 2;
                // For n=2 and 3 staff, this writes SUM over rows 10 to 12 into C9 through J9, one
                // formula per column.
                for (int k = 0; k < cellIndex; k++)
                {
                    mainSheet.Cells[staffCount - 1, k + 2].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[k + 2], staffCount + 1, staffCount + itemCount);
                }
                // rowIndex holds a column index here. These four formulas cover zero-based columns
                // 2n+4, 2n+5, 2n+7 and 2n+8. For n=2 that is I, J, L and M; the last two sum the
                // sell-out and target columns.
                rowIndex = surveyItemCount * 2 + 4;
                mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 5 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex], staffCount + 1, staffCount + itemCount);
                mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 6 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex + 1], staffCount + 1, staffCount + itemCount);
                rowIndex = surveyItemCount * 2 + 7;
                mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 8 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex], staffCount + 1, staffCount + itemCount);
                mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 9 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex + 1], staffCount + 1, staffCount + itemCount);
   
                // Skips this group's staff rows plus one row for the next header. With 3 staff,
                // 9+3+1=13, so the next header lands on A1 row 13 and its staff rows start at row
                // 14.
                staffCount = staffCount + itemCount + 1;
                if (groupCount > 1)
                {
                    for (int i = 1; i < groupCount; i++)
                    {
                        itemCount = groupDTOList[i].surveyItems.Count;
                        // Rows are inserted above the next group (header plus first staff row) before
                        // copying, so that existing rows below are pushed down rather than
                        // overwritten.
                        mainSheet.Rows.Insert(staffCount - 1, 2);
                        // The header pattern is row 9 and the staff pattern row 10. Every insert
                        // happens below them, so they keep their positions for all groups.
                        Range rangeToCopy = mainSheet.Range[string.Format("A9:Z9")];
                        mainSheet.Range[string.Format("A{0}:Z{0}", staffCount)].CopyFrom(rangeToCopy, PasteSpecial.All);

                        mainSheet.Cells[staffCount - 1, 0].SetValue(groupDTOList[i].counterName);

                        // For staffCount 13 and 2 staff, this inserts 1 row at zero-based 14 and
                        // copies A10:Z10 into A14:Z15.
                        mainSheet.Rows.Insert(staffCount + 1, itemCount - 1);
                        rangeToCopy = mainSheet.Range[string.Format("A10:Z10")];
                        mainSheet.Range[string.Format("A{0}:Z{1}", staffCount + 1, staffCount + itemCount)].CopyFrom(rangeToCopy, PasteSpecial.All);
                        for (int j = 0; j < itemCount; j++)
                        {

                            surveyItemCount = groupDTOList[i].surveyItems[j].items.Count;
                            mainSheet.Cells[staffCount + j, 1].SetValue(groupDTOList[i].surveyItems[j].staffCode + "-" + groupDTOList[i].surveyItems[j].staffName);
                            mainSheet.Cells[staffCount + j, 7 + (surveyItemCount*2)].SetValue(groupDTOList[i].surveyItems[j].sellOutAmount);

                            mainSheet.Cells[staffCount + j, 8 + (surveyItemCount * 2)].SetValue(groupDTOList[i].surveyItems[j].targetAmount);

                            for (int k = 0; k < surveyItemCount; k++)
                            {
                                mainSheet.Cells[staffCount + j, (k + 1) * 2].SetValue(groupDTOList[i].surveyItems[j].items[k].notYetSurveyed + groupDTOList[i].surveyItems[j].items[k].surveyed);
                                mainSheet.Cells[staffCount + j, (k + 1) * 2 + 1].SetValue(groupDTOList[i].surveyItems[j].items[k].surveyed);
                            }
                        }
                        // Header sums are laid out as for the first group, on this group's header
                        // row (A1 row staffCount).
                        for (int k = 0; k < (surveyItemCount + 2) * 2; k++)
                        {
                            mainSheet.Cells[staffCount - 1, k + 2].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[k + 2], staffCount + 1, staffCount + itemCount);

                        }
                        rowIndex = surveyItemCount * 2 + 4;
                        mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 5 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex], staffCount + 1, staffCount + itemCount);
                        mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 6 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex + 1], staffCount + 1, staffCount + itemCount);
                        rowIndex = surveyItemCount * 2 + 7;
                        mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 8 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex], staffCount + 1, staffCount + itemCount);
                        mainSheet.Cells[staffCount - 1, surveyItemCount * 2 + 9 - 1].Formula = string.Format("SUM({0}{1}:{0}{2})", abcList[rowIndex + 1], staffCount + 1, staffCount + itemCount);

                        staffCount = staffCount + itemCount + 1;
                    }
                }
            }

            //Ẩn đường kẻ dọc ngang
            mainSheet.ActiveView.ShowGridlines = false;
            mainSheet.Cells.EndUpdate();

            // The method always returns true once the layout is written.
            return true;
        }
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Always passes doSupportsWorkReport in place of the supplied command. It also passes
            // null in place of listFilter.
            return base.ProvideReport(report, list, requestCommand.doSupportsWorkReport, counterSender, out code, out error, isTest, workbook, null);
        }
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // No conditions are checked, so every set of criteria is accepted.
            return null;
        }
    }
}
