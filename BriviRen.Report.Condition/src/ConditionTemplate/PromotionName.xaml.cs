/*
 * Fills a promotion-name condition with promotion rules fetched from the promotion service on a
 * separate thread, and relies on FranchiseUpdate for the rest of the condition behaviour.
 * Terminals on channel R get store promotions and CRM promotions combined, and all other channels
 * get pharmacy promotions. Only rules not flagged as deleted are requested. The items are added on
 * the UI thread once fetching ends, and any exception during fetching is logged rather than
 * raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Services.PromotionServices;
using Caliburn.Micro;
using BriviRen.Framework;
using System.Threading;
using BriviRen.Common.Report;
using BriviRen.WSProxy.WcfPromotionService;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class PromotionName : FranchiseUpdate
    {
        IPromotionService dataService = null;
        public PromotionName()
        {
            dataService = CALDAVIOUnityContainer.Current.GetInstance<IPromotionService>();
        }

        protected override void LoadServer()
        {
            // Fails at once on the calling thread if the service could not be resolved in the
            // constructor.
            if (dataService == null) throw new NullReferenceException("IPromotionService");

            Thread td = new Thread(() => 
            {
                try
                {
                    LoadServerAsync();
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                }
            });
            td.Start();
        }

        public void LoadServerAsync()
        {
            var rs = new List<ItemMap>();
            promotionRuleSCO sco = new promotionRuleSCO();
            // Each Specified flag must be true for its matching value to be sent in the service
            // request.
            sco.deleteFlag = false;
            sco.deleteFlagSpecified = true;
            sco.promotionTypeSpecified = true;
            if (Config.GetInstance.Terminal.Channel == "R")
            {
                sco.promotionType = (int)PromotionType.Promotion;
                var storePromoSet = dataService.searchPromotion(sco);
                // The same criteria object is reused; the type changes only after the first search
                // has returned, so the two searches differ only in promotion type.
                sco.promotionType = (int)PromotionType.CRM;
                var globalPromoSet = dataService.searchPromotion(sco);
                if (storePromoSet != null)
                {
                    rs.AddRange(storePromoSet.Select(x => new ItemMap() { Code = x.promotionRuleCode, Name = x.name }));
                }

                if (globalPromoSet != null)
                {
                    rs.AddRange(globalPromoSet.Select(x => new ItemMap() { Code = x.promotionRuleCode, Name = x.name }));
                }
            }
            else
            {
                sco.promotionType = (int)PromotionType.PharmacyPromotion;
                var wholeSalePromoSet = dataService.searchPromotion(sco);
                if (wholeSalePromoSet != null)
                {
                    rs.AddRange(wholeSalePromoSet.Select(x => new ItemMap() { Code = x.promotionRuleCode, Name = x.name }));
                }
            }

            // Items is changed only once, after every search has finished, and through
            // Execute.OnUIThread rather than from this worker thread.
            Execute.OnUIThread(() =>
            {
                    this.Items.AddRange(rs);
                }
            );
        }

        protected override string GetResultConstant()
        {
            // Supplies the result prefix pn; GetTypeCode below supplies PROMOTION in the same way.
            return "pn";
        }

        protected override string GetTypeCode()
        {
            return "PROMOTION";
        }
    }
}
