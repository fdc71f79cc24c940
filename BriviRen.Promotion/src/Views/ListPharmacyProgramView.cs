/*
 * Lists pharmacy promotion programs by specialising the shared promotion list screen: the view
 * model fixes the program type to 3, answers false for the promotion type, and opens pharmacy
 * promotion editors for copy, edit and add. The two view classes add nothing to DisplayPromotion.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.View;
using MivoLix.Views;

namespace BriviRen.Promotion.Views
{
    /// <summary>
    /// Exported by contract name rather than by type, so it is requested as
    /// "Pharmacy_Promotion_List".
    /// </summary>
    [Export("Pharmacy_Promotion_List")]
    public class ListPharmacyProgramViewModel : DisplayPromotionModel
    {
        public ListPharmacyProgramViewModel()
        {
            
        }

        public override void ConstructPromotion(int type = 3)
        {
            base.ConstructPromotion(type);
            // Set after the base call, so the type stays 3 whatever argument was passed.
            this.type = 3;
        }

        protected override bool GetPromotionType()
        {

            return false;
        }

        public override void Copy_PromotionCampaign()
        {
            Copy_PromotionCampaignAsync(() => new PharmacyPromotionViewModel());
        }

        public override void EditPromotionCampaign()
        {
             EditPromotionCampaignAsync(() => new PharmacyPromotionViewModel());
        }

        public override void Open_AddPromotionProgram()
        {
            MainView.OpenAddPharmacyPromotion();
        }

        
    }

    public class ListPharmacyProgramView
        :DisplayPromotion
    {
        public ListPharmacyProgramView()
        {
            
        }
    }

    public class ListCRMProgramView : DisplayPromotion
    {
        public ListCRMProgramView()
        {

        }
    }
}
