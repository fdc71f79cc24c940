/*
 * Edits pharmacy promotions. On construction it loads scheme-group categories and brand hierarchy
 * items from the master-data service into pick lists, then preselects the entries stored on the
 * promotion being edited. GetCounterInfo copies the selected pharmacies, scheme group and brand
 * back onto the value object. Commit fills the object's condition and bonus scripts before handing
 * it to the base save.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.View;
using BriviRen.Services;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPromotionService;
using dataFile = BriviRen.WSProxy.WcfPromotionService.dataFile;

namespace BriviRen.Promotion.Views
{
    [Export("Pharmacy_Promotion_View")]
    public class PharmacyPromotionViewModel : BriviRen.Promotion.View.PromotionViewModel
    {
        public PharmacyPromotionViewModel()
        {
           
        }

        public override void ConstructAsync(object obj)
        {
            // Assigned before the base construction runs, so the base already sees the pharmacy
            // promotion type.
            type = (int)PromotionType.PharmacyPromotion;
            // obj must be a PromotionVO whenever a service result comes back non-null, because
            // SchemaGroup and ProductBrands are read from it below without a null check.
            BriviRen.Promotion.Infrastructure.VO.PromotionVO promotionObject = obj as BriviRen.Promotion.Infrastructure.VO.PromotionVO;
            base.ConstructAsync(obj);
            
            if (isEdit)
            {
                this.DisplayName = BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.EDIT_PROMOTION);
            }
            else
            {
                this.DisplayName = BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.PROMOTION);
            }

            this.Task = "AddPromotionProgram";

            var promotionService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();

            var result = promotionService.GetCategoryByClass("SCHEMA_GROUP");

            // A null result leaves SchemeGroupList and its selection as they were.
            if (result != null)
            {
                SchemeGroupList = new BindableCollection<categoryVO>(result);
                if (promotionObject.SchemaGroup != null)
                {
                    // FirstOrDefault leaves no selection when no loaded category matches a stored
                    // scheme code, as for brands.
                    SelectedSchemeGroups = result.Where(x => promotionObject.SchemaGroup.Contains<string>(x.categoryCode))
                                                 .FirstOrDefault();
                }
            }


            var resultItem = promotionService.GetProductHierarchyByClass("BRAND");

            if (resultItem != null)
            {
                PBrandList = new BindableCollection<itemClassVO>(resultItem);
                if (promotionObject.ProductBrands != null)
                {
                    // Only the first brand whose categoryCode appears in ProductBrands is
                    // selected; further matches are ignored, and no match gives null.
                    SelectedPBrand = PBrandList.Where(x => promotionObject.ProductBrands.Contains<string>(x.categoryCode)).FirstOrDefault();
                }
            }
        }

        protected override void Commit(BriviRen.Services.PromotionServices.IPromotionService ws, BriviRen.Promotion.Infrastructure.VO.PromotionVO promotionVO, dataFile data)
        {
            // Both scripts are rebuilt from the current VO on every commit and written onto it
            // before base.Commit, so the base receives them with the other fields.
            string condition = PromotionUtils.buildPromotionScript(true, false, promotionVO);
            string bonus = BriviRen.Promotion.Infrastructure.Utils.PromotionUtils.buildBonusScript(true, promotionVO);

            promotionVO.conditionScript = condition;
            promotionVO.bonusScript = bonus;

            base.Commit(ws, promotionVO, data);
        }

        protected override void GetCounterInfo(PromotionVO vo)
        {
            // A null or empty pharmacy selection leaves any CounterCode already on the VO
            // untouched; the same holds below for the scheme group and the brand.
            if (SelectedPharmacy != null && SelectedPharmacy.Count > 0)
            {
                // Cast<inventoryVO> throws InvalidCastException if the selection holds an item of
                // another type.
                vo.CounterCode = SelectedPharmacy.Cast<inventoryVO>().Select(x => x.Code).ToArray<string>();
            }
            if (SelectedSchemeGroups != null)
            {
                // The single selection becomes a one-element array; for example, a group with Code
                // "A" stores { "A" }.
                vo.SchemaGroup = new string[] { SelectedSchemeGroups.Code };
            }
            if (SelectedPBrand != null)
            {
                vo.ProductBrands = new string[] { SelectedPBrand.categoryCode };
            }
        }
    }
}
