/*
 * Builds the daily summary layout in code and fills it through two calls. MappingHeaderAndFooter
 * sets the fixed texts of the header and footer. MappingDetail binds the two-cell detail table to
 * a DailyReportData list, so the detail band repeats once per DailyReportDataItem. Both calls need
 * to run before the report is printed or previewed.
 */
using DevExpress.XtraReports.UI;

namespace BriviRen.Report.Template.Dailyreport
{
    /// <summary>
    /// Daily sales summary printed on the thermal printer: store and print time in the header,
    /// one payment line a row, the due total and sold quantity in the footer.
    /// </summary>
    public class DailyReport : XtraReport
    {
        private readonly ReportHeaderBand m_header = new ReportHeaderBand();
        private readonly DetailBand m_detail = new DetailBand();
        private readonly GroupFooterBand m_footer = new GroupFooterBand();
        private readonly XRLabel m_lblStoreName = new XRLabel() { Name = "lblStoreName" };
        private readonly XRLabel m_lblStoreAddress = new XRLabel() { Name = "lblStoreAddress", Multiline = true };
        private readonly XRLabel m_lblStorePhone = new XRLabel() { Name = "lblStorePhone" };
        private readonly XRLabel m_lblTime = new XRLabel() { Name = "lblTime" };
        private readonly XRTableCell m_cellName = new XRTableCell();
        private readonly XRTableCell m_cellAmount = new XRTableCell();
        private readonly XRLabel m_lblTotal = new XRLabel() { Name = "lblTotal" };
        private readonly XRLabel m_lblItemCount = new XRLabel() { Name = "lblItemCount" };

        public DailyReport()
        {
            m_header.Controls.AddRange(new XRControl[] { m_lblStoreName, m_lblStoreAddress, m_lblStorePhone, m_lblTime });
            // This single table row holds both cells. With the bindings from MappingDetail, it
            // repeats for each payment line.
            XRTableRow row = new XRTableRow();
            row.Cells.AddRange(new XRTableCell[] { m_cellName, m_cellAmount });
            XRTable table = new XRTable() { Name = "tblDetail" };
            table.Rows.AddRange(new XRTableRow[] { row });
            m_detail.Controls.AddRange(new XRControl[] { table });
            m_footer.Controls.AddRange(new XRControl[] { m_lblTotal, m_lblItemCount });
            Bands.AddRange(new Band[] { m_header, m_detail, m_footer });
        }

        /// <summary>
        /// All six parameters are strings, in an order unlike the header layout. Swapped arguments
        /// still compile and land in the wrong labels, so check the order at each call.
        /// </summary>
        public void MappingHeaderAndFooter(string p_Time, string p_Total, string p_ItemCount, string p_StoreAddress, string p_StoreName, string p_StorePhone)
        {
            m_lblTime.Text = p_Time;
            m_lblTotal.Text = p_Total;
            m_lblItemCount.Text = p_ItemCount;
            m_lblStoreAddress.Text = p_StoreAddress;
            m_lblStoreName.Text = p_StoreName;
            m_lblStorePhone.Text = p_StorePhone;
        }

        /// <summary>
        /// Binds the detail rows to the payment lines.
        /// </summary>
        public void MappingDetail(DailyReportData p_Data)
        {
            // DataSource is assigned first because the bindings below name it as their source. The
            // member names "Name" and "Amount" must match DailyReportDataItem's property names.
            DataSource = p_Data;
            m_cellName.DataBindings.Add("Text", DataSource, "Name");
            m_cellAmount.DataBindings.Add("Text", DataSource, "Amount");
        }
    }
}
