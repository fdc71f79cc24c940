using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace BriviRen.Report.Template.Bill_Receipt_Thermal
{
    /// <summary>
    /// Thermal sales receipt (the layout the printing manager fills). The header shows the store,
    /// receipt and customer fields by their key, the detail prints one BillReceiptThermalItem a
    /// row, and the footer shows the payments, totals, notes and the CRM redemption block.
    /// </summary>
    public class BillReceiptThermal : XtraReport
    {
        /// <summary>
        /// Header keys the printing manager sets, in print order.
        /// </summary>
        private static readonly string[] HeaderKeys = new string[]
        {
            "StoreName", "StoreAddress", "StorePhone", "ReceiptNumber", "CreatedDate", "CashierCode",
            "SalesmanCode", "CustomerCode", "CustomerName", "CustomerCodeName", "CustomerPhone",
            "NumOfItem", "SubTotal"
        };

        /// <summary>
        /// Point keys that print only for loyalty customers.
        /// </summary>
        private static readonly string[] LoyaltyKeys = new string[] { "EarningPoints", "UsedPoints", "RemainingPoints" };

        private readonly ReportHeaderBand m_header = new ReportHeaderBand();
        private readonly DetailBand m_detail = new DetailBand();
        private readonly GroupFooterBand m_footer = new GroupFooterBand();
        private readonly Dictionary<string, XRLabel> m_headerLabels = new Dictionary<string, XRLabel>();
        private readonly XRTableCell m_cellNo = new XRTableCell();
        private readonly XRTableCell m_cellSku = new XRTableCell();
        private readonly XRTableCell m_cellDescription = new XRTableCell();
        private readonly XRTableCell m_cellQty = new XRTableCell();
        private readonly XRTableCell m_cellPrice = new XRTableCell();
        private readonly XRTableCell m_cellDiscount = new XRTableCell();
        private readonly XRTableCell m_cellAmount = new XRTableCell();
        private readonly XRLabel m_lblPayments = new XRLabel() { Name = "lblPayments", Multiline = true };
        private readonly XRLabel m_lblNote = new XRLabel() { Name = "lblNote", Multiline = true };
        private readonly XRLabel m_lblSubTotal = new XRLabel() { Name = "lblSubTotal" };
        private readonly XRLabel m_lblTotal = new XRLabel() { Name = "lblTotal" };
        private readonly XRLabel m_lblDiscount = new XRLabel() { Name = "lblDiscount" };
        private readonly XRLabel m_lblTotalCash = new XRLabel() { Name = "lblTotalCash" };
        private readonly XRLabel m_lblNumOfItem = new XRLabel() { Name = "lblNumOfItem" };
        private readonly XRLabel m_lblMasterNote = new XRLabel() { Name = "lblMasterNote", Multiline = true };
        private readonly XRLabel m_lblUsedVouchers = new XRLabel() { Name = "lblUsedVouchers", Multiline = true };
        private readonly XRLabel m_lblCRMRedeem = new XRLabel() { Name = "lblCRMRedeem", Multiline = true };

        public BillReceiptThermal()
        {
            foreach (string key in HeaderKeys.Concat(LoyaltyKeys))
            {
                XRLabel label = new XRLabel() { Name = "lbl" + key, CanGrow = true };
                m_headerLabels[key] = label;
                m_header.Controls.AddRange(new XRControl[] { label });
            }

            XRTableRow row = new XRTableRow();
            row.Cells.AddRange(new XRTableCell[] { m_cellNo, m_cellSku, m_cellDescription, m_cellQty, m_cellPrice, m_cellDiscount, m_cellAmount });
            XRTable table = new XRTable() { Name = "tblDetail" };
            table.Rows.AddRange(new XRTableRow[] { row });
            m_detail.Controls.AddRange(new XRControl[] { table });

            m_footer.Controls.AddRange(new XRControl[] { m_lblPayments, m_lblSubTotal, m_lblDiscount, m_lblTotal, m_lblTotalCash,
                m_lblNumOfItem, m_lblNote, m_lblMasterNote, m_lblUsedVouchers, m_lblCRMRedeem });

            Bands.AddRange(new Band[] { m_header, m_detail, m_footer });
        }

        /// <summary>
        /// Fills the header from the receipt fields; a key that is absent prints empty. The point
        /// lines show only for a loyalty customer.
        /// </summary>
        public void MappingDataHeader(Dictionary<string, string> p_dicReceipt, bool p_LoyaltyFlag)
        {
            foreach (KeyValuePair<string, XRLabel> pair in m_headerLabels)
            {
                string value;
                bool isLoyaltyKey = LoyaltyKeys.Contains(pair.Key);
                if (p_dicReceipt == null || !p_dicReceipt.TryGetValue(pair.Key, out value) || (isLoyaltyKey && !p_LoyaltyFlag))
                {
                    value = string.Empty;
                }
                pair.Value.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Binds the detail rows to the receipt lines.
        /// </summary>
        public void MappingTableDetail(BillReceiptThermalList p_ItemList, int p_Count)
        {
            DataSource = p_ItemList;
            m_cellNo.DataBindings.Add("Text", DataSource, "NO");
            m_cellSku.DataBindings.Add("Text", DataSource, "SKU");
            m_cellDescription.DataBindings.Add("Text", DataSource, "DESCRIPTION");
            m_cellQty.DataBindings.Add("Text", DataSource, "QTY");
            m_cellPrice.DataBindings.Add("Text", DataSource, "PRICE");
            m_cellDiscount.DataBindings.Add("Text", DataSource, "DISCOUNT");
            m_cellAmount.DataBindings.Add("Text", DataSource, "AMOUNT");
        }

        /// <summary>
        /// Fills the footer: one "name value" line for each payment, then the totals and notes.
        /// </summary>
        public void MappingFootterData(Dictionary<string, string> p_dicPayment, string p_Note, string p_SubTotal, string p_Total,
            string p_Discount, string p_TotalCash, string p_NumOfItem, string p_MasterNote)
        {
            m_lblPayments.Text = p_dicPayment == null ? string.Empty
                : string.Join(System.Environment.NewLine, p_dicPayment.Select(x => x.Key + " " + x.Value));
            m_lblNote.Text = p_Note;
            m_lblSubTotal.Text = p_SubTotal;
            m_lblTotal.Text = p_Total;
            m_lblDiscount.Text = p_Discount;
            m_lblTotalCash.Text = p_TotalCash;
            m_lblNumOfItem.Text = p_NumOfItem;
            m_lblMasterNote.Text = p_MasterNote;
        }

        /// <summary>
        /// Same footer, plus the codes of the vouchers used in payment, one a line.
        /// </summary>
        public void MappingFootterData(Dictionary<string, string> p_dicPayment, string p_Note, string p_SubTotal, string p_Total,
            string p_Discount, string p_TotalCash, string p_NumOfItem, string p_MasterNote, List<RedeemVoucherDTO> p_UsedVoucherList)
        {
            MappingFootterData(p_dicPayment, p_Note, p_SubTotal, p_Total, p_Discount, p_TotalCash, p_NumOfItem, p_MasterNote);
            m_lblUsedVouchers.Text = p_UsedVoucherList == null ? string.Empty
                : string.Join(System.Environment.NewLine, p_UsedVoucherList.Select(x => x.VoucherCode));
        }

        /// <summary>
        /// Prints the loyalty redemption block (CRMRedeemDTO.ToString; empty without vouchers).
        /// </summary>
        public void MappingCRMRedeem(CRMRedeemDTO p_CRMRedeem, List<RedeemVoucherDTO> p_UsedVoucherList)
        {
            m_lblCRMRedeem.Text = p_CRMRedeem == null ? string.Empty : p_CRMRedeem.ToString();
        }
    }
}
