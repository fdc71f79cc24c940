/*
 * Shared report colours built from RGB triples with System.Drawing; they are public static fields
 * rather than constants, so reassigning one changes it for every later reader.
 */
using System.Drawing;

namespace BriviRen.Report.Infrastructure
{
    public class ReportConstants
    {
        public ReportConstants()
        {

        }

        public static Color LIGHT_GRAY = Color.FromArgb(192, 192, 192);
        public static Color GRAY = Color.FromArgb(128, 128, 128);
        public static Color GRAY_ORANGE = Color.FromArgb(252, 213, 180);
        public static Color ORANGE = Color.FromArgb(226, 107, 10);
        public static Color GRAY_AQUA = Color.FromArgb(168, 54, 52);
        public static Color DARK_GREEN = Color.FromArgb(118, 147, 60);
    }
}
