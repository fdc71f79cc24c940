/*
 * Turns stored promotion definitions into runnable Workflow Foundation rules and supplies small
 * conversion helpers around them. ConvertPromotionVO deserializes a rule row's XML into a
 * PromotionVO with the shared RuleSerializer. ToPromotionRule then turns that object into a Rule
 * whose condition text comes from buildPromotionScript and whose action text lists BonusEngine
 * calls plus each bonus's serialized script. buildPromotionScript walks the condition tree through
 * ParseTreeInfo, which asks a per-type parser for each leaf's expression. The static
 * allSupportType list, filled in the static constructor, holds the extra types that both ToXML and
 * RuleSerializer need for derived conditions and bonuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Workflow.Activities.Rules;
using System.Xml;
using System.Xml.Serialization;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Promotion.Models.Condition;
using BriviRen.Promotion.Services;
using BriviRen.PromotionEngine.Parser;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using BriviRen.Language;
using Newtonsoft.Json.Converters;


namespace BriviRen.Promotion.Infrastructure.Utils
{
    public class PromotionUtils
    {
        /// <summary>
        /// Extra types passed to every XmlSerializer built here so derived conditions and bonuses
        /// can be written and read. RuleSerializer copies this list on first use, so types added
        /// afterwards are not seen by it.
        /// </summary>
        public static List<Type> allSupportType;
        private static XmlSerializer ruleSerializer;
        /// <summary>
        /// One serializer for stored promotion rules, built on first use: each new serializer
        /// with extra types generates its own assembly, which is never unloaded.
        /// </summary>
        internal static XmlSerializer RuleSerializer
        {
            get { return ruleSerializer ?? (ruleSerializer = new XmlSerializer(typeof(PromotionVO), allSupportType.ToArray())); }
        }
        /// <summary>
        /// Runs before any static member is used, so the list is complete before ToXML or
        /// RuleSerializer read it; the remaining condition types come from the XmlInclude
        /// attributes on ConditionBase.
        /// </summary>
        static PromotionUtils()
        {
            allSupportType = new List<Type>();
            allSupportType = new List<Type>();
            allSupportType.Add(typeof(Add_Group));
            allSupportType.Add(typeof(Add_Condition));
            allSupportType.Add(typeof(BriviRen.Promotion.Model.Condition.EarningPoint));
            allSupportType.Add(typeof(SourceOrigin));
            allSupportType.Add(typeof(ReferralBy));
            //Bonuses
            allSupportType.Add(typeof(BonusDiscount));
            allSupportType.Add(typeof(BonusAlert));
            allSupportType.Add(typeof(BonusEarningPoint));
            allSupportType.Add(typeof(BonusFreeProduct));
            allSupportType.Add(typeof(BonusGiveCoupon));
            allSupportType.Add(typeof(BonusGiveCustomerGroup));
            allSupportType.Add(typeof(BonusNumberOfItems));
            allSupportType.Add(typeof(BonusShipping));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusFreeGift));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusFreeService));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusFreeServiceCard));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusEarningPointForItem));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusDiscountItem));
            allSupportType.Add(typeof(BriviRen.Promotion.Models.Bonus.BonusReferalEarningPoint));
        }

        /// <summary>
        /// Convert from Object to XML
        /// </summary>
        /// <param name="object">Value to convert</param>
        /// <returns>XML string after converter</returns>
        public static string ToXML(object @object)
        {
            // Stays null when the object is null, so null in gives null out.
            string xml = null;
            if (@object != null)
            {
                XmlSerializer xmlSerializer = null;
                try
                {
                    // Built for the runtime type rather than the declared type, together with
                    // every type in allSupportType.
                    xmlSerializer = new XmlSerializer(@object.GetType(), PromotionUtils.allSupportType.ToArray());
                }
                catch (Exception eTest)
                {
                    LogUtil.logWriter.Write(eTest, "Promotion");
                }

                // The output is a single line without indentation, and it keeps the XML
                // declaration.
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = new UnicodeEncoding(false, false);
                xmlWriterSettings.Indent = false;
                xmlWriterSettings.OmitXmlDeclaration = false;
                using (var txtWriter = new StringWriter())
                {
                    using (var xmlWriter = XmlWriter.Create(txtWriter, xmlWriterSettings))
                    {
                        xmlSerializer.Serialize(xmlWriter, @object);
                    }
                    // Read only after the XmlWriter is disposed, because disposing flushes
                    // buffered output into the StringWriter.
                    xml = txtWriter.ToString();
                } 
            }
            return xml;
        }
        
        /// <summary>
        /// Builds a PromotionVO from a stored rule row by decoding rule_data as UTF-8 and
        /// deserializing it with the shared RuleSerializer; returns null when rule_data is null or
        /// decodes to an empty string.
        /// </summary>
        public static PromotionVO ConvertPromotionVO(promotion_rule_tbl entity)
        {
            PromotionVO vo = null;
            if (entity.rule_data != null)
            {
                string xml = Encoding.UTF8.GetString(entity.rule_data);
          
                if (!string.IsNullOrEmpty(xml))
                {
                    using (TextReader sr = new StringReader(xml))
                    {
                        XmlSerializer ser = RuleSerializer;
                        vo = (PromotionVO)ser.Deserialize(sr);
                        // Row columns overwrite whatever the XML held for these fields, so the
                        // table values win over the serialized ones.
                        vo.ID = entity.promotion_rule_id;
                        vo.Code = entity.coupon_code;
                        vo.DetailDescription = entity.description;
                        vo.AutoApplied = entity.auto_flag;
                        vo.allocatedData = entity.allocation_data;
                        vo.Type = entity.promotion_type;
                    }
                }
            }
            return vo;
        }

        /// <summary>
        /// Renders one leaf: the node is read as an Add_Condition, a parser is chosen by its Type,
        /// and TryParse returns rule-engine or JavaScript text depending on the flag.
        /// </summary>
        public static string GetExpressionNode(ConditionBase node, bool javaScript)
        {
            var item = node as Add_Condition;
            AbsParser parser = AbsParser.GetParser(item.Type);
            return parser.TryParse(item.ConditionObj, javaScript);
        }

        /// <summary>
        /// For an auto-applied promotion, each bonus gets a SetPromotion call followed by its
        /// script written runtime times, each copy after a semicolon; e.g. Name N, Code C, Type 1,
        /// runtime 2 gives BonusEngine.SetPromotion("N","C",1,True);&lt;bonus&gt;;&lt;bonus&gt;. A
        /// manual promotion only registers itself through AddPromotion with its ID and name.
        /// </summary>
        public static Rule ToPromotionRule(PromotionVO vo, int runtime = 1, bool dropParseCondition = false)
        {
            var actions = new StringBuilder();
            if (vo.AutoApplied)
            {
                var bonuses = vo.Bonuses;
                for (int iNuma = 0; iNuma < bonuses.Count(); iNuma++)
                {
                    var item = bonuses[iNuma];
                    // Stamps each bonus with the promotion's code and name, so this call changes
                    // the bonus objects held by vo.
                    item.PromotionCode = vo.Code;
                    item.PromotionName = vo.Name;
                    // The fourth argument is True unless dropParseCondition is set, because
                    // AutoApplied is already true in this branch.
                    actions.Append(string.Format("BonusEngine.SetPromotion(\"{0}\",\"{1}\",{2},{3})", vo.Name, vo.Code, vo.Type, !dropParseCondition && vo.AutoApplied));
                    // A runtime below 1 writes no bonus script, leaving only the SetPromotion call
                    // for that bonus.
                    for (int iNb = 0; iNb < runtime; iNb++)
                    {

                        actions.Append(";");
                        actions.Append(item.Serialize());
                    }
                }
                // When the flag is set, the second argument is its text, True; otherwise it is the
                // promotion code.
                if (vo.DoNotAppliedEarningPoint)
                {
                    actions.Append(string.Format("BonusEngine.BeginRunPromotion(\"{0}\",\"{1}\");", vo.Name, vo.DoNotAppliedEarningPoint));
                }
                else
                {
                    actions.Append(string.Format("BonusEngine.BeginRunPromotion(\"{0}\",\"{1}\");", vo.Name, vo.Code));
                }
            }
            else
            {
                actions.Append(String.Format("BonusEngine.AddPromotion({0},\"{1}\");", vo.ID, vo.Name));
            }
            
            if (vo.StopOtherRule)
            {
                actions.Append("BonusEngine.SetStopAllRules();");
            }
             
            string expresionText = buildPromotionScript(false, dropParseCondition, vo);
            // Both condition and actions are parsed against PromotionConditionRule, so names in
            // the generated text, such as this.PromotionEngine, must resolve on that type.
            RuleParser ruleParser = new RuleParser(typeof(BriviRen.Promotion.Services.PromotionConditionRule));
            RuleExpressionCondition conditions = ruleParser.ParseCondition(expresionText.ToString());
            List<RuleAction> actionList = ruleParser.ParseStatementList(actions.ToString());
            
            Rule rule = new Rule(vo.Name, conditions, actionList);
            rule.Priority = vo.Priority;
            // With Never, the rule is not re-evaluated after its actions have run, so its actions
            // execute at most once per rule set run.
            rule.ReevaluationBehavior = RuleReevaluationBehavior.Never;
            rule.Active = true;
            return rule;
        }

        /// <summary>
        /// Builds a rule whose condition is this.PromotionEngine.CheckVoucher() and whose only
        /// action calls the parameterless method named by method on the bonus alias; e.g. method
        /// Apply gives &lt;alias&gt;.Apply(). Priority defaults to 100.
        /// </summary>
        public static Rule CreateVoucherRule(string method,string name,int priority = 100)
        {
            RuleParser parser = new RuleParser(typeof(PromotionConditionRule));
            RuleExpressionCondition condition = parser.ParseCondition(String.Format("{0}.CheckVoucher()", "this.PromotionEngine"));
            List<RuleAction> actionList = parser.ParseStatementList(String.Format("{0}.{1}()", PromotionConstants.BONUS_ALIAS, method));
            var rule = new Rule(name, condition, actionList) { Priority = priority, ReevaluationBehavior = RuleReevaluationBehavior.Never, Active = true };
            return rule;
        }

        /// <summary>
        /// Appends a condition tree to outResult as one boolean expression. A leaf (no children and
        /// not an Add_Group) adds its parsed text. A group wraps its non-empty children in
        /// parentheses, joined by &amp;&amp; for Suffix All or || otherwise, and prefixed by ! when
        /// Condition is False; e.g. a False/All group over leaves a and b gives !(a&amp;&amp;b).
        /// </summary>
        public static void ParseTreeInfo(ConditionBase node, StringBuilder outResult, bool javaScript)
        {
            if (node.Childs.Count == 0 && !(node is Add_Group))//is leaf
            {
                string expression = GetExpressionNode(node, javaScript);
                // An empty expression adds nothing, so the caller sees no growth and puts no
                // separator after this child.
                if (expression != string.Empty)
                {
                    outResult.Append(String.Format("{0}", expression));
                }
                return;//else return empty
            }
            //is node, not leaf
            var currentNode = node as Add_Group;
            string fix = string.Empty;
            if (currentNode.Condition.Equals("False"))
            {
                fix = "!";
            }
            else
            {
                fix = string.Empty;
            }
           
            string subFix = string.Empty;

            if (currentNode.Suffix.Equals("All"))
            {
                subFix = "&&";
            }
            else
            {
                subFix = "||";
            }

            outResult.Append(String.Format("{0}(",fix));
            // Marks the position just after the opening parenthesis, so a greater length later
            // means at least one child wrote text.
            int start = outResult.Length;
            foreach (var item in node.Childs)
            {
                int before = outResult.Length;
                ParseTreeInfo(item, outResult, javaScript);
                if (outResult.Length > before)
                {
                    outResult.Append(subFix);
                }
            }
            // Removes the separator left after the last child. Nothing is removed when no child
            // added any text.
            if (outResult.Length > start)
            {
                // Only the last subFix.Length characters are searched, so separators inside
                // children stay; e.g. (a&&b&& becomes (a&&b.
                outResult.Replace(subFix, string.Empty, outResult.Length - (subFix.Length), (subFix.Length));
            }
            outResult.Append(")");
        }
        /// <summary>
        /// Maps labels to codes: To % 0, To Amount 1, By % 2, By Amount 3. Any other text, null
        /// included, keeps the default 3.
        /// </summary>
        public static int GetDiscountType(string Type)
        {
            int type = 3;
            switch (Type)
            {
                case "To %":
                    type = 0;
                    break;
                case "To Amount":
                    type = 1;
                    break;
                case "By %":
                    type = 2;
                    break;
                case "By Amount":
                    type = 3;
                    break;
            }
            return type;
        }
        /// <summary>
        /// Only 0 gives Sales_Value; every other value, negatives included, gives Specific_Value.
        /// </summary>
        public static EarningpointMethod GetEarningMethod(int value)
        {
            if (value == 0)
            {
                return EarningpointMethod.Sales_Value;
            }
            else
            {
                return EarningpointMethod.Specific_Value;
            }
        }
        /// <summary>
        /// Lazy projection mapping SKU to ItemCode and ProductName to ItemName and copying the
        /// discount and earning-point fields. New Items are built on each enumeration, and null
        /// input gives null rather than an empty sequence.
        /// </summary>
        public static IEnumerable<Item> ConvertToItem(IEnumerable<Product> sources)
        {
            if (sources != null)
            {
                return sources.Select(x => new Item
                {
                    ItemCode = x.SKU,
                    ItemName = x.ProductName,
                    Group = x.Group,
                    DiscountType = x.DiscountType,
                    DiscountValue = x.DiscountValue,
                    StartDiscountIndex = x.StartDiscountIndex,
                    EarningPointFomular = x.EarningPointFomular
                });
            }
            return null;
        }
        
        /// <summary>
        /// Inverse of ConvertToItem, with the same lazy behaviour and the same null result for null
        /// input.
        /// </summary>
        public static IEnumerable<Product> ConvertToProduct(IEnumerable<Item> sources)
        {
            if (sources != null)
            {
                return sources.Select(x => new Product
                {
                    SKU = x.ItemCode,
                    ProductName = x.ItemName,
                    Group = x.Group,
                    DiscountType = x.DiscountType,
                    DiscountValue = x.DiscountValue,
                    StartDiscountIndex = x.StartDiscountIndex,
                    EarningPointFomular = x.EarningPointFomular
                });
            }
            return null;
        }
        
        
        /// <summary>
        /// Numbers groups 1, 2, 3 in order only when the result is enumerated. The counter lives in
        /// the closure, so a second enumeration of three items continues with 4, 5, 6. Returns null
        /// for an empty source.
        /// </summary>
        public static IEnumerable<T> AutoGenerateGroup<T>(IEnumerable<T> sources) where T : Item
        {
            int group = 1;
            if (CheckCollection(sources.ToList()))
            {
                return sources.Select(x =>
                {
                    x.Group = group.ToString();
                    group++;
                    return x;
                });
            }
            return null;
        }
        /// <summary>
        /// True only for a non-null collection with at least one element; the wrapper overload
        /// checks this with Any.
        /// </summary>
        public static bool CheckCollection(System.Collections.IList source)
        {
            return source != null && source.Count > 0;
        }
        public static bool CheckCollection(IEnumerable<ItemWrapper> source)
        {
            return source != null && source.Any();
        }

        /// <summary>
        /// Returns a new filtered List. A null list throws ArgumentNullException and a null
        /// predicate throws NullReferenceException, while an empty list is returned as the same
        /// instance.
        /// </summary>
        public static IEnumerable<T> GetPromotionByCondition<T>(IEnumerable<T> list, Func<T, bool> predicate)
        {
            if (list == null)
                throw new ArgumentNullException("list");
            if (predicate == null)
                throw new NullReferenceException("predicate");
            if (!list.Any())
                return list;
            return list.Where(x => predicate(x)).ToList();
        }

        /// <summary>
        /// Each Set...Identication method returns a two-element array of language keys, with the
        /// code key first and the name key second.
        /// </summary>
        public static string[] SetBrandIdentication()
        {
            return new string[] { LanguageKeys.BRAND_CODE, LanguageKeys.BRAND_NAME };
        }
        public static string[] SetAxisdentication()
        {
            return new string[] { LanguageKeys.AXIS_CODE, LanguageKeys.AXIS_NAME };
        }

        public static string[] SetFranchiseIdentication()
        {
            return new string[] { LanguageKeys.FRANCHISE_CODE, LanguageKeys.FRANCHISE_NAME };
        }

        public static string[] SetFunctionIdentication()
        {
            return new string[] { LanguageKeys.FUNCTION_CODE, LanguageKeys.FUNCTION_NAME };
        }

        public static string[] SetCategoryIdentication()
        {
            return new string[] { LanguageKeys.CATEGORY_CODE, LanguageKeys.CATEGORY_NAME };
        }

        /// <summary>
        /// True as soon as one bonus counts as manual: a free-product bonus with Comparison 1 or 3,
        /// or a Bonus_Disount_Item bonus, read as a BonusDiscount, with Expression 1 or 3. Other
        /// types and an empty list give false.
        /// </summary>
        public static bool CheckPromotionManual(IEnumerable<BonusBase> listBonus)
        {
            bool isManual = false;
            foreach (var bonus in listBonus)
            {
                switch (bonus.Type)
                {
                    case BonusType.Bonus_Free_Product:
                        {
                            isManual = CheckPromotionManual<BonusFreeProduct>(bonus as BonusFreeProduct, x => x.Comparison == 1 || x.Comparison == 3);
                            break;
                        }
                    case BonusType.Bonus_Disount_Item:
                        {
                            isManual = CheckPromotionManual<BonusDiscount>(bonus as BonusDiscount, x => x.Expression == 1 || x.Expression == 3);
                            break;
                        }
                }
                //escape from loop when return true
                if (isManual)
                {
                    break;
                }
            }
            return isManual;
        }

        private static bool CheckPromotionManual<T>(T bonus, Func<T,bool> predicate)
        {
            if (predicate == null)
            {
                throw new NullReferenceException("predicate");
            }
            return predicate(bonus);
        }

        /// <summary>
        /// For the rule engine, the text starts with RefreshRule()&amp;&amp;SetPromotion("code") on
        /// this.PromotionEngine. Unless conditions are dropped, it then adds &amp;&amp;, an extra
        /// CheckRules()&amp;&amp; for PromotionType.Promotion, and the tree. The JavaScript form
        /// holds only the tree.
        /// </summary>
        public static string buildPromotionScript(bool javaScript, bool dropParseCondition, PromotionVO vo)
        {
            StringBuilder expresionText = new StringBuilder();
            if (!javaScript)
            {
                expresionText.Append(String.Format("{0}.RefreshRule()&&", "this.PromotionEngine"));
                expresionText.Append(String.Format("{0}.SetPromotion(\"{1}\")", "this.PromotionEngine", vo.Code));
            }
            if (!dropParseCondition)
            {
                if (!javaScript)
                {
                    expresionText.Append("&&");
                    if (vo.Type == (int)PromotionType.Promotion)
                    {
                        expresionText.Append(String.Format("{0}.CheckRules()&&", "this.PromotionEngine"));
                    }
                }
                ParseTreeInfo(vo.Conditions, expresionText, javaScript);
                // Removes a trailing &&() left when the root group produced no text; e.g.
                // ...CheckRules()&&() ends as ...CheckRules().
                expresionText.Replace("&&()", string.Empty, expresionText.Length - ("&&()".Length), ("&&()".Length));
            }
            return expresionText.ToString();
        }

        /// <summary>
        /// Concatenates each bonus's Serialize(javaScript) output with no separator and returns an
        /// empty string when Bonuses is null. BonusBase's version throws, so each bonus type used
        /// here needs an override.
        /// </summary>
        public static string buildBonusScript(bool javaScript, PromotionVO vo)
        {
            StringBuilder actions = new StringBuilder();
            if (vo.Bonuses != null)
            {
                foreach (BonusBase item in vo.Bonuses)
                {
                    actions.Append(item.Serialize(javaScript));
                }
            }
            return actions.ToString();
        }
    }
}
