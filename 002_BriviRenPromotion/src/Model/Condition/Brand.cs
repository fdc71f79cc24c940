using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Brand condition whose items are chosen from the BRAND product hierarchy.
	/// </summary>
	public class Brand : HierarchyItemBase
	{
        public Brand()
            : base()
        {
        }

        protected override string LabelKey
        {
            get { return LanguageKeys.BRAND; }
        }

        protected override string HierarchyClass
        {
            get { return "BRAND"; }
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetBrandIdentication();
        }
    }
}
