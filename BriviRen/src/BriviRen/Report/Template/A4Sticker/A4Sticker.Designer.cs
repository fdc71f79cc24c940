namespace BriviRen.Report.Template.A4Sticker
{
    partial class A4Sticker
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_general;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_right;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_left;
        private DevExpress.XtraReports.UI.XRLabel txtPhone1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel txtAddress1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_name1;
        private DevExpress.XtraReports.UI.XRLabel txtName1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_Name1;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_name2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_address2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_phone2_;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_address1_;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_phone1;
        private DevExpress.XtraReports.UI.XRLabel txtName2;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_name2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_address2;
        private DevExpress.XtraReports.UI.XRLabel txtAddress2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel txtPhone2;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        public DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLine xrLine5;
        private DevExpress.XtraReports.UI.XRLine xrLine_left;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRPanel xrPanel_bottom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPanel_general = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine_left = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine5 = new DevExpress.XtraReports.UI.XRLine();
            this.xrPanel_left = new DevExpress.XtraReports.UI.XRPanel();
            this.xrPanel_name1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel_Name1 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtName1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel_address1_ = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAddress1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel_phone1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPhone1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel_right = new DevExpress.XtraReports.UI.XRPanel();
            this.xrPanel_name2 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel_name2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtName2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel_address2 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel_address2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAddress2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel_phone2_ = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPhone2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPanel_bottom = new DevExpress.XtraReports.UI.XRPanel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel_bottom,
            this.xrPanel_general});
            this.Detail.HeightF = 121.875F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SnapLinePadding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel_general
            // 
            this.xrPanel_general.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine4,
            this.xrLine2,
            this.xrLine_left,
            this.xrLine3,
            this.xrLine5,
            this.xrPanel_left,
            this.xrPanel_right});
            this.xrPanel_general.LocationFloat = new DevExpress.Utils.PointFloat(4.999987F, 0F);
            this.xrPanel_general.Name = "xrPanel_general";
            this.xrPanel_general.SizeF = new System.Drawing.SizeF(751.9999F, 116.6667F);
            // 
            // xrLine4
            // 
            this.xrLine4.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrLine4.BackColor = System.Drawing.Color.Transparent;
            this.xrLine4.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(370F, 2F);
            this.xrLine4.Name = "xrLine4";
            this.xrLine4.SizeF = new System.Drawing.SizeF(2F, 115F);
            this.xrLine4.StylePriority.UseBackColor = false;
            // 
            // xrLine2
            // 
            this.xrLine2.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrLine2.BackColor = System.Drawing.Color.Transparent;
            this.xrLine2.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(377F, 2F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(2F, 115F);
            this.xrLine2.StylePriority.UseBackColor = false;
            // 
            // xrLine_left
            // 
            this.xrLine_left.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrLine_left.BackColor = System.Drawing.Color.Transparent;
            this.xrLine_left.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.xrLine_left.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1F);
            this.xrLine_left.Name = "xrLine_left";
            this.xrLine_left.SizeF = new System.Drawing.SizeF(2F, 116.1329F);
            this.xrLine_left.StylePriority.UseBackColor = false;
            // 
            // xrLine3
            // 
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(2F, 0F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(748F, 2.000008F);
            // 
            // xrLine5
            // 
            this.xrLine5.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrLine5.BackColor = System.Drawing.Color.Transparent;
            this.xrLine5.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
            this.xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(749F, 1F);
            this.xrLine5.Name = "xrLine5";
            this.xrLine5.SizeF = new System.Drawing.SizeF(2F, 116.1329F);
            this.xrLine5.StylePriority.UseBackColor = false;
            // 
            // xrPanel_left
            // 
            this.xrPanel_left.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPanel_left.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel_name1,
            this.xrPanel_address1_,
            this.xrPanel_phone1});
            this.xrPanel_left.LocationFloat = new DevExpress.Utils.PointFloat(1.999997F, 2.00001F);
            this.xrPanel_left.Name = "xrPanel_left";
            this.xrPanel_left.SizeF = new System.Drawing.SizeF(368F, 105.6421F);
            this.xrPanel_left.StylePriority.UseBorders = false;
            // 
            // xrPanel_name1
            // 
            this.xrPanel_name1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_Name1,
            this.txtName1});
            this.xrPanel_name1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel_name1.Name = "xrPanel_name1";
            this.xrPanel_name1.SizeF = new System.Drawing.SizeF(356F, 27F);
            // 
            // xrLabel_Name1
            // 
            this.xrLabel_Name1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel_Name1.LocationFloat = new DevExpress.Utils.PointFloat(9.999977F, 1.99999F);
            this.xrLabel_Name1.Name = "xrLabel_Name1";
            this.xrLabel_Name1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel_Name1.SizeF = new System.Drawing.SizeF(68.2933F, 23F);
            this.xrLabel_Name1.StylePriority.UseFont = false;
            this.xrLabel_Name1.StylePriority.UsePadding = false;
            this.xrLabel_Name1.Text = "Họ Tên:";
            // 
            // txtName1
            // 
            this.txtName1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName1.LocationFloat = new DevExpress.Utils.PointFloat(78.29327F, 1.99999F);
            this.txtName1.Name = "txtName1";
            this.txtName1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtName1.SizeF = new System.Drawing.SizeF(277.7067F, 23F);
            this.txtName1.StylePriority.UseFont = false;
            this.txtName1.StylePriority.UsePadding = false;
            this.txtName1.Text = "txtName1";
            // 
            // xrPanel_address1_
            // 
            this.xrPanel_address1_.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.txtAddress1});
            this.xrPanel_address1_.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.00001F);
            this.xrPanel_address1_.Name = "xrPanel_address1_";
            this.xrPanel_address1_.SizeF = new System.Drawing.SizeF(356F, 24.99999F);
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 1F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(68.2933F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UsePadding = false;
            this.xrLabel1.Text = "Địa Chỉ:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress1.LocationFloat = new DevExpress.Utils.PointFloat(78.29327F, 1.000028F);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtAddress1.SizeF = new System.Drawing.SizeF(277.7067F, 23F);
            this.txtAddress1.StylePriority.UseFont = false;
            this.txtAddress1.StylePriority.UsePadding = false;
            this.txtAddress1.Text = "txtAddress1";
            // 
            // xrPanel_phone1
            // 
            this.xrPanel_phone1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3,
            this.txtPhone1});
            this.xrPanel_phone1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 54F);
            this.xrPanel_phone1.Name = "xrPanel_phone1";
            this.xrPanel_phone1.SizeF = new System.Drawing.SizeF(356F, 25F);
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(9.99997F, 1F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(68.2933F, 23F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UsePadding = false;
            this.xrLabel3.Text = "Số ĐT:";
            // 
            // txtPhone1
            // 
            this.txtPhone1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhone1.LocationFloat = new DevExpress.Utils.PointFloat(78.29327F, 0.9999955F);
            this.txtPhone1.Name = "txtPhone1";
            this.txtPhone1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtPhone1.SizeF = new System.Drawing.SizeF(277.7067F, 23F);
            this.txtPhone1.StylePriority.UseFont = false;
            this.txtPhone1.StylePriority.UsePadding = false;
            this.txtPhone1.Text = "txtPhone1";
            // 
            // xrPanel_right
            // 
            this.xrPanel_right.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPanel_right.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel_name2,
            this.xrPanel_address2,
            this.xrPanel_phone2_});
            this.xrPanel_right.LocationFloat = new DevExpress.Utils.PointFloat(379F, 2.00001F);
            this.xrPanel_right.Name = "xrPanel_right";
            this.xrPanel_right.SizeF = new System.Drawing.SizeF(370F, 105.7365F);
            this.xrPanel_right.StylePriority.UseBorders = false;
            // 
            // xrPanel_name2
            // 
            this.xrPanel_name2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_name2,
            this.txtName2});
            this.xrPanel_name2.LocationFloat = new DevExpress.Utils.PointFloat(5.00001F, 1.00001F);
            this.xrPanel_name2.Name = "xrPanel_name2";
            this.xrPanel_name2.SizeF = new System.Drawing.SizeF(365F, 27F);
            // 
            // xrLabel_name2
            // 
            this.xrLabel_name2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel_name2.LocationFloat = new DevExpress.Utils.PointFloat(6.875214F, 0.9999819F);
            this.xrLabel_name2.Name = "xrLabel_name2";
            this.xrLabel_name2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel_name2.SizeF = new System.Drawing.SizeF(70.27396F, 23F);
            this.xrLabel_name2.StylePriority.UseFont = false;
            this.xrLabel_name2.StylePriority.UsePadding = false;
            this.xrLabel_name2.Text = "Họ Tên:";
            // 
            // txtName2
            // 
            this.txtName2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName2.LocationFloat = new DevExpress.Utils.PointFloat(77.14917F, 1F);
            this.txtName2.Name = "txtName2";
            this.txtName2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtName2.SizeF = new System.Drawing.SizeF(287.8508F, 23.28123F);
            this.txtName2.StylePriority.UseFont = false;
            this.txtName2.StylePriority.UsePadding = false;
            this.txtName2.Text = "txtName1";
            // 
            // xrPanel_address2
            // 
            this.xrPanel_address2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_address2,
            this.txtAddress2});
            this.xrPanel_address2.LocationFloat = new DevExpress.Utils.PointFloat(5F, 28.37866F);
            this.xrPanel_address2.Name = "xrPanel_address2";
            this.xrPanel_address2.SizeF = new System.Drawing.SizeF(365F, 25F);
            // 
            // xrLabel_address2
            // 
            this.xrLabel_address2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel_address2.LocationFloat = new DevExpress.Utils.PointFloat(6.875122F, 1F);
            this.xrLabel_address2.Name = "xrLabel_address2";
            this.xrLabel_address2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel_address2.SizeF = new System.Drawing.SizeF(70.27405F, 23F);
            this.xrLabel_address2.StylePriority.UseFont = false;
            this.xrLabel_address2.StylePriority.UsePadding = false;
            this.xrLabel_address2.Text = "Địa Chỉ:";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress2.LocationFloat = new DevExpress.Utils.PointFloat(77.14917F, 1F);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtAddress2.SizeF = new System.Drawing.SizeF(287.8508F, 22.99999F);
            this.txtAddress2.StylePriority.UseFont = false;
            this.txtAddress2.StylePriority.UsePadding = false;
            this.txtAddress2.Text = "txtAddress2";
            // 
            // xrPanel_phone2_
            // 
            this.xrPanel_phone2_.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2,
            this.txtPhone2});
            this.xrPanel_phone2_.LocationFloat = new DevExpress.Utils.PointFloat(4.999979F, 55F);
            this.xrPanel_phone2_.Name = "xrPanel_phone2_";
            this.xrPanel_phone2_.SizeF = new System.Drawing.SizeF(365F, 25F);
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(6.875122F, 1F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(70.27408F, 23F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UsePadding = false;
            this.xrLabel2.Text = "Số ĐT:";
            // 
            // txtPhone2
            // 
            this.txtPhone2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhone2.LocationFloat = new DevExpress.Utils.PointFloat(77.1492F, 1F);
            this.txtPhone2.Name = "txtPhone2";
            this.txtPhone2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.txtPhone2.SizeF = new System.Drawing.SizeF(287.8507F, 23F);
            this.txtPhone2.StylePriority.UseFont = false;
            this.txtPhone2.StylePriority.UsePadding = false;
            this.txtPhone2.Text = "txtPhone2";
            // 
            // xrLine1
            // 
            this.xrLine1.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(5.000146F, 0F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(751.9999F, 2F);
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 50F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.BackColor = System.Drawing.Color.Transparent;
            this.BottomMargin.HeightF = 50F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.StylePriority.UseBackColor = false;
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel_bottom
            // 
            this.xrPanel_bottom.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            this.xrPanel_bottom.CanGrow = false;
            this.xrPanel_bottom.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine1});
            this.xrPanel_bottom.LocationFloat = new DevExpress.Utils.PointFloat(0F, 116F);
            this.xrPanel_bottom.Name = "xrPanel_bottom";
            this.xrPanel_bottom.SizeF = new System.Drawing.SizeF(757F, 2F);
            // 
            // A4Sticker
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(35, 35, 50, 50);
            this.PageColor = System.Drawing.SystemColors.Window;
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ShowPrintMarginsWarning = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
