/*
 * XML-serializable description of an expected spreadsheet layout, read as a "ValidateModel"
 * element: format fields searched with a SpreadsheetGear LookAt mode, header field names, and
 * column entries mapping a column name to a property name. The XmlArrayItem attributes fix the
 * child element names inside each list.
 */
using SpreadsheetGear;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriviRen.Common.Model.ExcelValidate
{
    [XmlRoot("ValidateModel")]
    public class ExcelValidateModel
    {
        [XmlArrayItem("FormatField")]
        public List<FormatFieldModel> ListFormat { get; set; }

        [XmlArrayItem("field")]
        public List<string> HeaderFormat { get; set; }

        [XmlArrayItem("ColumnField")]
        public List<ColumnFormatModel> ColumnFormat { get; set; }
    }

    public class FormatFieldModel
    {
        public string Value { get; set; }

        public LookAt SearchMode { get; set; }

        public int NextColumn { get; set; }

        public int NextRow { get; set; }

        public int ValueType { get; set; }

        public string ValueFormat { get; set; }
    }

    public class ColumnFormatModel
    {
        public string ColumnName { get; set; }

        public int ValueType { get; set; }

        public string PropertyName { get; set; }

        public string ValueFormat { get; set; }

        public bool EndColumn { get; set; }

    }
}
