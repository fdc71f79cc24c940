/*
 * Two public dictionaries map sheet names to a Location holding a start column, an end column and
 * a last row; both types only carry data.
 */
using System.Collections.Generic;

namespace BriviRen.Report.Provider
{
    public class SheetInformation
    {
        public Dictionary<string, Location> SheetNameCollection = new Dictionary<string, Location>();
        public Dictionary<string, Location> SheetNameDetailColection = new Dictionary<string, Location>();
    }

    public class Location
    {
        public int startCol;
        public int endCol;
        public int lastRow;
    }
}
