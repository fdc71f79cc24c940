/*
 * Fills an A4 report whose detail band prints, per record of the given list, a two-column sticker
 * row: left labels take Name1, Address1 and Phone1, right labels Name2, Address2 and Phone2.
 */
using DevExpress.XtraReports.UI;

namespace BriviRen.Report.Template.A4Sticker
{
    public partial class A4Sticker : XtraReport
    {
        public A4Sticker(A4StickerListData dataList)
        {
            InitializeComponent();
            // Must come before BindingDataDetail, which passes this.DataSource to every binding.
            DataSource = dataList;
            BindingDataDetail();
        }
        public void BindingDataDetail()
        {
            txtName1.DataBindings.Add("Text", this.DataSource, "Name1");
            txtName2.DataBindings.Add("Text", this.DataSource, "Name2");

            txtAddress1.DataBindings.Add("Text", this.DataSource, "Address1");
            txtAddress2.DataBindings.Add("Text", this.DataSource, "Address2");

            txtPhone1.DataBindings.Add("Text", this.DataSource, "Phone1");
            txtPhone2.DataBindings.Add("Text", this.DataSource, "Phone2");
        }
    }
}
