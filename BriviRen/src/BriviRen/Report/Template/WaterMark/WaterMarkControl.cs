/*
 * Builds a diagonal, black Courier text watermark and copies its settings onto a DevExpress
 * printing system.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using System.Drawing;

namespace BriviRen.Report.Template.WaterMark
{
    public class WaterMarkControl
    {
        public static void SetWaterMarkForPrintingSystem(ref PrintingSystemBase printingSystem, string text, int _Fontsize)
            {
                Watermark wmk = new DevExpress.XtraPrinting.Drawing.Watermark();
                if (wmk == null) return;

                wmk.Text = text;
                wmk.TextDirection = DirectionMode.ForwardDiagonal;
                wmk.Font = new Font("Courier", _Fontsize);
                wmk.ForeColor = Color.Black;
                // On a 0–255 scale, so the text is mostly see-through.
                wmk.TextTransparency = 200;
                // False draws the watermark over the page content, not under it.
                wmk.ShowBehind = false;
                // Copies the settings onto the printing system's own watermark; the ref parameter
                // itself is never reassigned.
                printingSystem.Watermark.CopyFrom(wmk);
            }
    }
}
