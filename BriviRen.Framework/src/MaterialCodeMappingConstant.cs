/*
 * Constants for the material code mapping sheet: a starting column letter and three header texts.
 */
namespace BriviRen.Framework
{
    public class MaterialCodeMappingConstant
    {
        public const string Column_Start_Counter_Brief = "E";
        public const string Material_Code_Using_For_Replenishment = "Material Code Using For Replenishment";
        public const string Old_Material_Code = "Old Material Code";
        public const string New_Material_Code = "New Material Code";
    }
}
