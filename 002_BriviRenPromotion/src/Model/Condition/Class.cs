using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Condition on the FUNCTION product hierarchy, shown under the FUNCTION label.
	/// </summary>
	public class Class : HierarchyItemBase
	{
        public Class()
            : base()
        {
        }

        protected override string LabelKey
        {
            get { return LanguageKeys.FUNCTION; }
        }

        protected override string HierarchyClass
        {
            get { return "FUNCTION"; }
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetFunctionIdentication();
        }
    }
}
