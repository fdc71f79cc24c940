// Stand-in for DevExpress.Printing.v13.2.Core, namespace DevExpress.XtraPrinting: the bricks that
// printing links draw into their areas (CreateAreaEventArgs.Graph). Compile-only: nothing is
// drawn.
using System;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public enum PageInfo
    {
        None,
        Number,
        NumberOfTotal,
        RomLowNumber,
        RomHiNumber,
        DateTime,
        UserName,
        Total
    }

    public enum BrickAlignment
    {
        None,
        Near,
        Center,
        Far
    }

    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment)
        {
            Alignment = alignment;
        }

        public StringAlignment Alignment { get; private set; }
    }

    public class TextBrick
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public BrickStringFormat StringFormat { get; set; }
    }

    public class PageInfoBrick : TextBrick
    {
        public BrickAlignment Alignment { get; set; }

        public bool AutoWidth { get; set; }

        public PointF Location { get; set; }
    }

    public class BrickGraphics
    {
        public void DrawImage(Image image, RectangleF rect)
        {
        }

        public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            return new TextBrick { Text = text };
        }

        /// <summary>
        /// The brick returned ignores every argument; the library's keeps the page-info kind,
        /// format, colour and bounds.
        /// </summary>
        public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides)
        {
            return new PageInfoBrick();
        }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph)
        {
            Graph = graph;
        }

        public BrickGraphics Graph { get; private set; }
    }
}
