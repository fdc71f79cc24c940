using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Sub-department condition backed by the FRANCHISE hierarchy class and shown with the
	/// FRANCHISE label.
	/// </summary>
	public class SubDepartment : HierarchyItemBase
	{
        public SubDepartment()
            : base()
        {
        }

        protected override string LabelKey
        {
            get { return LanguageKeys.FRANCHISE; }
        }

        protected override string HierarchyClass
        {
            get { return "FRANCHISE"; }
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetFranchiseIdentication();
        }
    }
}
