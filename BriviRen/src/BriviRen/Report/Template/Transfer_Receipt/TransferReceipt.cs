using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace BriviRen.Report.Template.Transfer_Receipt
{
    /// <summary>
    /// Stock transfer receipt (the layout DisplayStockTransferViewModel.PrintTransfer fills). The
    /// header shows the transfer fields by their key, the detail prints one TransferReceiptDataItem
    /// a row, and the footer shows the note and the total quantity.
    /// </summary>
    public class TransferReceipt : XtraReport
    {
        /// <summary>
        /// Header keys the transfer printing sets, in print order.
        /// </summary>
        private static readonly string[] HeaderKeys = new string[]
        {
            "TransactionNo", "CreatedDate", "FromCounter", "ToCounter", "RequestBy"
        };

        private readonly ReportHeaderBand m_header = new ReportHeaderBand();
        private readonly DetailBand m_detail = new DetailBand();
        private readonly GroupFooterBand m_footer = new GroupFooterBand();
        private readonly Dictionary<string, XRLabel> m_headerLabels = new Dictionary<string, XRLabel>();
        private readonly XRTableCell m_cellNo = new XRTableCell();
        private readonly XRTableCell m_cellCode = new XRTableCell();
        private readonly XRTableCell m_cellDescription = new XRTableCell();
        private readonly XRTableCell m_cellQty = new XRTableCell();
        private readonly XRLabel m_lblNote = new XRLabel() { Name = "lblNote", Multiline = true };
        private readonly XRLabel m_lblTotalQty = new XRLabel() { Name = "lblTotalQty" };

        public TransferReceipt()
        {
            foreach (string key in HeaderKeys)
            {
                XRLabel label = new XRLabel() { Name = "lbl" + key, CanGrow = true };
                m_headerLabels[key] = label;
                m_header.Controls.AddRange(new XRControl[] { label });
            }

            XRTableRow row = new XRTableRow();
            row.Cells.AddRange(new XRTableCell[] { m_cellNo, m_cellCode, m_cellDescription, m_cellQty });
            XRTable table = new XRTable() { Name = "tblDetail" };
            table.Rows.AddRange(new XRTableRow[] { row });
            m_detail.Controls.AddRange(new XRControl[] { table });

            m_footer.Controls.AddRange(new XRControl[] { m_lblNote, m_lblTotalQty });

            Bands.AddRange(new Band[] { m_header, m_detail, m_footer });
        }

        /// <summary>
        /// Fills the header from the transfer fields; a key that is absent prints empty.
        /// </summary>
        public void MappingDataHeader(Dictionary<string, string> p_dicHeader)
        {
            foreach (KeyValuePair<string, XRLabel> pair in m_headerLabels)
            {
                string value;
                if (p_dicHeader == null || !p_dicHeader.TryGetValue(pair.Key, out value))
                {
                    value = string.Empty;
                }
                pair.Value.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Binds the detail rows to the transferred lines.
        /// </summary>
        public void MappingTableDetail(TransferReceiptDataList p_ItemList)
        {
            DataSource = p_ItemList;
            m_cellNo.DataBindings.Add("Text", DataSource, "NO");
            m_cellCode.DataBindings.Add("Text", DataSource, "CODE");
            m_cellDescription.DataBindings.Add("Text", DataSource, "DESCRIPTION");
            m_cellQty.DataBindings.Add("Text", DataSource, "QTY");
        }

        /// <summary>
        /// Fills the footer with the transfer note and the total quantity.
        /// </summary>
        public void MappingFootterData(string p_Note, string p_TotalQty)
        {
            m_lblNote.Text = p_Note;
            m_lblTotalQty.Text = p_TotalQty;
        }
    }
}
