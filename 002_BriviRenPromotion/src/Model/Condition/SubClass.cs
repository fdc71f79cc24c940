using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Condition on the CATEGORY product hierarchy, shown under the CATEGORY label.
	/// </summary>
	public class SubClass : HierarchyItemBase
	{
        public SubClass()
            : base()
        {
        }

        protected override string LabelKey
        {
            get { return LanguageKeys.CATEGORY; }
        }

        protected override string HierarchyClass
        {
            get { return "CATEGORY"; }
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetCategoryIdentication();
        }
    }
}
