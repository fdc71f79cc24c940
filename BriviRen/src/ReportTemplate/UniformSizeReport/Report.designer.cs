namespace ReportTemplate.UniformSizeReport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using BriviRen.Common.Report.Template;

    /// <summary>
    ///     The report.
    /// </summary>
    public partial class Report : XtraReport, IReportTemplate
    {
        #region Fields

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initialises a new instance of the <see cref="Report" /> class.
        /// </summary>
        public Report()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The set data source.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        public void SetDataSource(object obj)
        {
            this.DataSource = obj;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DetailBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTbStaffId = new XRTableCell();
            this.xrTbCellStaffNameVN = new XRTableCell();
            this.xrTbCellStaffNameEng = new XRTableCell();
            this.xrTbCellDateOfBirth = new XRTableCell();
            this.xrTbCellPersonalId = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.xrLbReportHeader = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLbCounters = new XRLabel();
            this.xrLb1 = new XRLabel();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.PageHeader = new PageHeaderBand();
            ((ISupportInitialize)(this.xrTable2)).BeginInit();
            ((ISupportInitialize)(this.xrTable1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();

            // Detail
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable2 });
            this.Detail.HeightF = 25F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;

            // xrTable2
            this.xrTable2.BorderColor = Color.Black;
            this.xrTable2.Font = new Font("Times New Roman", 9.75F);
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.000007F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable2.SizeF = new SizeF(699.9999F, 25F);
            this.xrTable2.StylePriority.UseBorderColor = false;
            this.xrTable2.StylePriority.UseFont = false;
            this.xrTable2.StylePriority.UseTextAlignment = false;
            this.xrTable2.TextAlignment = TextAlignment.MiddleCenter;

            // xrTableRow2
            this.xrTableRow2.BackColor = Color.Transparent;
            this.xrTableRow2.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableRow2.Cells.AddRange(
                new XRTableCell[]
                    {
                        this.xrTbStaffId,
                        this.xrTbCellStaffNameVN,
                        this.xrTbCellStaffNameEng,
                        this.xrTbCellDateOfBirth,
                        this.xrTbCellPersonalId
                    });
            this.xrTableRow2.Font = new Font("Times New Roman", 9.75F);
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.StylePriority.UseBackColor = false;
            this.xrTableRow2.StylePriority.UseBorders = false;
            this.xrTableRow2.StylePriority.UseFont = false;
            this.xrTableRow2.StylePriority.UseTextAlignment = false;
            this.xrTableRow2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableRow2.Weight = 1D;

            // xrTbStaffId
            this.xrTbStaffId.Name = "xrTbStaffId";
            this.xrTbStaffId.Weight = 0.27598382046783937D;

            // xrTbCellStaffNameVN
            this.xrTbCellStaffNameVN.Name = "xrTbCellStaffNameVN";
            this.xrTbCellStaffNameVN.Weight = 0.4727590371329139D;

            // xrTbCellStaffNameEng
            this.xrTbCellStaffNameEng.Name = "xrTbCellStaffNameEng";
            this.xrTbCellStaffNameEng.Weight = 0.47091993968158874D;

            // xrTbCellDateOfBirth
            this.xrTbCellDateOfBirth.Name = "xrTbCellDateOfBirth";
            this.xrTbCellDateOfBirth.Weight = 0.5996506294355387D;

            // xrTbCellPersonalId
            this.xrTbCellPersonalId.Name = "xrTbCellPersonalId";
            this.xrTbCellPersonalId.Weight = 0.3875071127119263D;

            // TopMargin
            this.TopMargin.HeightF = 52F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;

            // xrLbReportHeader
            this.xrLbReportHeader.Font = new Font("Times New Roman", 20.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.xrLbReportHeader.LocationFloat = new DevExpress.Utils.PointFloat(0.9999593F, 0F);
            this.xrLbReportHeader.Name = "xrLbReportHeader";
            this.xrLbReportHeader.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLbReportHeader.SizeF = new SizeF(699.9999F, 35.5F);
            this.xrLbReportHeader.StylePriority.UseFont = false;
            this.xrLbReportHeader.StylePriority.UseTextAlignment = false;
            this.xrLbReportHeader.Text = "BA UNIFORM SIZE REPORT";
            this.xrLbReportHeader.TextAlignment = TextAlignment.MiddleCenter;

            // BottomMargin
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;

            // ReportHeader
            this.ReportHeader.Controls.AddRange(
                new XRControl[] { this.xrLbCounters, this.xrLb1, this.xrLbReportHeader });
            this.ReportHeader.HeightF = 110.75F;
            this.ReportHeader.Name = "ReportHeader";

            // xrLbCounters
            this.xrLbCounters.Font = new Font("Times New Roman", 9.75F);
            this.xrLbCounters.LocationFloat = new DevExpress.Utils.PointFloat(88.54163F, 60.83333F);
            this.xrLbCounters.Name = "xrLbCounters";
            this.xrLbCounters.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLbCounters.SizeF = new SizeF(299.3334F, 24.04167F);
            this.xrLbCounters.StylePriority.UseFont = false;
            this.xrLbCounters.StylePriority.UseTextAlignment = false;
            this.xrLbCounters.TextAlignment = TextAlignment.MiddleLeft;

            // xrLb1
            this.xrLb1.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.xrLb1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.83333F);
            this.xrLb1.Name = "xrLb1";
            this.xrLb1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLb1.SizeF = new SizeF(88.54163F, 24.04166F);
            this.xrLb1.StylePriority.UseFont = false;
            this.xrLb1.StylePriority.UseTextAlignment = false;
            this.xrLb1.Text = "COUNTER(S)";
            this.xrLb1.TextAlignment = TextAlignment.MiddleLeft;

            // xrTable1
            this.xrTable1.BorderColor = Color.Black;
            this.xrTable1.Font = new Font("Times New Roman", 9.75F);
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(1.000007F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow1 });
            this.xrTable1.SizeF = new SizeF(699.9999F, 50F);
            this.xrTable1.StylePriority.UseBorderColor = false;
            this.xrTable1.StylePriority.UseFont = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = TextAlignment.MiddleCenter;

            // xrTableRow1
            this.xrTableRow1.BackColor = Color.YellowGreen;
            this.xrTableRow1.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom | BorderSide.Top;
            this.xrTableRow1.Cells.AddRange(
                new XRTableCell[]
                    {
                        this.xrTableCell1, this.xrTableCell2, this.xrTableCell3, this.xrTableCell4, this.xrTableCell5
                    });
            this.xrTableRow1.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.StylePriority.UseBackColor = false;
            this.xrTableRow1.StylePriority.UseBorders = false;
            this.xrTableRow1.StylePriority.UseFont = false;
            this.xrTableRow1.Weight = 2D;

            // xrTableCell1
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Text = "STAFF ID";
            this.xrTableCell1.Weight = 0.27598379859470845D;

            // xrTableCell2
            this.xrTableCell2.Multiline = true;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Text = "STAFF NAME\r\nIN VIETNAMESE";
            this.xrTableCell2.Weight = 0.47275891687800814D;

            // xrTableCell3
            this.xrTableCell3.Multiline = true;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Text = "STAFF NAME\r\nIN ENGLISH";
            this.xrTableCell3.Weight = 0.4709198916860289D;

            // xrTableCell4
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Text = "DATE OF BIRTH";
            this.xrTableCell4.Weight = 0.5996506945593638D;

            // xrTableCell5
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Text = "PERSONAL ID";
            this.xrTableCell5.Weight = 0.3875071152629437D;

            // PageHeader
            this.PageHeader.Controls.AddRange(new XRControl[] { this.xrTable1 });
            this.PageHeader.HeightF = 50F;
            this.PageHeader.Name = "PageHeader";

            // Report
            this.Bands.AddRange(
                new Band[]
                    {
                        this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader, this.PageHeader
                    });
            this.Margins = new System.Drawing.Printing.Margins(100, 99, 52, 100);
            this.PageHeight = 1654;
            this.PageWidth = 900;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.Version = "13.2";
            ((ISupportInitialize)(this.xrTable2)).EndInit();
            ((ISupportInitialize)(this.xrTable1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion

        /// <summary>
        /// The det band.
        /// </summary>
        private DetailBand Detail;

        /// <summary>
        /// The top margin band.
        /// </summary>
        private TopMarginBand TopMargin;

        /// <summary>
        /// The bottom margin band.
        /// </summary>
        private BottomMarginBand BottomMargin;

        /// <summary>
        /// The xr lb report header.
        /// </summary>
        private XRLabel xrLbReportHeader;

        /// <summary>
        /// The report header.
        /// </summary>
        private ReportHeaderBand ReportHeader;

        /// <summary>
        /// The xr lb 1.
        /// </summary>
        private XRLabel xrLb1;

        /// <summary>
        /// The xr lb counters.
        /// </summary>
        private XRLabel xrLbCounters;

        /// <summary>
        /// The xr table 1.
        /// </summary>
        private XRTable xrTable1;

        /// <summary>
        /// The xr table row 1.
        /// </summary>
        private XRTableRow xrTableRow1;

        /// <summary>
        /// The xr table cell 1.
        /// </summary>
        private XRTableCell xrTableCell1;

        /// <summary>
        /// The xr table cell 2.
        /// </summary>
        private XRTableCell xrTableCell2;

        /// <summary>
        /// The xr table cell 3.
        /// </summary>
        private XRTableCell xrTableCell3;

        /// <summary>
        /// The xr table cell 4.
        /// </summary>
        private XRTableCell xrTableCell4;

        /// <summary>
        /// The xr table cell 5.
        /// </summary>
        private XRTableCell xrTableCell5;

        /// <summary>
        /// The xr table 2.
        /// </summary>
        private XRTable xrTable2;

        /// <summary>
        /// The xr table row 2.
        /// </summary>
        private XRTableRow xrTableRow2;

        /// <summary>
        /// The xr tb staff id.
        /// </summary>
        private XRTableCell xrTbStaffId;

        /// <summary>
        /// The xr tb cell staff name vn.
        /// </summary>
        private XRTableCell xrTbCellStaffNameVN;

        /// <summary>
        /// The xr tb cell staff name eng.
        /// </summary>
        private XRTableCell xrTbCellStaffNameEng;

        /// <summary>
        /// The xr tb cell date of birth.
        /// </summary>
        private XRTableCell xrTbCellDateOfBirth;

        /// <summary>
        /// The xr tb cell personal id.
        /// </summary>
        private XRTableCell xrTbCellPersonalId;

        /// <summary>
        /// The page header.
        /// </summary>
        private PageHeaderBand PageHeader;

        #endregion
    }
}
