// Stand-in for DevExpress.BarCodes (DevExpress.Docs.v13.2): BarCode draws a QR code into a
// bitmap. The QR encoding is QRCoder's (QRCodeGenerator); the drawing is System.Drawing's. Only
// the members the customer screens call are here.
using System;
using System.Drawing;
using QRCoder;

namespace DevExpress.BarCodes
{
    public enum Symbology
    {
        QRCode
    }

    public enum QRCodeCompactionMode
    {
        AlphaNumeric,
        Byte,
        Numeric
    }

    public enum QRCodeErrorLevel
    {
        L,
        M,
        Q,
        H
    }

    public class QRCodeOptions
    {
        public QRCodeOptions()
        {
            CompactionMode = QRCodeCompactionMode.AlphaNumeric;
            ErrorLevel = QRCodeErrorLevel.L;
            ShowCodeText = true;
        }

        public QRCodeCompactionMode CompactionMode { get; set; }

        public QRCodeErrorLevel ErrorLevel { get; set; }

        /// <summary>
        /// Kept for the callers; the stand-in never prints the text under the code.
        /// </summary>
        public bool ShowCodeText { get; set; }
    }

    public class BarCodeOptions
    {
        private readonly QRCodeOptions m_qrCode = new QRCodeOptions();

        public QRCodeOptions QRCode
        {
            get { return m_qrCode; }
        }
    }

    /// <summary>
    /// A bar code and the picture of it. BarCodeImage draws the code of CodeText (or, in byte
    /// compaction, of CodeBinaryData when set) with Module pixels a module, a quiet zone of four
    /// modules, in ForeColor on BackColor, turned by RotationAngle in quarter turns.
    /// </summary>
    public class BarCode : IDisposable
    {
        private const int QUIET_ZONE_MODULES = 4;
        private readonly BarCodeOptions m_options = new BarCodeOptions();

        public BarCode()
        {
            Symbology = Symbology.QRCode;
            BackColor = Color.White;
            ForeColor = Color.Black;
            Module = 1;
            DpiX = 96;
            DpiY = 96;
        }

        public Symbology Symbology { get; set; }

        public string CodeText { get; set; }

        public byte[] CodeBinaryData { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public float RotationAngle { get; set; }

        public float DpiX { get; set; }

        public float DpiY { get; set; }

        /// <summary>
        /// Width of one module (the smallest square of the code), in pixels.
        /// </summary>
        public double Module { get; set; }

        public BarCodeOptions Options
        {
            get { return m_options; }
        }

        /// <summary>
        /// A new bitmap of the code each time it is read.
        /// </summary>
        public Bitmap BarCodeImage
        {
            get { return Draw(); }
        }

        public void Dispose()
        {
        }

        private Bitmap Draw()
        {
            if (Symbology != Symbology.QRCode)
            {
                throw new NotSupportedException("Only QR codes are drawn: " + Symbology);
            }

            bool[,] modules = Encode();
            int count = modules.GetLength(0);
            int pixels = Math.Max(1, (int)Math.Round(Module));
            int side = (count + 2 * QUIET_ZONE_MODULES) * pixels;

            Bitmap bitmap = new Bitmap(side, side);
            bitmap.SetResolution(DpiX > 0 ? DpiX : 96, DpiY > 0 ? DpiY : 96);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush back = new SolidBrush(BackColor))
            using (Brush fore = new SolidBrush(ForeColor))
            {
                graphics.FillRectangle(back, 0, 0, side, side);
                for (int row = 0; row < count; row++)
                {
                    for (int column = 0; column < count; column++)
                    {
                        if (modules[row, column])
                        {
                            graphics.FillRectangle(fore,
                                (column + QUIET_ZONE_MODULES) * pixels,
                                (row + QUIET_ZONE_MODULES) * pixels,
                                pixels, pixels);
                        }
                    }
                }
            }

            switch ((((int)Math.Round(RotationAngle / 90f)) % 4 + 4) % 4)
            {
                case 1:
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 2:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 3:
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return bitmap;
        }

        /// <summary>
        /// The dark (true) and light modules of the code, without the quiet zone.
        /// </summary>
        internal bool[,] Encode()
        {
            QRCodeGenerator.ECCLevel level = ToEccLevel(Options.QRCode.ErrorLevel);
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                QRCodeData data;
                if (Options.QRCode.CompactionMode == QRCodeCompactionMode.Byte && CodeBinaryData != null)
                {
                    data = generator.CreateQrCode(CodeBinaryData, level);
                }
                else
                {
                    data = generator.CreateQrCode(CodeText ?? string.Empty, level);
                }
                using (data)
                {
                    // QRCoder's matrix already holds a four-module quiet zone on each side.
                    int full = data.ModuleMatrix.Count;
                    int count = full - 2 * QUIET_ZONE_MODULES;
                    bool[,] modules = new bool[count, count];
                    for (int row = 0; row < count; row++)
                    {
                        for (int column = 0; column < count; column++)
                        {
                            modules[row, column] = data.ModuleMatrix[row + QUIET_ZONE_MODULES][column + QUIET_ZONE_MODULES];
                        }
                    }
                    return modules;
                }
            }
        }

        private static QRCodeGenerator.ECCLevel ToEccLevel(QRCodeErrorLevel level)
        {
            switch (level)
            {
                case QRCodeErrorLevel.M:
                    return QRCodeGenerator.ECCLevel.M;
                case QRCodeErrorLevel.Q:
                    return QRCodeGenerator.ECCLevel.Q;
                case QRCodeErrorLevel.H:
                    return QRCodeGenerator.ECCLevel.H;
                default:
                    return QRCodeGenerator.ECCLevel.L;
            }
        }
    }
}
