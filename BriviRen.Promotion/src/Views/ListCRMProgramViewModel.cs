/*
 * Lists CRM promotions and opens CRM editors from that list, and is exported to MEF under a
 * contract name. ConstructPromotion must run first. It picks the promotion type and list template
 * from the inherited IsPharmacy flag, and it sets the add, edit, copy and delete-all flags from
 * user permissions. Copy and edit later give the base a factory that builds either a CRM editor or
 * a pharmacy editor, chosen by that same flag.
 */
using System.ComponentModel.Composition;
using BriviRen.Promotion.View;
using BriviRen.Promotion.Views;

namespace BriviRen.Promotion.Views
{
    [Export("CRM_S1_004")]
    public class ListCRMProgramViewModel : MivoLix.Views.DisplayPromotionModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ListCRMProgramViewModel()
        {
        }

        /// <summary>
        /// Sets up the promotion list.
        /// </summary>
        /// <param name="type">The type.</param>
        public override void ConstructPromotion(int type = 0)
        {
            // The base runs first, so the type assigned below replaces whatever the base left in
            // this field.
            base.ConstructPromotion(type);
            if (IsPharmacy == false)
            {
                this.type = (int)BriviRen.Framework.PromotionType.CRM;

            }
            else
            {
                // Pharmacy mode uses the literal type 4 instead of the CRM enum value.
                this.type = 4;


            }
            PromotionListTemplate = "PromotionCRMProgramList";
            DisplayName = BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.DISPLAY_CRM_PROMOTION);
            this.CanAddPromotion = this.HavePermission(MivoLix.ListOperationName_New.A_CRM_Program);
            this.CanEditPromotion = this.HavePermission(MivoLix.ListOperationName_New.E_CRM_Program);
            this.CanCopyPromotion = this.HavePermission(MivoLix.ListOperationName_New.C_CRM_Program);
            this.CanDeleteAll = this.HavePermission(MivoLix.ListOperationName_New.D_CRM_Program);
        }

        protected override bool GetPromotionType()
        {
            return false;
        }

        /// <summary>
        /// Copy Promotion Campaign
        /// </summary>
        public override void Copy_PromotionCampaign()
        {
            if (IsPharmacy == false)
            {
                // A factory is passed, so each time the base invokes the lambda it gets a new
                // editor model.
                Copy_PromotionCampaignAsync(() => { return new CRMProgramViewModel(); });
            }
            else
            {
                Copy_PromotionCampaignAsync(() => { return new CRMPharmacyPromotionViewModel(); });
            }
           
           
        }
        /// <summary>
        /// Edit the promotion campaign information
        /// </summary>
        public override void EditPromotionCampaign()
        {
            if (IsPharmacy == false)
            {
                EditPromotionCampaignAsync(() => { return new CRMProgramViewModel(); });
            }
            else
            {
                EditPromotionCampaignAsync(() => { return new CRMPharmacyPromotionViewModel(); });
            }
            
        }

        /// <summary>
        /// MainView is called through dynamic, so Open_AddCRM is bound at run time, and a MainView
        /// without that method fails only when this runs.
        /// </summary>
        public override void Open_AddPromotionProgram()
        {
            ((dynamic)MainView).Open_AddCRM();
        }
    }
}
