// Stand-in for SpreadsheetGear 2012, SpreadsheetGear.Drawing.Color: an ARGB colour that converts
// to and from System.Drawing.Color.
using System;

namespace SpreadsheetGear.Drawing
{
    public struct Color : IEquatable<Color>
    {
        private readonly int m_argb;
        private readonly bool m_set;

        private Color(int argb)
        {
            m_argb = argb;
            m_set = true;
        }

        public static readonly Color Empty = new Color();

        public byte A
        {
            get { return (byte)((m_argb >> 24) & 0xFF); }
        }

        public byte R
        {
            get { return (byte)((m_argb >> 16) & 0xFF); }
        }

        public byte G
        {
            get { return (byte)((m_argb >> 8) & 0xFF); }
        }

        public byte B
        {
            get { return (byte)(m_argb & 0xFF); }
        }

        public bool IsEmpty
        {
            get { return !m_set; }
        }

        public static Color FromArgb(int red, int green, int blue)
        {
            return FromArgb(255, red, green, blue);
        }

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return new Color(((alpha & 0xFF) << 24) | ((red & 0xFF) << 16) | ((green & 0xFF) << 8) | (blue & 0xFF));
        }

        public static Color FromArgb(int argb)
        {
            return new Color(argb);
        }

        public int ToArgb()
        {
            return m_argb;
        }

        public static implicit operator System.Drawing.Color(Color color)
        {
            return color.IsEmpty ? System.Drawing.Color.Empty : System.Drawing.Color.FromArgb(color.m_argb);
        }

        public static implicit operator Color(System.Drawing.Color color)
        {
            return color.IsEmpty ? Empty : new Color(color.ToArgb());
        }

        internal int? ToModel()
        {
            return m_set ? m_argb | unchecked((int)0xFF000000) : (int?)null;
        }

        internal static Color FromModel(int? argb)
        {
            return argb.HasValue ? new Color(argb.Value) : Empty;
        }

        public bool Equals(Color other)
        {
            return m_set == other.m_set && m_argb == other.m_argb;
        }

        public override bool Equals(object obj)
        {
            return obj is Color && Equals((Color)obj);
        }

        public override int GetHashCode()
        {
            return m_argb;
        }

        public static bool operator ==(Color a, Color b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Color a, Color b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return IsEmpty ? "Color.Empty" : string.Format("Color [A={0}, R={1}, G={2}, B={3}]", A, R, G, B);
        }
    }
}
