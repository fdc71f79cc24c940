namespace MivoLix.Views.Common
{
    /// <summary>
    /// Background colours (WPF brush names, as BriviRen.Framework.ErrorColor gives them) that mark
    /// a counted quantity against the system quantity on the stock-take lines.
    /// </summary>
    public static class GrapColor
    {
        public const string Blue = "Blue";
        public const string Green = "Green";
        public const string Yellow = "Yellow";
        public const string White = "White";
    }
}
