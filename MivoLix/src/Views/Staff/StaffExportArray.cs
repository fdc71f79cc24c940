/*
 * Fills a DevExpress Workbook with staff rows split into chunks of 50 records. Export reads the
 * worker's 1-based Core number and the workbook from an ExpandoObject. CalculateData asks the user
 * service for the staff count, works out the chunks, and hands this worker every chunk whose index
 * falls on its stride. ExportPerCore then adds one worksheet per chunk and writes staff code,
 * first name and last name into columns A to C. Sheet writes are locked on the shared workbook,
 * and GetResult returns that workbook.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework;
using MivoLix.Views.Staff.Infrastructure;
using System;
using System.Dynamic;
using System.Windows.Forms;

namespace MivoLix.Views.Staff
{
    public class StaffExportArray
    {

        private StaffDTO[] staffToBeExport;
        private Workbook workbook;

        public StaffExportArray()
        {
            staffToBeExport = new StaffDTO[] { };
        }
        public StaffExportArray(StaffDTO[] staffArray, Workbook workbook)
        {
            staffToBeExport = staffArray;
            this.workbook = workbook;
        }



        public void Export(object obj)
        {
            dynamic exportObject = obj as ExpandoObject;
            int core = (int)exportObject.Core;
            // Replaces any workbook passed to the constructor with the one carried in the export
            // object.
            workbook = exportObject.WorkBook as Workbook;
            CalculateData(core);
        }

        private void CalculateData(int core)
        {

            // Overwrites any service already assigned to the dataService property before counting.
            dataService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();

            long totalstaffCount = dataService.countStaff(new staffSCO());

            int exportChunkSize = 0;

            exportChunkSize = 50;

            // Rounds up, so 120 staff gives 3 chunks and the last chunk holds the remaining 20.
            int totalChunkPartition = (int)((totalstaffCount + exportChunkSize - 1) / exportChunkSize);

            int coreCount = System.Environment.ProcessorCount;

            // With 2 chunks on 8 processors this is 0.
            int chunkPerCore = totalChunkPartition / coreCount;

            // Core is 1-based: core 1 handles chunk indexes 0, coreCount, 2 * coreCount and so on,
            // and core 2 handles 1, coreCount + 1 and so on.
            for (int i = core - 1; i < totalChunkPartition; i += coreCount)
            {
                // Chunk 2 covers records 100 up to but not including 150, or up to the staff count.
                int start = i * exportChunkSize;
                int end = Math.Min((i + 1) * exportChunkSize, (int)totalstaffCount);
                ExportPerCore(start, end, core, i);
            }


        }

        private void ExportPerCore(int start, int end, int core, int index)
        {


            staffSCO sco = new staffSCO();

            // Searches with an empty criteria object and then indexes into the result from start
            // up to end.
            staffVO[] staff = dataService.searchStaff(sco);

            // Core 1 with chunk index 3 gives "Sheet13".
            string sheetName = "Sheet" + core.ToString() + index.ToString();

            // Several Export calls can share one workbook, so adding and filling sheets is
            // serialized on it.
            lock (workbook)
            {
                Worksheet localSheet = null;
                workbook.Worksheets.Add(sheetName);
                localSheet = workbook.Worksheets[sheetName];
                if (localSheet == null)
                {
                    return;
                }
                // Data starts at row 2, so row 1 of each sheet stays empty.
                int rowIndex = 2;
                for (int k = start; k < end; k++)
                {
                    StaffDTO dto = StaffDTO.TransformToDTO(staff[k]);
                    localSheet.Cells[("A" + rowIndex.ToString())].Value = dto.staffCode;
                    localSheet.Cells[("B" + rowIndex.ToString())].Value = dto.firstName;
                    localSheet.Cells[("C" + rowIndex.ToString())].Value = dto.lastName;
                    rowIndex++;
                }
            }
        }

        public Workbook GetResult()
        {
            return workbook;
        }



        public IUserService dataService { get; set; }


    }
}
