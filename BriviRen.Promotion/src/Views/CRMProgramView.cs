/*
 * Defines the view and view model for a CRM program promotion, exported under "CRM_PROMOTION".
 * Setup works like the pharmacy variant with type 1, and also turns off auto-apply after the base
 * setup. The campaign display command opens the CRM display.
 */
using System.ComponentModel.Composition;
using Omu.ValueInjecter;
using WSProxy = BriviRen.WSProxy;
using BriviRen.Language;
using BriviRen.Framework;
using BriviRen.ServicesInterface.Promotion;
using MivoLix;

namespace BriviRen.Promotion.Views
{
    public class CRMProgramView : View.PromotionView
    {
        public CRMProgramView()
        {
          
        }
    }

    [Export("CRM_PROMOTION")]
    public class CRMProgramViewModel : View.PromotionViewModel
    {

        public override void ConstructAsync(object obj)
        {
            // Set before the base call so that the type is already in place while it runs.
            type = 1;

            base.ConstructAsync(obj);

            if (isEdit)
            {
                DisplayName = Language.LanguageManager.GetResource(Language.LanguageKeys.EDIT_CRM_PROMOTION);
            }
            else
            {
                DisplayName = Language.LanguageManager.GetResource(Language.LanguageKeys.CRM_PROMOTION);
            }

            Task = "AddPromotionCRMProgram";

            CanViewListPromotion = securityService.Authorize(ListOperationName_New.V_CRM_Program_L);
            CanPushlishPromotion = securityService.Authorize(ListOperationName_New.P_CRM_Program);
            CanUnPushlishPromotion = securityService.Authorize(ListOperationName_New.UNP_CRM_Program);
            // Set after the base call, so this value replaces any the base setup assigned.
            _isAutoApplied = false;
        }


        protected override bool GetPromotionType()
        {
            return false;
        } 


        public override void Open_DisplayPromotionCampaign()
        {
            // Overrides the base command so this promotion opens the CRM display.
            MainView.Open_DisplayCRM();
        }
    }
}
