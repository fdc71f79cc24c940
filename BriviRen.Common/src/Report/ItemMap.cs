namespace BriviRen.Common.Report
{
    /// <summary>
    /// A code and name pair listed by the report condition combo boxes. The box shows and returns
    /// the Code as its text (month "3", year "2024"), which the conditions parse back; None is the
    /// blank first entry of single-select lists.
    /// </summary>
    public class ItemMap
    {
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A new blank entry each time: an empty, non-null Code, so code comparisons never meet
        /// null, and GetResult skips it as no choice.
        /// </summary>
        public static ItemMap None
        {
            get { return new ItemMap { Code = string.Empty, Name = string.Empty }; }
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
