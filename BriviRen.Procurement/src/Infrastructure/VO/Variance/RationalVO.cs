/*
 * Defines the client-side models for replenishment programs, their variance items, schedule
 * content and per-counter rationals, and converts them to and from the purchase web service's
 * classes. ReplenishmentExt handles the program and passes its content to
 * ReplenishmentContentVOExt. That class converts schedule entries with ReplenishmentScheduleVOExt
 * and items with VarianceProgramItemVOExt, while variances go through
 * ReplenishmentVarianceExtension. Inbound conversions return null for null input, and outbound
 * ones fill the service's Specified flags for nullable numbers. VarianceProgramItemVO raises
 * change notifications for rational and Type so bound views refresh when these are edited.
 */
using Caliburn.Micro;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omu.ValueInjecter;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows;
using BriviRen.Language;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    /// <summary>
    /// Nullable fields let TransformBack tell an absent value from zero when it sets the matching
    /// Specified flags on the service object.
    /// </summary>
    public class RationalVO
    {
        public string counterCode {get; set;}
        public long? prelenishProgramId {get; set;}
        public decimal? rational {get; set;}
        public long? varianceId { get; set; }
    }

    public class VarianceProgramItemVO : PropertyChangedBase
    {
        private decimal? _rational;
        private string _type;
        public string id {get;set;}
        public string counterCode {get;set;}
        public string counterName {get;set;}
        public long? varianceID {get;set;}
        public long masterVarianceCode {get;set;}
        public string masterVarianceName {get;set;}
        /// <summary>
        /// Holds the rational as Transform first loaded it, while later edits go only through
        /// rational, so the two differ once the value is changed.
        /// </summary>
        public decimal? oldRational { get; set; }
        public decimal? rational
        {
            get { return _rational; }
            set
            {
                _rational = value;
                NotifyOfPropertyChange(() => rational);
            }
        }
        /// <summary>
        /// Prefers the master variance code and falls back to the special one: master 0 and special
        /// 12 give 12, and a master code of 5 wins whatever the special code is.
        /// </summary>
        public long Code { get {
                return masterVarianceCode > 0 ? masterVarianceCode : specialVarianceCode;
            }
        }
        public string regionCode { get; set; }
        public string regionName { get; set; }
        public string specialVarianceName {get;set;}
        public long specialVarianceCode {get;set;}
        public long ID {get;set;}
        public long ParentID {get;set;}
        public string minF { get; set; }
        public string maxF { get; set; }
        public string repF { get; set; }
        public string Counter { get { return ProcurementUtils.GetReturn(counterCode, counterName); } }
        /// <summary>
        /// Decided by the special variance name, not its code, so a special code with an empty name
        /// counts as not special.
        /// </summary>
        public bool isSpecial { get { return !String.IsNullOrEmpty(specialVarianceName);} }
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }
        /// <summary>
        /// Seeds id with a localized resource text; a later InjectFrom replaces it only if the
        /// source has a same-named string property.
        /// </summary>
        public VarianceProgramItemVO()
        {
            id = LanguageManager.GetResource("ReplenishmentProgram_E");
        }

        /// <summary>
        /// Uses the master name unless it is null or empty, and otherwise falls back to the special
        /// name, much like the preference in Code.
        /// </summary>
        public string Name
        {
            get
            {
                if (String.IsNullOrEmpty(masterVarianceName))
                    return specialVarianceName;
                return masterVarianceName;
            }
        }

        /// <summary>
        /// Combines both parts, e.g. Code 12 and Name "Promo" give "12 - Promo".
        /// </summary>
        public override string ToString() => Code +" - "+Name;
    }


    public static class VarianceProgramItemVOExt
    {
        public static VarianceProgramItemVO Transform(this GenericTransformManager manager, ppItemVO vo)
        {
            VarianceProgramItemVO dto = null;
            if (vo != null)
            {
                dto = new VarianceProgramItemVO();
                dto.InjectFrom(vo);
                // The special variance's id wins over the master's; varianceID stays unchanged
                // when neither is present.
                if (vo.specialVarianceVO != null)
                {
                    dto.varianceID = vo.specialVarianceVO.id;
                }else if (vo.masterVarianceVO != null)
                {
                    dto.varianceID = vo.masterVarianceVO.id;
                }
                // A zero rate is treated as unset and leaves rational and oldRational null; any
                // other rate is rounded to two places with banker's rounding, so 2.345 becomes
                // 2.34 and 2.355 becomes 2.36.
                if (vo.rational != decimal.Zero)
                {
                    dto.rational = Math.Round(vo.rational, 2);
                    dto.oldRational = dto.rational;
                }
            }

            // Copies the rule's min, max and rep values only when the whole chain from master
            // variance to master rule is present; dto is non-null here because vo is.
            if (vo != null && vo.masterVarianceVO != null && vo.masterVarianceVO.ruleData != null && vo.masterVarianceVO.ruleData.masterRuleVO != null)
            {
                var rule = vo.masterVarianceVO.ruleData.masterRuleVO;
                dto.minF = rule.minF;
                dto.maxF = rule.maxF;
                dto.repF = rule.repF;
            }

            return dto;
        }

        public static ppItemVO Transform(this GenericTransformManager manager, VarianceProgramItemVO dto)
        {
            ppItemVO wsVO = null;
            if (dto != null)
            {
                wsVO = new ppItemVO();
                wsVO.InjectFrom(dto);
                
            }
            // Rebuilds the nested master variance and rule only when minF has text, and maxF and
            // repF are then copied even if empty; without minF no master variance is created here.
            if (dto != null && !String.IsNullOrEmpty(dto.minF))
            {
                wsVO.masterVarianceVO = new varianceVO();
                wsVO.masterVarianceVO.ruleData = new varianceRuleVO();
                wsVO.masterVarianceVO.ruleData.masterRuleVO = new masterRuleVO();
                wsVO.masterVarianceVO.ruleData.masterRuleVO.minF = dto.minF;
                wsVO.masterVarianceVO.ruleData.masterRuleVO.maxF = dto.maxF;
                wsVO.masterVarianceVO.ruleData.masterRuleVO.repF = dto.repF;
            }
            return wsVO;
        }
    }
    
    public class ReplenishmentContentVO
    {
        public List<VarianceProgramItemVO> items { get; set; }
        public List<ReplenishmentScheduleVO> info { get; set; }
        public string replenishInfo { get; set; }
    }

    public static class ReplenishmentContentVOExt
    {
        public static ReplenishmentContentVO Transform(this GenericTransformManager manager, replenishmentContentVO vo)
        {
            ReplenishmentContentVO dto = null;
            if (vo != null)
            {
                dto = new ReplenishmentContentVO();
                // info is always a list, empty when the service sends none, while items stays null
                // when ppItemVOs is missing.
                if (vo.scheduleInfos != null)
                {
                    // Elements are converted through
                    // ObjectTransformManager<GenericTransformManager>.Instance rather than the
                    // manager passed in.
                    dto.info = vo.scheduleInfos.Select(x => ReplenishmentScheduleVOExt.Transform(ObjectTransformManager<GenericTransformManager>.Instance, x)).ToList();
                }
                else
                {
                    dto.info = new List<ReplenishmentScheduleVO>();
                }
                if (vo.ppItemVOs != null)
                {
                    dto.items = vo.ppItemVOs.Select(x => VarianceProgramItemVOExt.Transform(ObjectTransformManager<GenericTransformManager>.Instance, x)).ToList();
                }
            }
            return dto;
        }
        
        public static replenishmentContentVO TransformBack(this GenericTransformManager manager, ReplenishmentContentVO dto)
        {
            // Expects a non-null dto whose info is not null, as Transform guarantees;
            // ReplenishmentExt.TransformBack checks Content for null before calling.
            replenishmentContentVO wsVO = new replenishmentContentVO();
            wsVO.scheduleInfos = dto.info.Select(x => ReplenishmentScheduleVOExt.TransformBack(ObjectTransformManager<GenericTransformManager>.Instance, x)).ToArray();
            if (dto.items != null)
            {
                // Resolves to the overload that takes a VarianceProgramItemVO and returns a
                // ppItemVO.
                wsVO.ppItemVOs = dto.items.Select(x => VarianceProgramItemVOExt.Transform(ObjectTransformManager<GenericTransformManager>.Instance, x)).ToArray();
            }
            wsVO.replenishInfo = dto.replenishInfo;
            return wsVO;
        }
    }
    

    public class ReplenishmentProgramVO
    {
        public long? ID { get; set; }
        public string Name { get; set; }
        public string BrandName { get; set; }
        public string BrandCode { get; set; }

        public int Status {get;set;}

        /// <summary>
        /// Looks up the WPF resource keyed statusConverter and asks it to turn Status into text; if
        /// that resource is missing or is not an IValueConverter, the name is null.
        /// </summary>
        public string StatusName
        {
            get
            {
                string statusname = null;
                var v = Application.Current.Resources["statusConverter"] as IValueConverter;
                if (v != null)
                {
                    statusname = v.Convert(Status, null, null, null) as string;
                }
                return statusname;
            }
        }

        public string Brand { get { return BrandCode + " - " + BrandName;} }
        public List<ReplenishmentVarianceVO> ListVariance { get; set; }

        public ReplenishmentContentVO Content { get; set; }

        public List<RationalVO> rationalVOs { get; set; }

        /// <summary>
        /// Defaults Status to 1 for programs created on the client; Transform overwrites it with
        /// the service status.
        /// </summary>
        public ReplenishmentProgramVO()
        {
            Status = 1;
        }
    }


    public static class ReplenishmentExt
    {
        /// <summary>
        /// Returns null for a null program; otherwise ListVariance is never null and is an empty
        /// list when the service sends no variances.
        /// </summary>
        public static ReplenishmentProgramVO TransformFull(this GenericTransformManager manager, replenishmentProgramVO item)
        {
            ReplenishmentProgramVO dto = Transform(manager, item);
            if (item != null && item.variances != null)
            {
                dto.ListVariance = item.variances.Select(x => ReplenishmentVarianceExtension.Transform(ObjectTransformManager<GenericTransformManager>.Instance, x))
                                                          .ToList();
            }
            else if (dto != null) dto.ListVariance = new List<ReplenishmentVarianceVO>();
            return dto;
        }

        public static ReplenishmentProgramVO Transform(this GenericTransformManager manager, replenishmentProgramVO item)
        {
            ReplenishmentProgramVO dto = null;
            if (item != null)
            {
                dto = new ReplenishmentProgramVO();
                dto.ID = item.replenishmentProgramId;
                dto.Name = item.programName;
                dto.Status = item.status;
                dto.BrandCode = item.brandCode;
                dto.BrandName = item.brandName;
                // Content becomes null when the service content is null, because the content
                // Transform checks its input.
                dto.Content = ReplenishmentContentVOExt.Transform(manager, item.content);
                if (item.rationalVOs != null)
                {
                    // Copies each rational field by field, keeping nullable values as they arrive;
                    // a null array leaves rationalVOs null.
                    dto.rationalVOs = item.rationalVOs.Select(x => new RationalVO { counterCode = x.counterCode, prelenishProgramId = x.prelenishProgramId, varianceId = x.varianceId, rational = x.rational }).ToList();
                }
            }
            return dto;
        }

        public static replenishmentProgramVO TransformBack(this GenericTransformManager manager, ReplenishmentProgramVO dto)
        {
            replenishmentProgramVO wsVO = null;
            if (dto != null)
            {
                wsVO = new replenishmentProgramVO();
                // The id and its Specified flag are set only when ID has a value, so a program
                // without an id sends none.
                if (dto.ID.HasValue)
                {
                    wsVO.replenishmentProgramId = dto.ID.Value;
                    wsVO.replenishmentProgramIdSpecified = true;
                }
                wsVO.programName = dto.Name;
                wsVO.brandCode = dto.BrandCode;
                wsVO.brandName = dto.BrandName;
                wsVO.status = dto.Status;
                wsVO.content = dto.Content != null ? ReplenishmentContentVOExt.TransformBack(manager, dto.Content) : null;
                // An empty list is treated like null and leaves rationalVOs unset on the service
                // object.
                if (dto.rationalVOs != null && dto.rationalVOs.Any())
                {
                    // Each null number becomes 0 with its Specified flag false: a null varianceId
                    // gives varianceId 0 and varianceIdSpecified false, while 7 gives 7 and true.
                    wsVO.rationalVOs = dto.rationalVOs.Select(x => new rationalVO
                    {
                        counterCode = x.counterCode,
                        prelenishProgramId = x.prelenishProgramId.HasValue ? x.prelenishProgramId.Value : 0,
                        prelenishProgramIdSpecified = x.prelenishProgramId.HasValue,
                        varianceId = x.varianceId.HasValue ? x.varianceId.Value : 0,
                        varianceIdSpecified = x.varianceId.HasValue,
                        rational = x.rational.HasValue? x.rational.Value: 0,
                        rationalSpecified = x.rational.HasValue
                    }).ToArray();
                }
            }
            return wsVO;
        }
    }
}
