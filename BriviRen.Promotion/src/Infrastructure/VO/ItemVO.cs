/*
 * Pairs a code and a name; DisplayText joins them as code - name, e.g. A1 - Apple.
 */
namespace BriviRen.Promotion.Infrastructure.VO
{
    public class ItemVO
    {
        public string code { get; set; }
        public string name { get; set; }

        public string DisplayText
        {
            get
            {
                return code + " - " + name;
            }
        }
    }
}
