/*
 * Parses scanned inventory data in the form SKU, quantity, taken either from lines of a text file
 * or from the first two cells of a DataRow. LoadTextScannedData turns a file into non-empty,
 * space-free lines, and each line can then go through the string overload. The DataRow overload
 * makes the same checks but returns a three-way result, which separates blank rows from malformed
 * ones.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace MivoLix.Views.Common
{
    public static class InventoryScannedDataParser
    {
        public const string DefaultImportExt = ".txt";
        public const string ImportFilter = "Text files (*.txt)|*.txt";
        public static string[] LoadTextScannedData(string p_filePath)
        {
            StreamReader reader = new StreamReader(p_filePath);
            string tempStr = reader.ReadToEnd();
            // An empty file returns null rather than an empty array, and so does a file holding
            // only spaces.
            if (string.IsNullOrEmpty(tempStr)) return null;
            // Every space is removed before splitting, so a SKU written with inner spaces is
            // joined, and the string overload's inner-space check never triggers on these lines.
            tempStr = Regex.Replace(tempStr, " ", "");// remove space
            if (string.IsNullOrEmpty(tempStr)) return null;
            char[] lineSeparators = new char[] { '\r', '\n' };
            // Lines split on CR or LF with empty entries dropped, so 'A1,2\r\n\r\nB3,4' gives two
            // lines.
            return tempStr.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);
        }
        public static bool ParseScannedItemData(string rawItemData, out string p_Sku, out int? p_Quantity, out DateTime? p_Date, out string p_ErrorDescription)
        {
            p_Sku = null;
            p_Quantity = null;
            p_Date = null;
            p_ErrorDescription = null;
            if (rawItemData == null || string.Empty == rawItemData.Trim())
            {
                p_ErrorDescription = string.Format("Failed to parse. The input data is null or Empty: '{0}'", rawItemData);
                return false;
            }
            string tempStr = rawItemData.Trim();
            string correctExample = "\nThe correct data format is '<SKU>, <quantity>'. Example: '1S233607GW  ,1'";
            string errormessage = string.Format("The data format is incorrect: '{0}'. " + correctExample, tempStr);

            // Exactly one comma is required: 'A1,2,3' splits into three parts and fails.
            string[] colDatas = tempStr.Split(new char[] { ',' });
            if (colDatas.Length != 2)
            {
                p_ErrorDescription = errormessage;
                return false;
            }
            string skuStr = colDatas[0].Trim();
            string qtyStr = colDatas[1].Trim();
            if (string.Empty == skuStr || skuStr.Contains(' ') || string.Empty == qtyStr.Trim())
            {
                p_ErrorDescription = errormessage;
                return false;
            }
            // The SKU is set before the quantity is checked, so a false result can still leave
            // p_Sku filled.
            p_Sku = skuStr;
            int tempInt = 0;
            // Int32.TryParse accepts a sign, so '-3' passes as a quantity while '1.5' fails.
            if (!Int32.TryParse(qtyStr, out tempInt))
            {
                p_ErrorDescription = string.Format("The data format is incorrect: '{0}'. Cannot parse the quantity: '{1}'." + correctExample, tempStr, qtyStr);
                return false;
            }
            p_Quantity = tempInt;
            return true;
        }
        /// <summary>
        /// Returns 1 on success, 0 when the first two cells are both empty, and -1 for a malformed
        /// row; cells past the second are ignored.
        /// </summary>
        public static int ParseScannedItemData(DataRow p_scannedRow, out string p_Sku, out int? p_Quantity, out string p_ErrorDescription)
        {
            const int HasError = -1;
            const int NoError = 1;
            const int ContinueCheck = 0;
            p_Sku = null;
            p_Quantity = null;
            p_ErrorDescription = null;

            // A table with fewer than two columns returns HasError (-1) with an error
            // description set.
            if (p_scannedRow.Table.Columns.Count < 2)
            {
                p_ErrorDescription = "The data format is incorrect. \nThe correct data format must contain two columns:<SKU> and <Quantity>.";
                return HasError;
            }
            // DBNull cells become empty strings through ToString, so they count as empty.
            string skuStr = p_scannedRow[0].ToString().Trim();
            string qtyStr = p_scannedRow[1].ToString().Trim();
            string rowIndxSKU = "SKU = '" + skuStr + "' & Quantity = '" + qtyStr + "'";

            if (string.Empty == qtyStr && string.Empty == skuStr)
            {
                p_ErrorDescription = "The data is NULL";
                // A blank row returns 0 rather than -1, with a description still set.
                return ContinueCheck;
            }
            else if (string.Empty == qtyStr || string.Empty == skuStr || skuStr.Contains(' '))
            {
                p_ErrorDescription = string.Format("The data format is incorrect: {0}. ", rowIndxSKU);
                return HasError;
            }
            int tempInt = 0;
            if (!Int32.TryParse(qtyStr, out tempInt))
            {
                p_ErrorDescription = string.Format("The data format is incorrect: {0}. Cannot parse the quantity: '{1}'.\nThe correct data format must contain two columns:<SKU> and <Quantity>.", rowIndxSKU, qtyStr);
                return HasError;
            }
            p_Quantity = tempInt;
            p_Sku = skuStr;
            return NoError;
        }
    }
}
