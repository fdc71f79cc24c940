/*
 * Maps each ItemErrorCode to a color name by the code's numeric value.
 */
namespace BriviRen.Framework
{
    public static class ErrorColor
    {
        private static string[] errorColors = new string[] {"White", "Red", "Red", "Yellow", "Yellow", "White",
                                                    "Blue", "Green", "White", "Yellow", "White", "Yellow"};

        /// <summary>
        /// Codes whose numeric value falls outside 0 to 11, the twelve array entries, return null
        /// rather than throwing.
        /// </summary>
        public static string Colors(ItemErrorCode index)
        {
            if (0 <= (int)index && errorColors.Length > (int)index)
            {
                return errorColors[(int)index];
            }
            return null;
        }
    }
}
