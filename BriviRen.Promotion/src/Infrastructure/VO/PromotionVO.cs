/*
 * Holds one promotion rule in the shape the screens edit, and converts it to and from the
 * service's promotionRuleVO and the rule table entity. Going out, ConvertToVO maps fields through
 * the transform manager and stores the whole object as UTF-8 XML in ruleData. Coming in,
 * ConvertToDTO deserializes that XML back, then overwrites the identity, status, type, approval,
 * attachment and note fields from the service object. The table overload wraps the entity in a
 * promotionRuleVO, reuses that path, then applies the table's type and allocation data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.Transformer.Promotion.Manager;
using BriviRen.Promotion.Infrastructure.Utils;

namespace BriviRen.Promotion.Infrastructure.VO
{
	/// <summary>
	/// VO wrapper for Promotion
	/// </summary>
    public class PromotionVO
    {
        #region Field

        #endregion

        #region Variable

        /// <summary>
        /// When loaded from XML, ID, Code, Status, StatusName and Note are replaced by the service
        /// values, so whatever the XML holds for them is not what a loaded object shows.
        /// </summary>
        public long ID { get; set; }
        public string Code { get; set; }
        public int Status { get; set; }
		public string StatusName { get; set; }
        public string Note { get; set; }
        public int RunTime { get; set; }

        #endregion

        #region Public Property
        public string Name { get; set; }
        public string conditionScript { get; set; }
        public string bonusScript { get; set; }
        public string DetailDescription { get; set; }
        public string[] RegionCode { get; set; }
        public bool DoNotAppliedEarningPoint { get; set; }
        /// <summary>
        /// Create date
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Counter Brands
        /// </summary>
        public string[] CounterBrands { get; set; }
        /// <summary>
        /// Product Brands
        /// </summary>
        public string[] ProductBrands { get; set; }
        /// <summary>
        /// Store ID
        /// </summary>
        string[] _counterCode;
        /// <summary>
        /// Setting this also keeps OnStore in step as a semicolon-joined string of the codes.
        /// </summary>
        public string[] CounterCode
        {
            get
            {
                return _counterCode;
            }
            set
            {
                _counterCode = value;
                // Null or empty input leaves OnStore unchanged, so it can still hold codes from an
                // earlier non-empty assignment.
                if (value != null && _counterCode.Count() > 0)
                {
                    // Aggregate joins pairwise, e.g. {"S1","S2","S3"} gives "S1;S2;S3", and a
                    // single code comes back as is.
                    OnStore = value.Aggregate((x, y) => x + ";" + y);
                }
            }
        }/// <summary>
        /// Store ID
        /// </summary>
        public string OnStore { get; set; }
        /// <summary>
        /// Available from
        /// </summary>
        public DateTime AvaiableFrom { get; set; }
        /// <summary>
        /// Available till
        /// </summary>
        public DateTime AvaiableTill { get; set; }
        /// <summary>
        /// Priority  
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// AutoApplied  
        /// </summary>
        public bool AutoApplied { get; set; }
        /// <summary>
        /// Stop Other Rule  
        /// </summary>
        public bool StopOtherRule { get; set; }
        /// <summary>
		/// This param is used to mark if this one is normal or allocated promotion rule
		/// </summary>
        public int Type { get; set; }
        /// <summary>
        /// Conditions of Promotions  
        /// </summary>
        public ConditionBase Conditions { get; set; }
        /// <summary>
        /// Bonuses of Promotions  
        /// </summary>
        public List<BonusBase> Bonuses { get; set; }
        /// <summary>
        /// Allocated data 
        /// </summary>
        public byte[] allocatedData { get; set; }
        /// <summary>
        /// Channel
        /// </summary>
        public string Channel { get; set; }
        public string[] SchemaGroup { get; set; }
        public string[] PharmacyGroup { get; set; }
        public string[] PharmacyType { get; set; }
        public string[] Areas { get; set; }

        public approvalVO nextApproval;
        public approvalVO rejectedApproval;
        public attachmentVO[] attachments;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PromotionVO()
        {
            AutoApplied = true;
            // The rule is open from the moment of construction until a far-future end date.
            AvaiableFrom = DateTime.Now;
            AvaiableTill = new DateTime(3000, 1, 1);
            RegionCode = new string[0];
            // CounterCode shares RegionCode's empty array; because it is empty, OnStore stays
            // null.
            CounterCode = RegionCode;
            RunTime = 1;
            Status = 0;
            attachments = new attachmentVO[0];
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Convert from VO to DTO
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static promotionRuleVO ConvertToVO(PromotionVO dto)
        {
            // The transform manager maps the matching properties, and ruleData then carries the
            // object's XML form, so Conditions and Bonuses travel inside that one byte blob.
            var result = PromotionTransformManager.Instance.TransformBack<promotionRuleVO, PromotionVO>(dto);
            var strXml=PromotionUtils.ToXML(dto);
            // If ToXML yields null or empty text, ruleData keeps whatever the transform set.
            if (!string.IsNullOrEmpty(strXml))
            {
                result.ruleData = System.Text.Encoding.UTF8.GetBytes(strXml);
            }

            result.nextApproval = dto.nextApproval;
            result.rejectedApproval = dto.rejectedApproval;

            result.attachments = dto.attachments;
            result.promotionType = dto.Type;
            // With the XmlSerializer Specified pattern, promotionType is sent only while this flag
            // is true.
            result.promotionTypeSpecified = true;
            result.note = dto.Note;

            return result;
        }

        /// <summary>
        /// Convert from DTO to VO
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public static PromotionVO ConvertToDTO(promotionRuleVO vo)
        {
            // Starts from a default object, so a null ruleData or empty XML returns constructor
            // defaults with none of vo's fields copied, not even ID.
            var dto = new PromotionVO();

            if (vo.ruleData != null)
            {
                var strXml = System.Text.Encoding.UTF8.GetString(vo.ruleData);
                if (!string.IsNullOrEmpty(strXml))
                {
                    using (System.IO.TextReader reader = new System.IO.StringReader(strXml))
                    {
                        XmlSerializer serializer = PromotionUtils.RuleSerializer;
                        // The deserialized object replaces the default one, so the fields copied
                        // below come from vo rather than from the XML.
                        dto = (PromotionVO)serializer.Deserialize(reader);
                        dto.ID = vo.promotionRuleId;
                        dto.Code = vo.promotionRuleCode;
                        dto.allocatedData = vo.allocationData;
                        dto.Status = vo.status;
                        dto.StatusName = vo.statusName;
                        dto.Type = vo.promotionType;
                        dto.nextApproval = vo.nextApproval;
                        dto.rejectedApproval = vo.rejectedApproval;
						dto.attachments = vo.attachments;
                        dto.Note = vo.note;
                    }
                }
            }

            return dto;
        }

        /// <summary>
		/// Convert from DTO entity to PromotionVO
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
		public static PromotionVO ConvertToDTO(promotion_rule_tbl pr)
        {
            // Only the id, the code (taken from coupon_code) and the rule data are passed, so
            // status, approvals, attachments and note arrive as promotionRuleVO defaults.
            var vo = ConvertToDTO(new promotionRuleVO { promotionRuleId = pr.promotion_rule_id, promotionRuleCode = pr.coupon_code, ruleData = pr.rule_data });
            vo.Type = pr.promotion_type;
            vo.allocatedData = pr.allocation_data;

            // A rule that is not auto-applied is loaded with StopOtherRule cleared and Priority 0,
            // whatever its XML held.
            if (!vo.AutoApplied) {
                vo.StopOtherRule = false;
                vo.Priority = 0;
            }

            return vo;
        }

        #endregion
    }
}
