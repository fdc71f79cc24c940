// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: the format and pixel size of a picture read from its header
// (PNG, JPEG, GIF, BMP), so that a picture can be placed without an imaging library.
namespace SpreadsheetModel
{
    internal static class PictureInfo
    {
        /// <summary>"png", "jpeg", "gif" or "bmp" ("png" when unknown), with the size in pixels (0 when unknown).</summary>
        public static string Read(byte[] data, out int width, out int height)
        {
            width = height = 0;
            if (data == null || data.Length < 10)
            {
                return "png";
            }
            if (data[0] == 0x89 && data[1] == 0x50 && data.Length >= 24)
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return "png";
            }
            if (data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
            {
                width = data[6] | (data[7] << 8);
                height = data[8] | (data[9] << 8);
                return "gif";
            }
            if (data[0] == 'B' && data[1] == 'M' && data.Length >= 26)
            {
                width = data[18] | (data[19] << 8) | (data[20] << 16) | (data[21] << 24);
                height = System.Math.Abs(data[22] | (data[23] << 8) | (data[24] << 16) | (data[25] << 24));
                return "bmp";
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length)
                {
                    if (data[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    byte marker = data[i + 1];
                    int length = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (data[i + 5] << 8) | data[i + 6];
                        width = (data[i + 7] << 8) | data[i + 8];
                        break;
                    }
                    i += 2 + length;
                }
                return "jpeg";
            }
            return "png";
        }
    }
}
