using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Department condition backed by the AXE hierarchy class and shown with the AXIS label.
	/// </summary>
	public class Department : HierarchyItemBase
	{
        public Department()
            : base()
        {
        }

        protected override string LabelKey
        {
            get { return LanguageKeys.AXIS; }
        }

        protected override string HierarchyClass
        {
            get { return "AXE"; }
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetAxisdentication();
        }
    }
}
