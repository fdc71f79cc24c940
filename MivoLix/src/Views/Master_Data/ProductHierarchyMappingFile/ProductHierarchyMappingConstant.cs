/*
 * Holds static label strings: one class for product hierarchy columns such as group, SAP code and
 * name and POS name, and one for code conversion columns.
 */
namespace MivoLix.Views.Master_Data.ProductHierarchyMappingFile
{
    public class ProductHierarchyMappingConstant
    {
       public static string ClassName = "Group";
       public static string SapCode = "Sap Code";
       public static string SapName = "Sap Name";
       public static string PosName = "Pos Name";
    }

    public class ElreDexCodeConvertionConstant
    {

        public static string ElreDexCode = "Elredex Code";
        public static string EAN_OR_UPC = "EAN/UPC";
        public static string MaterialCode = "Material Code";


    }
}
