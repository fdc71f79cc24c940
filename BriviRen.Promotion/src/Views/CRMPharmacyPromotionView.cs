/*
 * Defines the view and view model for a CRM promotion aimed at pharmacies, exported under
 * "CRM_Pharmacy_Promotion_View". ConstructAsync sets the promotion type, runs the base setup, then
 * fills the title, task name, permission flags and the scheme group list. When saving, Commit
 * writes the condition and bonus scripts onto the promotion before the base save, and
 * GetCounterInfo copies the chosen pharmacy codes and scheme group onto it.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriviRen.Services.MasterDataServices;

namespace BriviRen.Promotion.Views
{
    public class CRMPharmacyPromotionView : PharmacyPromotionView
    {
        public CRMPharmacyPromotionView()
        {

        }
    }

    [Export("CRM_Pharmacy_Promotion_View")]
    public class CRMPharmacyPromotionViewModel : View.PromotionViewModel
    {
        public CRMPharmacyPromotionViewModel()
        {
            
        }

        public override void ConstructAsync(object obj)
        {
            // The type is set before the base call so that it is already in place while the base
            // setup runs.
            type = 4;

            base.ConstructAsync(obj);

            // isEdit is read only after the base call has run.
            if (isEdit)
            {
                DisplayName = Language.LanguageManager.GetResource(Language.LanguageKeys.EDIT_CRM_PROMOTION);
            }
            else
            {
                DisplayName = Language.LanguageManager.GetResource(Language.LanguageKeys.CRM_PROMOTION);
            }

            Task = "AddPromotionCRMProgram";

            CanViewListPromotion = securityService.Authorize(MivoLix.ListOperationName_New.V_CRM_Program_L);
            CanPushlishPromotion = securityService.Authorize(MivoLix.ListOperationName_New.P_CRM_Program);
            CanUnPushlishPromotion = securityService.Authorize(MivoLix.ListOperationName_New.UNP_CRM_Program);

            var schemaGroup = Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass("SCHEMA_GROUP");
            // When the service returns null, SchemeGroupList is left as it was.
            if(schemaGroup != null)
            {
                SchemeGroupList = new Caliburn.Micro.BindableCollection<WSProxy.WcfMasterDataService.categoryVO>(schemaGroup);
            }
        }

        protected override void Commit(BriviRen.Services.PromotionServices.IPromotionService ws, Infrastructure.VO.PromotionVO promotionVO, WSProxy.WcfPromotionService.dataFile data)
        {
            // Both scripts are built from the promotion's current values, so they must be set on
            // it before base.Commit saves it.
            var condition = Infrastructure.Utils.PromotionUtils.buildPromotionScript(true, false, promotionVO);
            var bonus = Infrastructure.Utils.PromotionUtils.buildBonusScript(true, promotionVO);

            promotionVO.conditionScript = condition;
            promotionVO.bonusScript = bonus;
            base.Commit(ws, promotionVO, data);
        }

        protected override void GetCounterInfo(Infrastructure.VO.PromotionVO vo)
        {
            // With no pharmacy selected, CounterCode is not touched and keeps any earlier value.
            if (SelectedPharmacy != null && SelectedPharmacy.Count > 0)
            {
                // Cast throws if any selected item is not an inventoryVO.
                vo.CounterCode = SelectedPharmacy.Cast<WSProxy.WcfInventoryService.inventoryVO>().Select(x => x.Code).ToArray();
            }
            if (SelectedSchemeGroups != null)
            {
                // Only one scheme group can be chosen, so it is sent as an array of one code.
                vo.SchemaGroup = new string[] { SelectedSchemeGroups.Code };
            }
        }

        protected override bool GetPromotionType()
        {
            return false;
        }
    }
}
