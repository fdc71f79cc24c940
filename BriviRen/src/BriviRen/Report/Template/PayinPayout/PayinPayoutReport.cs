using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace BriviRen.Report.Template.PayinPayout
{
    /// <summary>
    /// Pay-in or pay-out slip printed on the thermal printer (PayinPayout.rpt): the store in the
    /// header, then the fields of the one Payin row of PayinPayoutSchema by their column name.
    /// </summary>
    public class PayinPayoutReport : XtraReport
    {
        /// <summary>
        /// Columns of the Payin row the slip prints, in print order.
        /// </summary>
        private static readonly string[] FieldKeys = new string[]
        {
            "PayinID", "DateTime", "TypeOfPayment", "CustomerName", "CustomerPhone", "Amount", "Note"
        };

        private readonly ReportHeaderBand m_header = new ReportHeaderBand();
        private readonly DetailBand m_detail = new DetailBand();
        private readonly XRLabel m_lblStoreName = new XRLabel() { Name = "lblStoreName" };
        private readonly XRLabel m_lblStoreAddress = new XRLabel() { Name = "lblStoreAddress", Multiline = true };
        private readonly XRLabel m_lblStorePhone = new XRLabel() { Name = "lblStorePhone" };
        private readonly Dictionary<string, XRLabel> m_fieldLabels = new Dictionary<string, XRLabel>();

        public PayinPayoutReport()
        {
            m_header.Controls.AddRange(new XRControl[] { m_lblStoreName, m_lblStoreAddress, m_lblStorePhone });
            foreach (string key in FieldKeys)
            {
                XRLabel label = new XRLabel() { Name = "lbl" + key, CanGrow = true, Multiline = true };
                m_fieldLabels[key] = label;
                m_detail.Controls.AddRange(new XRControl[] { label });
            }
            Bands.AddRange(new Band[] { m_header, m_detail });
        }

        public void MappingHeader(string p_StoreName, string p_StoreAddress, string p_StorePhone)
        {
            m_lblStoreName.Text = p_StoreName;
            m_lblStoreAddress.Text = p_StoreAddress;
            m_lblStorePhone.Text = p_StorePhone;
        }

        /// <summary>
        /// Fills the slip from the formatted fields of the Payin row; a key that is absent prints
        /// empty.
        /// </summary>
        public void MappingData(Dictionary<string, string> p_dicFields)
        {
            foreach (KeyValuePair<string, XRLabel> pair in m_fieldLabels)
            {
                string value;
                if (p_dicFields == null || !p_dicFields.TryGetValue(pair.Key, out value))
                {
                    value = string.Empty;
                }
                pair.Value.Text = value ?? string.Empty;
            }
        }
    }
}
