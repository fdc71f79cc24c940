/*
 * Builds a DevExpress report that prints one 25-unit-high table row per record in its data source,
 * followed by a footer row labelled "TOTAL". The caller constructs the report, which lays out all
 * bands through InitializeComponent, then passes the records to SetDataSource. The detail and
 * footer tables are each 2675 wide with 25 cells, and matching cells share the same weight, so
 * footer columns sit exactly under detail columns. Apart from the two label cells, no cell text is
 * set here.
 */
#region

using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraReports.UI;
#endregion
namespace ReportTemplate.Target {

public class SubReportCounter : XtraReport {
	public SubReportCounter() { InitializeComponent(); }
	/// <summary>
	/// Replaces the report's data source; the Detail band repeats once per record, so this must be
	/// called before the document is created.
	/// </summary>
	public void SetDataSource(object obj) {
		DataSource = obj;
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
		// Releases the designer container only on an explicit Dispose (disposing true); the base
		// report is disposed in both cases.
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.Detail = new DevExpress.XtraReports.UI.DetailBand();
		this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
		this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
		this.xrTbCellBA = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransTarget = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransAch = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransAchPercent = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransEvol = new DevExpress.XtraReports.UI.XRTableCell();
		this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
		this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
		this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
		this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
		this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellCusEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellTransEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellValueEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellAmountPerTransEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransTargetTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransAchTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransAchPercentTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.xrTbCellUnitPerTransEvolTotal = new DevExpress.XtraReports.UI.XRTableCell();
		this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
		((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
		// 
		// Detail
		// 
		this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrTable2});
		this.Detail.HeightF = 25F;
		this.Detail.Name = "Detail";
		this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
		this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
		// 
		// xrTable2
		// 
		this.xrTable2.BorderColor = System.Drawing.Color.Black;
		this.xrTable2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
		this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
		this.xrTable2.Name = "xrTable2";
		this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow2});
		this.xrTable2.SizeF = new System.Drawing.SizeF(2675F, 25F);
		this.xrTable2.StylePriority.UseBorderColor = false;
		this.xrTable2.StylePriority.UseFont = false;
		this.xrTable2.StylePriority.UseTextAlignment = false;
		this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
		// 
		// xrTableRow2
		// 
		this.xrTableRow2.BackColor = System.Drawing.Color.Transparent;
		this.xrTableRow2.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
		this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrTbCellBA,
			this.xrTbCellCusTarget,
			this.xrTbCellCusAch,
			this.xrTbCellCusAchPercent,
			this.xrTbCellCusEvol,
			this.xrTbCellTransTarget,
			this.xrTbCellTransAch,
			this.xrTbCellTransAchPercent,
			this.xrTbCellTransEvol,
			this.xrTbCellValueTarget,
			this.xrTbCellValueAch,
			this.xrTbCellValueAchPercent,
			this.xrTbCellValueEvol,
			this.xrTbCellUnitTarget,
			this.xrTbCellUnitAch,
			this.xrTbCellUnitAchPercent,
			this.xrTbCellUnitEvol,
			this.xrTbCellAmountPerTransTarget,
			this.xrTbCellAmountPerTransAch,
			this.xrTbCellAmountPerTransAchPercent,
			this.xrTbCellAmountPerTransEvol,
			this.xrTbCellUnitPerTransTarget,
			this.xrTbCellUnitPerTransAch,
			this.xrTbCellUnitPerTransAchPercent,
			this.xrTbCellUnitPerTransEvol});
		this.xrTableRow2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
		this.xrTableRow2.Name = "xrTableRow2";
		this.xrTableRow2.StylePriority.UseBackColor = false;
		this.xrTableRow2.StylePriority.UseBorders = false;
		this.xrTableRow2.StylePriority.UseFont = false;
		this.xrTableRow2.StylePriority.UseTextAlignment = false;
		this.xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
		this.xrTableRow2.Weight = 1D;
		// 
		// xrTbCellBA
		// 
		this.xrTbCellBA.BackColor = System.Drawing.Color.Salmon;
		this.xrTbCellBA.BorderColor = System.Drawing.Color.Black;
		this.xrTbCellBA.Borders = DevExpress.XtraPrinting.BorderSide.None;
		this.xrTbCellBA.Name = "xrTbCellBA";
		this.xrTbCellBA.StylePriority.UseBackColor = false;
		this.xrTbCellBA.StylePriority.UseBorderColor = false;
		this.xrTbCellBA.StylePriority.UseBorders = false;
		this.xrTbCellBA.Text = "BA 1";
		this.xrTbCellBA.Weight = 0.18046428518805241D;
		// 
		// xrTbCellCusTarget
		// 
		this.xrTbCellCusTarget.Name = "xrTbCellCusTarget";
		this.xrTbCellCusTarget.Weight = 0.17324574901510406D;
		// 
		// xrTbCellCusAch
		// 
		this.xrTbCellCusAch.Name = "xrTbCellCusAch";
		this.xrTbCellCusAch.Weight = 0.17324566089776208D;
		// 
		// xrTbCellCusAchPercent
		// 
		this.xrTbCellCusAchPercent.Name = "xrTbCellCusAchPercent";
		this.xrTbCellCusAchPercent.Weight = 0.17324579307377502D;
		// 
		// xrTbCellCusEvol
		// 
		this.xrTbCellCusEvol.Name = "xrTbCellCusEvol";
		this.xrTbCellCusEvol.Weight = 0.093841460874183096D;
		// 
		// xrTbCellTransTarget
		// 
		this.xrTbCellTransTarget.Name = "xrTbCellTransTarget";
		this.xrTbCellTransTarget.Weight = 0.17324573837756109D;
		// 
		// xrTbCellTransAch
		// 
		this.xrTbCellTransAch.Name = "xrTbCellTransAch";
		this.xrTbCellTransAch.Weight = 0.17324566127488691D;
		// 
		// xrTbCellTransAchPercent
		// 
		this.xrTbCellTransAchPercent.Name = "xrTbCellTransAchPercent";
		this.xrTbCellTransAchPercent.Weight = 0.17324592562691266D;
		// 
		// xrTbCellTransEvol
		// 
		this.xrTbCellTransEvol.Name = "xrTbCellTransEvol";
		this.xrTbCellTransEvol.Weight = 0.093841450236640092D;
		// 
		// xrTbCellValueTarget
		// 
		this.xrTbCellValueTarget.Name = "xrTbCellValueTarget";
		this.xrTbCellValueTarget.Weight = 0.17324575419558763D;
		// 
		// xrTbCellValueAch
		// 
		this.xrTbCellValueAch.Name = "xrTbCellValueAch";
		this.xrTbCellValueAch.Weight = 0.17324557796090378D;
		// 
		// xrTbCellValueAchPercent
		// 
		this.xrTbCellValueAchPercent.Name = "xrTbCellValueAchPercent";
		this.xrTbCellValueAchPercent.Weight = 0.17324575419558763D;
		// 
		// xrTbCellValueEvol
		// 
		this.xrTbCellValueEvol.Name = "xrTbCellValueEvol";
		this.xrTbCellValueEvol.Weight = 0.093841631274682791D;
		// 
		// xrTbCellUnitTarget
		// 
		this.xrTbCellUnitTarget.Name = "xrTbCellUnitTarget";
		this.xrTbCellUnitTarget.Weight = 0.17324575059238081D;
		// 
		// xrTbCellUnitAch
		// 
		this.xrTbCellUnitAch.Name = "xrTbCellUnitAch";
		this.xrTbCellUnitAch.Weight = 0.17324557435769694D;
		// 
		// xrTbCellUnitAchPercent
		// 
		this.xrTbCellUnitAchPercent.Name = "xrTbCellUnitAchPercent";
		this.xrTbCellUnitAchPercent.Weight = 0.17324591581239689D;
		// 
		// xrTbCellUnitEvol
		// 
		this.xrTbCellUnitEvol.Name = "xrTbCellUnitEvol";
		this.xrTbCellUnitEvol.Weight = 0.093841264187440504D;
		// 
		// xrTbCellAmountPerTransTarget
		// 
		this.xrTbCellAmountPerTransTarget.Name = "xrTbCellAmountPerTransTarget";
		this.xrTbCellAmountPerTransTarget.Weight = 0.17324593004720823D;
		// 
		// xrTbCellAmountPerTransAch
		// 
		this.xrTbCellAmountPerTransAch.Name = "xrTbCellAmountPerTransAch";
		this.xrTbCellAmountPerTransAch.Weight = 0.17324540134315666D;
		// 
		// xrTbCellAmountPerTransAchPercent
		// 
		this.xrTbCellAmountPerTransAchPercent.Name = "xrTbCellAmountPerTransAchPercent";
		this.xrTbCellAmountPerTransAchPercent.Weight = 0.17324539032848893D;
		// 
		// xrTbCellAmountPerTransEvol
		// 
		this.xrTbCellAmountPerTransEvol.Name = "xrTbCellAmountPerTransEvol";
		this.xrTbCellAmountPerTransEvol.Weight = 0.093841796111635619D;
		// 
		// xrTbCellUnitPerTransTarget
		// 
		this.xrTbCellUnitPerTransTarget.Name = "xrTbCellUnitPerTransTarget";
		this.xrTbCellUnitPerTransTarget.Weight = 0.17324608693270105D;
		// 
		// xrTbCellUnitPerTransAch
		// 
		this.xrTbCellUnitPerTransAch.Name = "xrTbCellUnitPerTransAch";
		this.xrTbCellUnitPerTransAch.Weight = 0.17324574547800112D;
		// 
		// xrTbCellUnitPerTransAchPercent
		// 
		this.xrTbCellUnitPerTransAchPercent.Name = "xrTbCellUnitPerTransAchPercent";
		this.xrTbCellUnitPerTransAchPercent.Weight = 0.17324539300863341D;
		// 
		// xrTbCellUnitPerTransEvol
		// 
		this.xrTbCellUnitPerTransEvol.Name = "xrTbCellUnitPerTransEvol";
		this.xrTbCellUnitPerTransEvol.Weight = 0.09384203009980266D;
		// 
		// TopMargin
		// 
		this.TopMargin.Name = "TopMargin";
		this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
		this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
		// 
		// BottomMargin
		// 
		this.BottomMargin.Name = "BottomMargin";
		this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
		this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
		// 
		// xrTable1
		// 
		this.xrTable1.BorderColor = System.Drawing.Color.Black;
		this.xrTable1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
		this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
		this.xrTable1.Name = "xrTable1";
		this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow1});
		this.xrTable1.SizeF = new System.Drawing.SizeF(2675F, 25F);
		this.xrTable1.StylePriority.UseBorderColor = false;
		this.xrTable1.StylePriority.UseFont = false;
		this.xrTable1.StylePriority.UseTextAlignment = false;
		this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
		// 
		// xrTableRow1
		// 
		this.xrTableRow1.BackColor = System.Drawing.Color.Transparent;
		this.xrTableRow1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
		this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrTableCell3,
			this.xrTbCellCusTargetTotal,
			this.xrTbCellCusAchTotal,
			this.xrTbCellCusAchPercentTotal,
			this.xrTbCellCusEvolTotal,
			this.xrTbCellTransTargetTotal,
			this.xrTbCellTransAchTotal,
			this.xrTbCellTransAchPercentTotal,
			this.xrTbCellTransEvolTotal,
			this.xrTbCellValueTargetTotal,
			this.xrTbCellValueAchTotal,
			this.xrTbCellValueAchPercentTotal,
			this.xrTbCellValueEvolTotal,
			this.xrTbCellUnitTargetTotal,
			this.xrTbCellUnitAchTotal,
			this.xrTbCellUnitAchPercentTotal,
			this.xrTbCellUnitEvolTotal,
			this.xrTbCellAmountPerTransTargetTotal,
			this.xrTbCellAmountPerTransAchTotal,
			this.xrTbCellAmountPerTransAchPercentTotal,
			this.xrTbCellAmountPerTransEvolTotal,
			this.xrTbCellUnitPerTransTargetTotal,
			this.xrTbCellUnitPerTransAchTotal,
			this.xrTbCellUnitPerTransAchPercentTotal,
			this.xrTbCellUnitPerTransEvolTotal});
		this.xrTableRow1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
		this.xrTableRow1.Name = "xrTableRow1";
		this.xrTableRow1.StylePriority.UseBackColor = false;
		this.xrTableRow1.StylePriority.UseBorders = false;
		this.xrTableRow1.StylePriority.UseFont = false;
		this.xrTableRow1.StylePriority.UseTextAlignment = false;
		this.xrTableRow1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
		this.xrTableRow1.Weight = 1D;
		// 
		// xrTableCell3
		// 
		this.xrTableCell3.BackColor = System.Drawing.Color.Orange;
		this.xrTableCell3.BorderColor = System.Drawing.Color.Black;
		this.xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.None;
		this.xrTableCell3.Name = "xrTableCell3";
		this.xrTableCell3.StylePriority.UseBackColor = false;
		this.xrTableCell3.StylePriority.UseBorderColor = false;
		this.xrTableCell3.StylePriority.UseBorders = false;
		this.xrTableCell3.Text = "TOTAL";
		this.xrTableCell3.Weight = 0.18046428518805241D;
		// 
		// xrTbCellCusTargetTotal
		// 
		this.xrTbCellCusTargetTotal.Name = "xrTbCellCusTargetTotal";
		this.xrTbCellCusTargetTotal.Weight = 0.17324574901510406D;
		// 
		// xrTbCellCusAchTotal
		// 
		this.xrTbCellCusAchTotal.Name = "xrTbCellCusAchTotal";
		this.xrTbCellCusAchTotal.Weight = 0.17324566089776208D;
		// 
		// xrTbCellCusAchPercentTotal
		// 
		this.xrTbCellCusAchPercentTotal.Name = "xrTbCellCusAchPercentTotal";
		this.xrTbCellCusAchPercentTotal.Weight = 0.17324579307377502D;
		// 
		// xrTbCellCusEvolTotal
		// 
		this.xrTbCellCusEvolTotal.Name = "xrTbCellCusEvolTotal";
		this.xrTbCellCusEvolTotal.Weight = 0.093841460874183096D;
		// 
		// xrTbCellTransTargetTotal
		// 
		this.xrTbCellTransTargetTotal.Name = "xrTbCellTransTargetTotal";
		this.xrTbCellTransTargetTotal.Weight = 0.17324573837756109D;
		// 
		// xrTbCellTransAchTotal
		// 
		this.xrTbCellTransAchTotal.Name = "xrTbCellTransAchTotal";
		this.xrTbCellTransAchTotal.Weight = 0.17324566127488691D;
		// 
		// xrTbCellTransAchPercentTotal
		// 
		this.xrTbCellTransAchPercentTotal.Name = "xrTbCellTransAchPercentTotal";
		this.xrTbCellTransAchPercentTotal.Weight = 0.17324592562691266D;
		// 
		// xrTbCellTransEvolTotal
		// 
		this.xrTbCellTransEvolTotal.Name = "xrTbCellTransEvolTotal";
		this.xrTbCellTransEvolTotal.Weight = 0.093841450236640092D;
		// 
		// xrTbCellValueTargetTotal
		// 
		this.xrTbCellValueTargetTotal.Name = "xrTbCellValueTargetTotal";
		this.xrTbCellValueTargetTotal.Weight = 0.17324575419558763D;
		// 
		// xrTbCellValueAchTotal
		// 
		this.xrTbCellValueAchTotal.Name = "xrTbCellValueAchTotal";
		this.xrTbCellValueAchTotal.Weight = 0.17324557796090378D;
		// 
		// xrTbCellValueAchPercentTotal
		// 
		this.xrTbCellValueAchPercentTotal.Name = "xrTbCellValueAchPercentTotal";
		this.xrTbCellValueAchPercentTotal.Weight = 0.17324575419558763D;
		// 
		// xrTbCellValueEvolTotal
		// 
		this.xrTbCellValueEvolTotal.Name = "xrTbCellValueEvolTotal";
		this.xrTbCellValueEvolTotal.Weight = 0.093841631274682791D;
		// 
		// xrTbCellUnitTargetTotal
		// 
		this.xrTbCellUnitTargetTotal.Name = "xrTbCellUnitTargetTotal";
		this.xrTbCellUnitTargetTotal.Weight = 0.17324575059238081D;
		// 
		// xrTbCellUnitAchTotal
		// 
		this.xrTbCellUnitAchTotal.Name = "xrTbCellUnitAchTotal";
		this.xrTbCellUnitAchTotal.Weight = 0.17324557435769694D;
		// 
		// xrTbCellUnitAchPercentTotal
		// 
		this.xrTbCellUnitAchPercentTotal.Name = "xrTbCellUnitAchPercentTotal";
		this.xrTbCellUnitAchPercentTotal.Weight = 0.17324591581239689D;
		// 
		// xrTbCellUnitEvolTotal
		// 
		this.xrTbCellUnitEvolTotal.Name = "xrTbCellUnitEvolTotal";
		this.xrTbCellUnitEvolTotal.Weight = 0.093841264187440504D;
		// 
		// xrTbCellAmountPerTransTargetTotal
		// 
		this.xrTbCellAmountPerTransTargetTotal.Name = "xrTbCellAmountPerTransTargetTotal";
		this.xrTbCellAmountPerTransTargetTotal.Weight = 0.17324593004720823D;
		// 
		// xrTbCellAmountPerTransAchTotal
		// 
		this.xrTbCellAmountPerTransAchTotal.Name = "xrTbCellAmountPerTransAchTotal";
		this.xrTbCellAmountPerTransAchTotal.Weight = 0.17324540134315666D;
		// 
		// xrTbCellAmountPerTransAchPercentTotal
		// 
		this.xrTbCellAmountPerTransAchPercentTotal.Name = "xrTbCellAmountPerTransAchPercentTotal";
		this.xrTbCellAmountPerTransAchPercentTotal.Weight = 0.17324539032848893D;
		// 
		// xrTbCellAmountPerTransEvolTotal
		// 
		this.xrTbCellAmountPerTransEvolTotal.Name = "xrTbCellAmountPerTransEvolTotal";
		this.xrTbCellAmountPerTransEvolTotal.Weight = 0.093841796111635619D;
		// 
		// xrTbCellUnitPerTransTargetTotal
		// 
		this.xrTbCellUnitPerTransTargetTotal.Name = "xrTbCellUnitPerTransTargetTotal";
		this.xrTbCellUnitPerTransTargetTotal.Weight = 0.17324608693270105D;
		// 
		// xrTbCellUnitPerTransAchTotal
		// 
		this.xrTbCellUnitPerTransAchTotal.Name = "xrTbCellUnitPerTransAchTotal";
		this.xrTbCellUnitPerTransAchTotal.Weight = 0.17324574547800112D;
		// 
		// xrTbCellUnitPerTransAchPercentTotal
		// 
		this.xrTbCellUnitPerTransAchPercentTotal.Name = "xrTbCellUnitPerTransAchPercentTotal";
		this.xrTbCellUnitPerTransAchPercentTotal.Weight = 0.17324539300863341D;
		// 
		// xrTbCellUnitPerTransEvolTotal
		// 
		this.xrTbCellUnitPerTransEvolTotal.Name = "xrTbCellUnitPerTransEvolTotal";
		this.xrTbCellUnitPerTransEvolTotal.Weight = 0.09384203009980266D;
		// 
		// GroupFooter1
		// 
		this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrTable1});
		this.GroupFooter1.HeightF = 25F;
		this.GroupFooter1.Name = "GroupFooter1";
		// 
		// SubReportCounter
		// 
		this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.Detail,
			this.TopMargin,
			this.BottomMargin,
			this.GroupFooter1});
		this.PageWidth = 3000;
		this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
		this.Version = "13.2";
		((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this)).EndInit();
	}

	#endregion

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraReports.UI.DetailBand Detail;
	private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
	private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
	private DevExpress.XtraReports.UI.XRTable xrTable2;
	private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
	/// <summary>
	/// First detail column, which prints the fixed text "BA 1" on a salmon background with no cell
	/// borders. Its weight of 0.1805 against a row total of about 3.862 gives it about 125 of the
	/// 2675 width.
	/// </summary>
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellBA;
	/// <summary>
	/// Cells are sized by weight relative to their row. Example: 2675 / 3.862 ≈ 692.6 per unit, so
	/// a 0.17325 cell is about 120 wide and a 0.09384 cell about 65.
	/// </summary>
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusEvol;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransEvol;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueEvol;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitEvol;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransEvol;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransTarget;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransAch;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransAchPercent;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransEvol;
	/// <summary>
	/// Mirrors xrTable2 cell for cell; a weight changed in one table must be changed in the other,
	/// or the footer columns will shift against the detail columns.
	/// </summary>
	private DevExpress.XtraReports.UI.XRTable xrTable1;
	private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
	/// <summary>
	/// Footer counterpart of the first detail column, printing "TOTAL" on orange with the same
	/// 0.1805 weight.
	/// </summary>
	private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellCusEvolTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellTransEvolTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellValueEvolTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitEvolTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellAmountPerTransEvolTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransTargetTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransAchTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransAchPercentTotal;
	private DevExpress.XtraReports.UI.XRTableCell xrTbCellUnitPerTransEvolTotal;
	/// <summary>
	/// Holds xrTable1 and prints after the detail rows.
	/// </summary>
	private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
}
}
