/*
 * Describes one error found while importing a spreadsheet row and turns it into a localized
 * message for display. It serializes to an "error" element with lineNumber and errorCode
 * attributes. Data comes either from the property setters or from FillData, which copies a
 * service-side errorImportVO. ErrorCode and KindError both read and write the same errorCode
 * field, and that field also decides ColError and the message chosen by ErrorDescription.
 */
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.WSProxy.WcfCatalogService;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BriviRen.Common.Model
{
    [XmlRoot("error")]
    public class ErrorImportDTO
    {

        private string errorDes = string.Empty;

        private string extraInfo = string.Empty;

        private int sheet;

        private string sheetName;

        private int rowError;

        private string colError;

        private string errorCode;

        private bool errorImport;

        private string itemNo;

        private string _value;

        public int Sheet
        {
            get { return sheet; }
            set { sheet = value; }
        }

        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }

        [XmlAttribute("lineNumber")]
        public int RowError
        {
            get { return rowError; }
            set { rowError = value; }
        }

        public string RowString
        {
            get {
                // Row 0 means no row, so it shows as blank text rather than "0".
                if (RowError == 0)
                {
                    return string.Empty; 
                }
                return Convert.ToString(RowError);
            }
        }
        public string ColError
        {
            get {
                // These two codes are compile-time constants in ImportErrorCode, so they can be
                // switch labels; for them a fixed column caption replaces whatever column name was
                // set.
                switch (this.errorCode)
                {
                    case ImportErrorCode.INVENTORY_NOT_IN_SYSTEM:
                        return "Counter";

                    case ImportErrorCode.STAFF_NOT_IN_SYSTEM:
                        return "BA Code";

                    default:
                        return colError;
                }
            }
            set { colError = value; }
        }

        /// <summary>
        /// Alias of ErrorCode; both use the same backing field.
        /// </summary>
        public string KindError
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public bool ErrorImport
        {
            get { return errorImport; }
            set { errorImport = value; }
        }

        public string ItemNo
        {
            get { return itemNo; }
            set { itemNo = value; }
        }

        [XmlAttribute("errorCode")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ErrorDescription
        {
            get
            {
                // An explicitly assigned description, such as the one FillData sets, takes
                // precedence over the generated text; generating one requires errorCode to be set,
                // because Equals is called on it.
                if (string.IsNullOrEmpty(errorDes))
                {
                    // The ImportErrorCode values compared here are static readonly fields, not
                    // constants, so they cannot be switch labels and are tested one by one with
                    // Equals.
                    if(errorCode.Equals(ImportErrorCode.DUPLICATED))
                    {
                        return String.Format(LanguageManager.GetResource("MSG_INP_002"), colError);
                    }
                    else if (errorCode.Equals(ImportErrorCode.INVALID_NUMERIC))
                    {
                        // For example errorCode "ERR_015" looks up the resource "IMPORT_ERR_015"
                        // and formats it with the column name and the hint "[0-9]".
                        return string.Format(LanguageManager.GetResource("IMPORT_" + errorCode), colError,ImportErrorCode.NUMERIC_FORMAT);
                    }
                    else if (errorCode.Equals(ImportErrorCode.INVALID_DATE_TIME))
                    {
                        return string.Format(LanguageManager.GetResource("IMPORT_" + errorCode), colError,ImportErrorCode.DATETIME_FORMAT);
                    }
                    else if (errorCode.Equals(ImportErrorCode.INVALID_GROUP_HIERARCHY))
                    {
                        return string.Format(LanguageManager.GetResource("IMPORT_" + errorCode), colError,ImportErrorCode.GROUP_HIERARCHY);
                    }
                    else if (errorCode.Equals("INVALID_FORMAT"))
                    {
                        return string.Format(LanguageManager.GetResource("ImportInvalidFormat"), Value);
                    }
                    else if (errorCode.Equals("INVALID_REQUIRE"))
                    {
                        return LanguageManager.GetResource("ImportInvalidRequire");
                    }
                    else if (errorCode.Equals("INVALID_TYPE_NUMERIC"))
                    {
                        return LanguageManager.GetResource("ImportInvalidNumeric");
                    }
                    else if (errorCode.Equals("INVALID_TYPE_DATETIME"))
                    {
                        return string.Format(LanguageManager.GetResource("ImportInvalidDatetime"), extraInfo);
                    }
                    else if (errorCode.Equals("INVALID_SECTION_FORMAT"))
                    {
                        return string.Format(LanguageManager.GetResource("ImportInvalidFormatSection"), Value);
                    }
                    else if(errorCode.Equals("INVALID_FROM_TO"))
                    {
                        return string.Format(LanguageManager.GetResource("ImportInvalidFromTo"), Value);
                    }
                    else
                    {
                        // Any other code falls back to the "IMPORT_" plus code resource, formatted
                        // with the column name only.
                        return string.Format(LanguageManager.GetResource("IMPORT_" + errorCode), colError);
                    }
                }
                else
                {
                    return errorDes;
                }
                
            }
            set { errorDes = value; }
        }

        public string ExtraInfo
        {
            get { return extraInfo; }
            set { extraInfo = value; }
        }

        public void FillData(errorImportVO error)
        {
            ErrorCode = error.errorCode;
            SheetName = error.sheet;
            // The service line number is narrowed to int by an explicit cast.
            RowError = (int)error.lineNumber;
            ColError = error.fieldName;
            Value = error.value;
            // The service code is translated to a resource key, and the message is formatted with
            // the cell value as {0} and the row number as {1}; storing it makes ErrorDescription
            // return this text instead of building one.
            ErrorDescription = string.Format(LanguageManager.GetResource(WSErrorCode.TranslateErrorCode(ErrorCode)), Value, RowError.ToString());
        }

        public ErrorImportDTO Clone()
        {
            // The copy carries only the error code; every other field keeps its default.
            ErrorImportDTO clone = new ErrorImportDTO();
            clone.ErrorCode = this.ErrorCode;
            return clone;
        }
    }
}
