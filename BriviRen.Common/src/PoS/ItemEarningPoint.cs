/*
 * Carries a promotion code and type with lists of expressions and integer values; the constructor
 * starts both lists empty, so callers can add without null checks.
 */
using System.Collections.Generic;

namespace BriviRen.Common.PoS
{
    public class ItemEarningPoint
    {
        public const string NCP = "NCP";
        public const string ECP = "ECP";

        public string PromotionCode { get; set; }
        public List<string> Expressions { get; set; }
        public List<int>    Values { get; set; }
        public int PromotionType { get; set;}
        public ItemEarningPoint()
        {
            Expressions = new List<string>();
            Values = new List<int>();
        }
    }
}
