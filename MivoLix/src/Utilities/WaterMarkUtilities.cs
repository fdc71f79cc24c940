/*
 * Holds one public static string shared process-wide, which any code can reassign.
 */
using System;

namespace MivoLix.Utilities
{
    public class WaterMarkUtilities
    {
        public static String GlobalWaterMarkForReceptionReport = "";
    }
}
