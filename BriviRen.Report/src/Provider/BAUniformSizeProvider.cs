/*
 * Builds one sheet per counter, with staff in columns A to G and a new column for each distinct
 * uniform name met while reading the rows. A dictionary maps each uniform name seen so far to its
 * column. Later staff with that uniform write their size into the same column, and a new name
 * takes the next free column with an upper-case heading on row 6. The uniform cells use zero-based
 * coordinates, so column index 7 is H and row index 5 is spreadsheet row 6.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.ServicesInterface;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System.Collections.Generic;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    //BA
    public class BAUniformSizeProvider : AbsProvider<BAUniformSizeReportDTO>
    {
        public BAUniformSizeProvider() : base()
        {
        }

        public BAUniformSizeProvider(List<BAUniformSizeReportDTO> list) : base(list)
        {
        }
        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // Always runs the base report with BA_UNIFORM_SIZE_REPORT, whatever command is passed.
            return base.ProvideReport(report, list, requestCommand.BA_UNIFORM_SIZE_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
        }


        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, BAUniformSizeReportDTO reportDTO, string sheetName)
        {
            List<BAUniformSizeReportItemDTO> list = reportDTO.ReportList;
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(mainSheet, templateSheet, COLUNM_G);
            // The counter name is appended to the template's A4 label; a missing label becomes an
            // empty string.
            mainSheet.Cells["A4"].SetValue(mainSheet.Cells["A4"].Value?.ToString() + " " + reportDTO.Counter);

            mainSheet.Cells.BeginUpdate();
            int index = 7;
            // Next free uniform column as a zero-based index; 7 is column H, right after the staff
            // fields.
            int uniformIndex = 7;
            int uniformRowIndex = 6;
            if (list != null)
            {
                Dictionary<string, int> uniformHeaderDictionary = new Dictionary<string, int>();
                foreach (var item in list)
                {
                    mainSheet.Cells[COLUNM_A + index.ToString()].SetValue(item.StaffId);
                    mainSheet.Cells[COLUNM_B + index.ToString()].SetValue(item.StaffNameVN);
                    mainSheet.Cells[COLUNM_C + index.ToString()].SetValue(item.StaffNameEN);
                    if (item.Birthday != null)
                    {
                        // Birthdays from year 1900 on are stored as real dates shown as
                        // dd/MM/yyyy; earlier years are written as day and month text with no
                        // year.
                        if (item.Birthday.Value.Year >= 1900)
                        {
                            mainSheet.Cells[COLUNM_D + index.ToString()].SetValue(item.Birthday);
                            mainSheet.Cells[COLUNM_D + index.ToString()].NumberFormat = "dd/MM/yyyy";
                        }
                        else
                            mainSheet.Cells[COLUNM_D + index.ToString()].SetValue(ReportUtils.FormatNumber(item.Birthday.Value.Day) + "/" + ReportUtils.FormatNumber(item.Birthday.Value.Month));
                    }
                    mainSheet.Cells[COLUNM_E + index.ToString()].SetValue(item.PersonalId);
                    mainSheet.Cells[COLUNM_F + index.ToString()].SetValue(item.Telephone);
                    mainSheet.Cells[COLUNM_G + index.ToString()].SetValue(item.Counter);

                    List<UniformDTO> uniformDTOs = item.UniformSizeDTOs;
                    if (uniformDTOs != null && uniformDTOs.Count > 0)
                    {
                        foreach (var uniformItem in uniformDTOs)
                        {
                            // index - 1 turns the one-based staff row into the zero-based row
                            // index this indexer expects.
                            if (uniformItem.UniformName != null && uniformHeaderDictionary.ContainsKey(uniformItem.UniformName))
                                mainSheet.Cells[index - 1, uniformHeaderDictionary[uniformItem.UniformName]].SetValue(uniformItem.UniformSize);
                            else
                            {
                                if (!string.IsNullOrEmpty(uniformItem.UniformName))
                                {
                                    uniformHeaderDictionary.Add(uniformItem.UniformName, uniformIndex);
                                    mainSheet.Cells[uniformRowIndex - 1, uniformIndex].SetValue(uniformItem.UniformName.ToUpper());
                                    mainSheet.Cells[index - 1, uniformIndex].SetValue(uniformItem.UniformSize);
                                }
                                // The column counter also advances for an entry with no name,
                                // which gets no heading or size.
                                uniformIndex++;
                            }
                        }
                    }

                    index++;
                }

                // Borders run from row 7 to the last staff row and across to the last uniform
                // column, or to G when no uniform column was added.
                range = mainSheet[string.Format("A7:{0}{1}", mainSheet.Columns[uniformIndex - 1].Heading, index - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
                // Heading styling is applied only when at least one uniform column exists.
                if (uniformIndex > 7)
                {
                    range = mainSheet[string.Format("H{1}:{0}{1}", mainSheet.Columns[uniformIndex - 1].Heading, uniformRowIndex)];
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                    range.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
                    range.Font.Bold = true;
                    range.FillColor = Color.Yellow;
                }
            }

            // Auto-fitting starts at row 4 so the header label counts toward the column widths.
            range = mainSheet[string.Format("A4:{0}{1}", mainSheet.Columns[uniformIndex - 1].Heading, index - 1)];
            range.AutoFitColumns();
            mainSheet.Cells.EndUpdate();
            return true;
        }
    }
}
