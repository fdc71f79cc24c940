// Stand-in for DevExpress.Data.v13.2, namespace DevExpress.Utils: small value types shared by
// the DevExpress libraries (compile-only).
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y)
            : this()
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }
}
