/*
 * Converts replenishment variances between the service's varianceVO and the view's
 * ReplenishmentVarianceVO. TransformBack copies the fields back and hands the rule data and
 * exclusions to other manager overloads. Transform copies the raw code arrays, then looks the
 * brand, region, counter-class, distributor and counter codes up in the matching master-data list
 * and builds a display string from the names it finds. Exclusions are converted only for type 0
 * variances, while rule data is converted for every variance.
 */
using System;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Transformer.Procurement.Manager;

using BriviRen.Common;
using BriviRen.Common.Procurement;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using System.Linq;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public static class ReplenishmentVarianceExtension
    {
        /// <summary>
        /// AllowCM maps to sharedCounterFlag, and varianceIdSpecified is set so the ID is treated
        /// as present. The joined display names exist only on the view object and are not carried
        /// back.
        /// </summary>
        public static varianceVO TransformBack(this GenericTransformManager manager,ReplenishmentVarianceVO dto)
        {
            return new varianceVO
            {
                varianceId = dto.ID,
                varianceIdSpecified = true,
                varianceName = dto.Name,
                varianceType = dto.Type,
                status = dto.Status,
                sharedCounterFlag = dto.AllowCM,
                brandCodes = dto.brands,
                regionCodes = dto.regions,
                distributorCodes = dto.distributors,
                counterClassCodes = dto.counterClasses,
                counterCodes = dto.counters,
                productBrandCodes = dto.productBrandCodes,
                ruleData = manager.TransformBack(dto.varianceRuleVO),
                excludedItemVOs = manager.TransformBack(dto.excludeItems),
            };
        }
        public static ReplenishmentVarianceVO Transform(this GenericTransformManager manager, varianceVO item)
        {
            ReplenishmentVarianceVO dto = new ReplenishmentVarianceVO();
            dto.ID = item.varianceId;
            dto.Name = item.varianceName;
            dto.Type = item.varianceType;
            dto.Status = item.status;
            dto.brands = item.brandCodes;
            dto.AllowCM = item.sharedCounterFlag;

            if (dto.brands != null)
            {
                // The predicate passed to AbsGetSelectItem keeps master entries whose Code equals
                // a given code. The names of the brands found are joined with " ; ", so names A
                // and B give "A ; B" and a single match gives its name alone. When nothing is
                // found, BrandName stays null.
                var temp = ProcurementUtils.AbsGetSelectItem(MasterData.Brands, dto.brands,
                    (x, y) => { return x.Where(t => t.Code.Equals(y)); });
                if (temp != null && temp.Count > 0)
                {
                    dto.BrandName = temp.Cast<counterBrandVO>().Select(x =>
                    {
                        return x.Name;
                    }).Aggregate((x, y) =>
                    {
                        return x + " ; " + y;
                    });
                }
            }

            // Regions, counter classes, distributors and counters repeat the brand lookup against
            // their own master-data list, casting the results to the entry type that list holds.
            dto.regions = item.regionCodes;
            if (dto.regions != null)
            {
                var temp = ProcurementUtils.AbsGetSelectItem(MasterData.Regions, dto.regions,
                    (x, y) => { return x.Where(t => t.Code.Equals(y)); });
                if (temp != null && temp.Count > 0)
                {
                    dto.RegionName = temp.Cast<categoryVO>().Select(x =>
                    {
                        return x.Name;
                    }).Aggregate((x, y) =>
                    {
                        return x + " ; " + y;
                    });
                }
            }
            dto.counterClasses = item.counterClassCodes;
            if (dto.counterClasses != null)
            {
                var temp = ProcurementUtils.AbsGetSelectItem(MasterData.CounterClasses, dto.counterClasses,
                    (x, y) => { return x.Where(t => t.Code.Equals(y)); });
                if (temp != null && temp.Count > 0)
                {
                    dto.CounterClassName = temp.Cast<categoryVO>().Select(x =>
                    {
                        return x.Name;
                    }).Aggregate((x, y) =>
                    {
                        return x + " ; " + y;
                    });
                }
            }
            dto.distributors = item.distributorCodes;
            if (dto.distributors != null)
            {
                var temp = ProcurementUtils.AbsGetSelectItem(MasterData.Distributors, dto.distributors,
                    (x, y) => { return x.Where(t => t.Code.Equals(y)); });
                if (temp != null && temp.Count > 0)
                {
                    dto.DistributorName = temp.Cast<categoryVO>().Select(x =>
                    {
                        return x.Name;
                    }).Aggregate((x, y) =>
                    {
                        return x + " ; " + y;
                    });
                }
            }
            dto.counters = item.counterCodes;
            if (dto.counters != null)
            {
                var temp = ProcurementUtils.AbsGetSelectItem(MasterData.Counters, dto.counters,
                    (x, y) => { return x.Where(t => t.Code.Equals(y)); });
                if (temp != null && temp.Count > 0)
                {
                    // Counters come from MasterData.Counters and are read as inventoryVO entries
                    // rather than categoryVO.
                    dto.CounterName = temp.Cast<inventoryVO>().Select(x =>
                    {
                        return x.Name;
                    }).Aggregate((x, y) =>
                    {
                        return x + " ; " + y;
                    });
                }
            }
            dto.productBrandCodes = item.productBrandCodes;

            // Exclusions are read only for type 0 variances with a non-empty list; otherwise
            // excludeItems stays null.
            if (dto.Type == 0)
            {
                if (item.excludedItemVOs != null && item.excludedItemVOs.Count() > 0)
                {
                    dto.excludeItems = manager.Transform(item.excludedItemVOs);
                }
            }

            // Rule data is converted for every type and replaces the empty VarianceRuleVO created
            // by the field initializer.
            dto.varianceRuleVO = manager.Transform(item.ruleData);

            return dto;
        }
    }
}
