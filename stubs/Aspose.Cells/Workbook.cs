// Stand-in for Aspose.Cells, namespace Aspose.Cells: Workbook, WorkbookSettings and SaveFormat, over
// the shared in-memory workbook model (SpreadsheetModel), read and written through NPOI.
using SpreadsheetModel;

namespace Aspose.Cells
{
    /// <summary>
    /// The formats a workbook is saved in; Auto takes the format from the file's extension.
    /// </summary>
    public enum SaveFormat
    {
        Auto
    }

    /// <summary>
    /// Settings of a workbook. CheckCompatibility asks whether the features of the workbook fit the
    /// format it is saved in; the model holds nothing that an older format lacks, so it only holds
    /// the value.
    /// </summary>
    public class WorkbookSettings
    {
        public bool CheckCompatibility { get; set; }
    }

    /// <summary>
    /// A workbook: new and empty, or read from a file (.xls, .xlsx, .csv by the extension).
    /// </summary>
    public class Workbook
    {
        private readonly WorkbookData m_data;

        public Workbook()
        {
            m_data = WorkbookData.CreateDefault("Sheet1");
            Settings = new WorkbookSettings { CheckCompatibility = true };
        }

        public Workbook(string file)
        {
            m_data = NpoiFile.Load(file);
            Settings = new WorkbookSettings { CheckCompatibility = true };
        }

        public WorkbookSettings Settings { get; private set; }

        /// <summary>
        /// The file the workbook was read from, or the one it was last saved to.
        /// </summary>
        public string FileName
        {
            get { return m_data.FileName; }
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            NpoiFile.Save(m_data, fileName, NpoiFile.KindFromExtension(fileName, FileKind.Xlsx));
        }
    }
}
