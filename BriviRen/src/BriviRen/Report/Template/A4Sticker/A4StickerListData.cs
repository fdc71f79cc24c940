using System.Collections.Generic;

namespace BriviRen.Report.Template.A4Sticker
{
    /// <summary>
    /// One row of the A4 sticker sheet: two address stickers side by side. The fields ending in 1
    /// fill the left sticker and those ending in 2 the right one; the report binds them by these
    /// property names. A row with a single customer leaves the right-hand fields null.
    /// </summary>
    public class A4StickerItem
    {
        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string Phone1 { get; set; }

        public string Phone2 { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        /// <summary>
        /// Sets both stickers at once, in the order name, phone, address, each left then right.
        /// </summary>
        public void SetData(string name1, string name2, string phone1, string phone2, string address1, string address2)
        {
            Name1 = name1;
            Name2 = name2;
            Phone1 = phone1;
            Phone2 = phone2;
            Address1 = address1;
            Address2 = address2;
        }
    }

    /// <summary>
    /// The rows of an A4 sticker sheet, in print order; the report's data source.
    /// </summary>
    public class A4StickerListData : List<A4StickerItem>
    {
        public A4StickerListData()
        {
        }
    }
}
