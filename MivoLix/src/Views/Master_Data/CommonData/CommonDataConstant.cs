/*
 * Holds field-name strings, each set to its own member name.
 */
namespace MivoLix.Views.Master_Data.CommonData
{
    /// <summary>
    /// The fields are writable instance members, so each is read through an object.
    /// </summary>
    public class CommonDataConstant
    {
        public string Type = "Type";
        public string Code = "Code";
        public string Name = "Name";
        public string Description = "Description";
        public string SortOrder = "SortOrder";
    }
}
