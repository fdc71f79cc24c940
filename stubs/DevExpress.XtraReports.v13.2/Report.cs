// Stand-in for DevExpress.XtraReports.v13.2, namespace DevExpress.XtraReports.UI: the report, its
// bands and the print tool that previews or prints it. Compile-only: CreateDocument builds
// nothing, exports write nothing and the print tool neither shows nor prints.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class Band : XRControl
    {
        /// <summary>Padding of the snap lines drawn for the band's controls in the designer.</summary>
        public PaddingInfo SnapLinePadding { get; set; }
    }

    public class DetailBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class GroupFooterBand : Band
    {
    }

    public class BandCollection : CollectionBase
    {
        public void AddRange(Band[] bands)
        {
            foreach (Band band in bands)
            {
                List.Add(band);
            }
        }
    }

    public class XtraReportBase : Band
    {
        public object DataSource { get; set; }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        private readonly BandCollection bands = new BandCollection();

        private readonly PrintingSystemBase printingSystem = new PrintingSystemBase();

        public BandCollection Bands
        {
            get { return bands; }
        }

        public Margins Margins { get; set; }

        public int PageHeight { get; set; }

        public int PageWidth { get; set; }

        public PaperKind PaperKind { get; set; }

        public Color PageColor { get; set; }

        /// <summary>Version of the designer that wrote the report layout.</summary>
        public string Version { get; set; }

        public bool ShowPrintMarginsWarning { get; set; }

        /// <summary>The printing system that holds the document built by CreateDocument.</summary>
        public PrintingSystemBase PrintingSystem
        {
            get { return printingSystem; }
        }

        public void CreateDocument()
        {
        }

        public void ExportToXlsx(string path)
        {
        }

        public void ExportToRtf(string path, RtfExportOptions options)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Previews or prints a report.</summary>
    public class ReportPrintTool : IDisposable
    {
        public ReportPrintTool(XtraReport report)
        {
        }

        public void ShowPreviewDialog()
        {
        }

        public void Print(string printerName)
        {
        }

        public void Dispose()
        {
        }
    }
}
