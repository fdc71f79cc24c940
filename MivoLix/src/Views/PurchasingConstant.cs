namespace MivoLix.Views
{
    using System.Windows;
    using System.Windows.Data;
    using BriviRen.Framework;
    /// <summary>
    /// Purchasing Constant Define used for store field name
    /// </summary>
    public class PurchasingConstant
    {
        /// <summary>
        /// Returns the localized text for a tag name; several fields below hold tag names such as
        /// the error codes.
        /// </summary>
        public string GetFieldName(string key)
        {
            return LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName(key);
        }

        /// <summary>
        /// The xml provider
        /// </summary>
        private XmlDataProvider xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];

        /// <summary>
        /// The Factory Code
        /// </summary>
        public string FACTORYCODE = "Factory Code";

        /// <summary>
        /// The Article Code
        /// </summary>
        public string ARTICLECODE = "Article Code";

        /// <summary>
        /// The Fabric Code
        /// </summary>
        public string FABRICCODE = "Fabric Code";

        /// <summary>
        /// The Color Code
        /// </summary>
        public string COLORCODE = "Color Code";

        /// <summary>
        /// The Item No
        /// </summary>
        public string ITEMNO = "Item No";

        /// <summary>
        /// The INV No
        /// </summary>
        public string INVNO = "Inv No";

        /// <summary>
        /// The DATE ISSUE INV
        /// </summary>
        public string DATEISSUEINV = "Date Issue Inv";

        /// <summary>
        /// The DATE REC INV
        /// </summary>
        public string DATERECINV = "Date Receive Inv";

        /// <summary>
        /// The L/C #
        /// </summary>
        public string LC = "LC #";

        /// <summary>
        /// The INTENAL COLOR CODE
        /// </summary>
        public string INTCOLORCODE = "Internal Color Code";

        /// <summary>
        /// The Size Code
        /// </summary>
        public string SIZECODE = "Size Code";

        /// <summary>
        /// The Size Name
        /// </summary>
        public string SIZENAME = "Size Name";      

        /// <summary>
        /// The Cost In USD
        /// </summary>
        public string COSTINUSD = "Cost In USD";

        /// <summary>
        /// The Price In USD
        /// </summary>
        public string PRICEINUSD = "Price In USD";

        /// <summary>
        /// The Cost In VND
        /// </summary>
        public string COSTINVND = "Cost In VND";

        /// <summary>
        /// The Price In VND
        /// </summary>
        public string PRICEINVND = "Price In VND";
        /// <summary>
        /// The Exchange Rate
        /// </summary>
        public string EXRATE = "Exchange Rate";
        /// <summary>
        /// The Start Date
        /// </summary>
        public string STARTDATE = "Start Date";

        /// <summary>
        /// The Image path
        /// </summary>
        public string IMAGEPATH = "Image";
        /// <summary>
        /// The image 1 path
        /// </summary>
        public string IMAGEPATH1 = "Image Path 1";
        /// <summary>
        /// The image 2 path
        /// </summary>
        public string IMAGEPATH2 = "Image Path 2";
        /// <summary>
        /// The image 3 path
        /// </summary>
        public string IMAGEPATH3 = "Image Path 3";
        /// <summary>
        ///  The Importer
        /// </summary>
        public string IMPORTER = "Importer";
        /// <summary>
        /// The Received Qty
        /// </summary>
        public string RECEIVEDQTY = "Received Qty";
        /// <summary>
        /// The ReceiveQtyThisShipment
        /// </summary>
        public string RECEIVEQTYTHISSHIPMENT = "Receive This Shipment Qty";

        /// <summary>
        /// The Due Qty
        /// </summary>
        public string DUEQTY = "Due Qty";
        /// <summary>
        /// The QTY
        /// </summary>
        public string QTY = "Qty";

        /// <summary>
        /// The Discount
        /// </summary>
        public string DISCOUNT = "Discount";

        /// <summary>
        /// The Tax
        /// </summary>
        public string TAX = "Tax";

        /// <summary>
        /// The Sub Total
        /// </summary>
        public string SUBTOTAL = "Sub Total";

        /// <summary>
        /// The MaterialDes
        /// </summary>
        public string MATERIALDES = "Material Des";

        /// <summary>
        /// The ColorDes
        /// </summary>
        public string COLORDES = "Color Des";

        /// <summary>
        /// The ItemName
        /// </summary>
        public string ITEMNAME = "Item Name";

        /// <summary>
        /// The Description
        /// </summary>
        public string DESCRIPT = "Description";

        /// <summary>
        /// The ItemType
        /// </summary>
        public string ITEMTYPE = "Item Type";

        /// <summary>
        /// The Uom
        /// </summary>
        public string UOM = "UOM";

        /// <summary>
        /// The GroupCode
        /// </summary>
        public string GROUPCODE = "Group Code";

        /// <summary>
        /// The Brand Code
        /// </summary>
        public string BRANDCODE = "Brand Code";

        /// <summary>
        /// The Sex
        /// </summary>
        public string SEX = "Sex";

        /// <summary>
        /// The Line
        /// </summary>
        public string LINE = "Line";

        /// <summary>
        /// The DEPCODE
        /// </summary>
        public string DEPCODE = "Department Code";
        
        /// <summary>
        ///The DEPNAME
        /// </summary>
        public string DEPNAME = "Department Name";
        /// <summary>
        ///The SUBDEPCODE
        /// </summary>
        public string SUBDEPCODE = "Sub Department Code";
        /// <summary>
        ///The SUBDEPNAME
        /// </summary>
        public string SUBDEPNAME = "Sub Department Name";
        /// <summary>
        ///The CLASSCODE
        /// </summary>
        public string CLASSCODE = "Class Code";
        /// <summary>
        ///The CLASSNAME
        /// </summary>
        public string CLASSNAME = "Class Name";
        /// <summary>
        ///The SUBCLASSCODE
        /// </summary>
        public string SUBCLASSCODE = "Sub Class Code";
        /// <summary>
        ///The SUBCLASSNAME
        /// </summary>
        public string SUBCLASSNAME = "Sub Class Name";
        /// <summary>
        /// The Fabric
        /// </summary>
        public string FABRIC = "Fabric";

        /// <summary>
        /// The Year
        /// </summary>
        public string YEAR = "Year";

        /// <summary>
        /// The SEASONCODE
        /// </summary>
        public string SEASONCODE = "Season Code";

        /// <summary>
        /// The COLLECTCODE
        /// </summary>
        public string COLLECTCODE = "Collection Code";
        /// <summary>
        /// The COLLECTNAME
        /// </summary>
        public string COLLECTNAME = "Collection Name";
        /// <summary>
        /// The PriceCode
        /// </summary>
        public string PRICECODE = "Price Code";

        /// <summary>
        /// The Order Qty
        /// </summary>
        public string ORDERQTY = "Order Qty";
        /// <summary>
        /// The Order Qty IP
        /// </summary>
        public string ORDERQTYIP = "Order Qty";
        /// <summary>
        /// The PO No
        /// </summary>
        public string PONO = "PO No";

        /// <summary>
        /// The Required
        /// </summary>
        public string REQUIRED = "Required";

        /// <summary>
        /// The Vendor Code
        /// </summary>
        public string VENDORCODE = "Vendor Code";

        /// <summary>
        /// The Vendor Name
        /// </summary>
        public string VENDORNAME = "Vendor Name";

        /// <summary>
        /// The Original
        /// </summary>
        public string ORIGIN = "Origin";

        /// <summary>
        /// The NOITEM
        /// </summary>
        public string NOITEM = "Don't have this item";

        /// <summary>
        /// The IncorrectFormat
        /// </summary>
        public string INCORRECTFORMAT = "Incorrect Format";

        /// <summary>
        /// The Color
        /// </summary>
        public string COLOR = "Color";
        /// <summary>
        /// The DetailId
        /// </summary>
        public string DETAILID = "DetailId";

        /// <summary>
        /// The CONDTIONBD
        /// </summary>
        public string CONDTIONBD = "Total";

        /// <summary>
        /// The MAININVENTORY
        /// </summary>
        public string MAININVENTORY = "Total";

        /// <summary>
        /// The TOTAL ORDERQTY
        /// </summary>
        public string TOTALORDERQTY = "Total Order Qty";

        /// <summary>
        /// The TOTALRECEIVEDQTY
        /// </summary>
        public string TOTALRECEIVEDQTY = "Total Received Qty";

        /// <summary>
        /// The TOTALRECEIVEDQTYTHISSHIPMENT
        /// </summary>
        public string TOTALRECEIVEDQTYTHISSHIPMENT = "Total Receive This Shipment Qty";
        
        /// <summary>
        /// The PONAME
        /// </summary>
        public string PONAME = "PO Name";
        /// <summary>
        /// The BRANDNAME
        /// </summary>
        public string BRANDNAME = "Brand Name";
        /// <summary>
        /// The COST
        /// </summary>
        public string COST = "Cost";
        /// <summary>
        /// The PRICE
        /// </summary>
        public string PRICE = "Price";
        /// <summary>
        /// The COSTINYJP
        /// </summary>
        public string COSTINYJP = "Cost In YJP";
        /// <summary>
        /// The COSTINHKD
        /// </summary>
        public string COSTINHKD = "Cost In HKD";
        /// <summary>
        /// The COSTINEUR
        /// </summary>
        public string COSTINEUR = "Cost In EUR";
        /// <summary>
        /// The SIZETABLE
        /// </summary>
        public string SIZETABLE = "Size Table";
        /// <summary>
        /// The ALL
        /// </summary>
        public string ALL = "All";
        /// <summary>
        /// The FABRICDESVN
        /// </summary>
        public string FABRICDESVN = "Vn Fabric Des";
        /// <summary>
        /// The Sheet
        /// </summary>
        public string SHEET = "Sheet";
        /// <summary>
        /// The Line Number
        /// </summary>
        public string LINENUMBER = "Line Number";   
        /// <summary>
        /// The Total
        /// </summary>
        public string TOTAL = "Total";
        /// <summary>
        /// Note Column
        /// </summary>
        public string NOTE = "Note";
        /// <summary>
        /// Sale Note Column
        /// </summary>
        public string SALENOTE = "Sale";
        /// <summary>
        /// Idea Note Column
        /// </summary>
        public string IDEA = "Idea";
        /// <summary>
        /// SKUCANCEL
        /// </summary>
        public string SKUCANCEL = "Sku Cancel";
        /// <summary>
        /// SKUADD
        /// </summary>
        public string SKUADD = "Sku Add";
        /// <summary>
        /// QTYADD
        /// </summary>
        public string QTYADD = "Qty Add";
        /// <summary>
        /// QTYCANCEL
        /// </summary>
        public string QTYCANCEL = "Qty Cancel";
        /// <summary>
        /// MARKUP
        /// </summary>
        public string MARKUP = "Mark up";
        /// <summary> 
        /// ASSOCIATIONNOTE column index
        /// </summary>
        public int ASSOCIATIONNOTE = 2;
        /// <summary> 
        /// COUNTNOTE column index
        /// </summary>
        public int COUNTNOTE = 4;
        /// <summary>
        /// Sai Gon
        /// </summary>
        public string SG = "SG";
        /// <summary>
        /// Ha Noi
        /// </summary>
        public string HN = "HN";
        /// <summary>
        /// The factoryCode
        /// </summary>
        public string factoryCode = "factoryCode";

        /// <summary>
        /// The articleCode
        /// </summary>
        public string articleCode = "articleCode";

        /// <summary>
        /// The fabricCode
        /// </summary>
        public string fabricCode = "fabricCode";

        /// <summary>
        /// The colorCode
        /// </summary>
        public string colorCode = "colorCode";

        /// <summary>
        /// The itemNo
        /// </summary>
        public string itemNo = "itemNo";

        /// <summary>
        /// The invNo
        /// </summary>
        public string invNo = "invNo";

        /// <summary>
        /// The dateIssueInv
        /// </summary>
        public string dateIssueInv = "dateIssueInv";

        /// <summary>
        /// The dateRecInv
        /// </summary>
        public string dateRecInv = "dateReceiveInv";

        /// <summary>
        /// The lc
        /// </summary>
        public string lc = "lc";

        /// <summary>
        /// The intercolorCode
        /// </summary>
        public string interColorCode = "internalColorCode";

        /// <summary>
        /// The sizeCode
        /// </summary>
        public string sizeCode = "sizeCode";

        /// <summary>
        /// The sizeName
        /// </summary>
        public string sizeName = "sizeName";


        /// <summary>
        /// The costInYjp
        /// </summary>
        public string costInYjp = "costInYjp";

        /// <summary>
        /// The costInHkd
        /// </summary>
        public string costInHkd = "costInHkd";

        /// <summary>
        /// The costInEur
        /// </summary>
        public string costInEur = "costInEur";

        /// <summary>
        /// The costInUsd
        /// </summary>
        public string costInUsd = "costInUsd";

        /// <summary>
        /// The priceInUsd
        /// </summary>
        public string priceInUsd = "priceInUsd";

        /// <summary>
        /// The costInVnd
        /// </summary>
        public string costInVnd = "costInVnd";

        /// <summary>
        /// The priceInVnd
        /// </summary>
        public string priceInVnd = "priceInVnd";

        /// <summary>
        /// The exchangeRate
        /// </summary>
        public string exchangeRate = "exchangeRate";

        /// <summary>
        /// The startDate
        /// </summary>
        public string startDate = "startDate";

        /// <summary>
        /// The imagePath
        /// </summary>
        public string imagePath = "imagePath";

        /// <summary>
        /// The importer
        /// </summary>
        public string importer = "importer";

        /// <summary>
        /// The receivedQty
        /// </summary>
        public string receivedQty = "receivedQty";

        /// <summary>
        /// The materialDes
        /// </summary>
        public string materialDes = "materialDes";

        /// <summary>
        /// The colorDes
        /// </summary>
        public string colorDes = "colorDes";

        /// <summary>
        /// The itemName
        /// </summary>
        public string itemName = "itemName";

        /// <summary>
        /// The descript
        /// </summary>
        public string descript = "description";

        /// <summary>
        /// The itemType
        /// </summary>
        public string itemType = "itemType";
        /// <summary>
        /// The Uom
        /// </summary>
        public string uom = "uom";
        /// <summary>
        /// The groupCode
        /// </summary>
        public string groupCode = "groupCode";
        /// <summary>
        /// The brandCode
        /// </summary>
        public string brandCode = "brandCode";
        /// <summary>
        /// The sex
        /// </summary>
        public string sex = "sex";
        /// <summary>
        /// The line
        /// </summary>
        public string line = "line";

        /// <summary>
        /// The DepCode
        /// </summary>
        public string departmentCode = "departmentCode";

        /// <summary>
        /// The subDepCode
        /// </summary>
        public string subDepartmentCode = "subDepartmentCode";

        /// <summary>
        /// The classCode 
        /// </summary>
        public string classCode = "classCode";
        /// <summary>
        /// The subClassCode
        /// </summary>
        public string subClassCode = "subClassCode";

        /// <summary>
        /// The fabric
        /// </summary>
        public string fabric = "fabric";

        /// <summary>
        /// The year
        /// </summary>
        public string year = "year";

        /// <summary>
        /// The seasonCode
        /// </summary>
        public string seasonCode = "seasonCode";

        /// <summary>
        /// The collectionCode
        /// </summary>
        public string collectionCode = "collectionCode";
        /// <summary>
        /// The PriceCode
        /// </summary>
        public string priceCode = "priceCode";


        /// <summary>
        /// The vendorCode
        /// </summary>
        public string vendorCode = "vendorCode";

        /// <summary>
        /// The origin
        /// </summary>
        public string origin = "original";

        /// <summary>
        /// The inventory
        /// </summary>
        public string inventory = "inventory";

        /// <summary>
        /// The inventoryList
        /// </summary>
        public string inventoryList = "inventoryList";

        /// <summary>
        /// The quantity
        /// </summary>
        public string quantity = "quantity";

        /// <summary>
        /// The inventoryCode
        /// </summary>
        public string inventoryCode = "inventoryCode";

        /// <summary>
        /// The poNumber
        /// </summary>
        public string poNumber = "poNumber";

        /// <summary>
        /// The poName
        /// </summary>
        public string poName = "poName";

        /// <summary>
        /// THe staffCode
        /// </summary>
        public string staffCode = "staffCode";

        /// <summary>
        /// THe POList
        /// </summary>
        public string POList = "POList";

        /// <summary>
        /// The purchaseOrderDetailList
        /// </summary>
        public string purchaseOrderDetailList = "purchaseOrderDetailList";

        /// <summary>
        /// The purchaseOrderDetail
        /// </summary>
        public string purchaseOrderDetail = "purchaseOrderDetail";

        /// <summary>
        /// The totalReceivedQty
        /// </summary>
        public string totalReceivedQty = "totalReceivedQty";

        /// <summary>
        /// The totalOrderQty
        /// </summary>
        public string totalOrderQty = "totalOrderQty";

        /// <summary>
        /// The imagePath
        /// </summary>
        public string imagePath1 = "imagePath1";

        /// <summary>
        /// The imagePath
        /// </summary>
        public string imagePath2 = "imagePath2";

        /// <summary>
        /// The imagePath
        /// </summary>
        public string imagePath3 = "imagePath3";

        /// <summary>
        /// The GoodsReceipt
        /// </summary>
        public string goodsReceipt = "goodsReceipt";
        /// <summary>
        /// The MainInventory
        /// </summary>
        public string mainInventoryCode = "mainInventoryCode";

        /// <summary>
        /// The GoodsReceiptDetailList
        /// </summary>
        public string goodsReceiptDetailList = "goodsReceiptDetailList";

        /// <summary>
        /// The GoodsReceiptDetail
        /// </summary>
        public string goodsReceiptDetail = "goodsReceiptDetail";

        /// <summary>
        /// The purchaseOrderNumber
        /// </summary>
        public string purchaseOrderNumber = "purchaseOrderNumber";

        /// <summary>
        /// The note in GR
        /// </summary>
        public string noteGR = "note";

        /// <summary>
        /// The jobstatus_Processing
        /// </summary>
        public string jobstatus_Processing = "1";

        /// <summary>
        /// The jobstatus_Completed
        /// </summary>
        public string jobstatus_Completed = "2";

        /// <summary>
        /// The jobstatus_Error
        /// </summary>
        public string jobstatus_Error = "3";
        /// <summary>
        /// The Size Table
        /// </summary>
        public string sizeTable = "sizeTable";

        /// <summary>
        /// The fieldName
        /// </summary>
        public string fieldName = "fieldName";

        /// <summary>
        /// The errorCode
        /// </summary>
        public string errorCode = "errorCode";

        /// <summary>
        /// The lineNumber
        /// </summary>
        public string lineNumber = "lineNumber";

        /// <summary>
        /// The sheet
        /// </summary>
        public string sheet = "sheet";

        /// <summary>
        /// The AssociationCode
        /// </summary>
        public string assCode = "assCode";
        /// <summary>
        /// The Note List
        /// </summary>
        public string noteList = "noteList";
        /// <summary>
        /// The Note
        /// </summary>
        public string notePO = "note";
        /// <summary>
        /// The skuCancel
        /// </summary>
        public string skuCancel = "skuCancel";
        /// <summary>
        /// The qtyCancel
        /// </summary>
        public string qtyCancel = "qtyCancel";
        /// <summary>
        /// The skuAdd
        /// </summary>
        public string skuAdd = "skuAdd";
        /// <summary>
        /// The qtyAdd
        /// </summary>
        public string qtyAdd = "qtyAdd";

        /// <summary>
        /// The mark up
        /// </summary>
        public string markup = "markup";

        /// <summary>
        /// The importAppend
        /// </summary>
        public string importAppend = "Append";

        /// <summary>
        /// The importReplace
        /// </summary>
        public string importReplace = "Replace";
        /// <summary>
        /// The Confirm
        /// </summary>
        public string Confirm = "Confirm";
        /// <summary>
        /// The intervalTime
        /// </summary>
        public int intervalTime = 5;

        /// <summary>
        /// The ACTIVE status
        /// </summary>
        public string Active = "Active";


        /// <summary>
        /// The DEACTIVE status
        /// </summary>
        public string Deactive = "Deactive";

        /// <summary>
        /// Title values for the vendor title column.
        /// </summary>
        public string Mr = "Mr";

        public string Ms = "Ms";

        public string Mrs = "Mrs";

        /// <summary>
        /// Text used as the status while an export runs.
        /// </summary>
        public string Exporting = "Exporting";
        /// <summary>
        /// The formatExportGR
        /// </summary>
        public string formatExportGR = @"\FormatFiles\TemplateExportGR.xls";

        /// <summary>
        /// The formatImportGR
        /// </summary>
        public string formatImportGR = "FormatImportGR";

        /// <summary>
        /// The formatImportPurchaseOrder
        /// </summary>
        public string formatImportPO = "FormatImportPO";

        /// <summary>
        /// The fieldNumber
        /// </summary>
        public string fieldNumber = "fieldName";

        /// <summary>
        /// The ERR_039
        /// </summary>
        public string ERR_039 = "ERR_039";

        /// <summary>
        /// The ERR_041
        /// </summary>
        public string ERR_041 = "ERR_041";
        /// <summary>
        /// The ERR_043
        /// </summary>
        public string ERR_043 = "ERR_043";
        /// <summary>
        /// The ERR_033
        /// </summary>
        public string ERR_033 = "ERR_033";

        /// <summary>
        /// The ERR_011
        /// </summary>
        public string ERR_011 = "ERR_011";

        /// <summary>
        /// The value
        /// </summary>
        public string value = "value";
        /// <summary>
        /// Vendor Code
        /// </summary>
        public string vendorCodeTitle = "Vendor Code";
        /// <summary>
        /// Vendor NAme
        /// </summary>
        public string vendorName = "Vendor Name";
        /// <summary>
        /// Title
        /// </summary>
        public string title = "Title";
        /// <summary>
        /// FirstName
        /// </summary>
        public string firstName = "First Name";
        /// <summary>
        /// LastName
        /// </summary>
        public string lastName = "Last Name";
        /// <summary>
        /// Note
        /// </summary>
        public string note = "Note";
        /// <summary>
        /// Address1
        /// </summary>
        public string address1 = "Address 1";
        /// <summary>
        /// Phone1
        /// </summary>
        public string phone1 = "Phone 1";
        /// <summary>
        /// Fax1
        /// </summary>
        public string fax1 = "Fax 1";
        /// <summary>
        /// Address2
        /// </summary>
        public string address2 = "Address 2";
        /// <summary>
        /// Phone2
        /// </summary>
        public string phone2 = "Phone 2";
        /// <summary>
        /// Fax2
        /// </summary>
        public string fax2 = "Fax 2";
        /// <summary>
        /// Email
        /// </summary>
        public string email = "Email";
        /// <summary>
        /// Website
        /// </summary>
        public string website = "Website";
        /// <summary>
        /// formatExport
        /// </summary>
        public string formatExport = @"\FormatFiles\TemplateExportVendor.xlsx";

        /// <summary>
        /// The formatExportPO
        /// </summary>
        public string formatExportPO = @"\FormatFiles\TemplateExportPO.xlsx";
    }
}
