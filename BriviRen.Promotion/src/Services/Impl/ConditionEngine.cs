/*
 * Evaluates promotion rules against the sale held in Model. Most condition methods parse a JSON
 * rule into a typed object, check it against the cart lines, the customer's stored data or the
 * sale history, and return whether the rule holds. Besides that answer, many of them set
 * Model.BonusTime, a count of how many times the cart covers the rule, or one by default, and some
 * store per-promotion figures in Model dictionaries keyed on PromotionCode. SetModel and
 * SetPromotion therefore have to run before the conditions, and RefreshRule resets BonusTime for a
 * new round. Shared helpers do the common work: IsOnGenericItem and CountItem for cart quantities,
 * IsOnGenericCustomer for customer codes, CompareValue for numeric tests and CheckPeriod for
 * counting past sales.
 */
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Condition;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Transformer;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BriviRen.Promotion.Services.Impl
{
    /// <summary>
    /// Every condition reads Model without a null check, so SetModel must be called before any of
    /// them runs.
    /// </summary>
    public class ConditionEngine : AbsConditionEngine
    {
        private string PromotionName { get; set; }

        /// <summary>
        /// Used as the key for per-promotion entries in the model's dictionaries and as a tag on
        /// log lines. It stays empty until SetPromotion receives a code.
        /// </summary>
        private string PromotionCode { get; set; }

        #region Constructor

        /// <summary>
        /// No sample list is given, so a history check run in test mode has nothing to read.
        /// Enumerating the null sample throws.
        /// </summary>
        public ConditionEngine()
            : this(null, false)
        {
            
        }

        /// <summary>
        /// The list is a sale history that replaces the database when CheckPeriod runs in test
        /// mode. It is stored as given and enumerated only in that mode.
        /// </summary>
        public ConditionEngine(IEnumerable<saleReceiptVO> list, bool IsTest = false)
        {
            sample = list;
            PromotionName = string.Empty;
            PromotionCode = string.Empty;
        }

        #endregion
        /// <summary>
        /// Null unless a list was passed to the constructor.
        /// </summary>
        private IEnumerable<saleReceiptVO> sample = null;

        public override void SetModel(ISaleModel model)
        {
            Model = model;
        }

        /// <summary>
        /// A null code is turned into an empty one and reported as false. Any other code, including
        /// an empty one, is accepted and logged. The code has to be set before conditions run,
        /// because their stored results are keyed on it.
        /// </summary>
        public override bool SetPromotion(string code)
        {
            PromotionCode = code;
            if (PromotionCode == null)
            {
                PromotionCode = string.Empty;
                return false;
            }
            LogUtil.logWriter.Write("PromotionCode: " + code, "Promotion");
            PromotionName = string.Empty;
            return true;
        }

        /// <summary>
        /// Restarts the model's stopwatch, creating it on first use. It also puts BonusTime back to
        /// one before a new round of checks, and it returns true on every call.
        /// </summary>
        public override bool RefreshRule()
        {
            if (Model.stopWatch == null)
            {
                Model.stopWatch = new Stopwatch();
            }
            Model.stopWatch.Reset();
            Model.stopWatch.Start();
            lock ((object)Model.BonusTime)
            {
                Model.BonusTime = 1;
                LogUtil.logWriter.Write(string.Format("function: {0} -> result is {1}, PromotionCode: {2}", "RefreshRule", Model.BonusTime, PromotionCode), "Promotion", 1);
            }
            return true;
        }

        /// <summary>
        /// Returns true while no stop is requested. SetStopAllRules and ResetStopAllRules set and
        /// clear the flag it reads.
        /// </summary>
        public override bool CheckRules()
        {
            LogUtil.logWriter.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}", "CheckRules", 94, !Model.StopAllRules, PromotionCode), "Promotion");
            return !Model.StopAllRules;
        }

        public override bool SetStopAllRules()
        {
            Model.StopAllRules = true;
            LogUtil.logWriter.Write(string.Format("method: {0}, at line {1}, PromotionCode:  {2}", "SetStopAllRules", 103, PromotionCode), "Promotion");
            return true;
        }

        public override bool ResetStopAllRules()
        {
            Model.StopAllRules = false;
            LogUtil.logWriter.Write(string.Format("method: {0}, at line {1}, PromotionCode:  {2}", "ResetStopAllRules", 112, PromotionCode), "Promotion");
            return true;
        }

        /// <summary>
        /// Evaluates a cart-quantity rule for the item attribute chosen by T. T must expose
        /// Expression and TotalItemQuantity as int, ListItem as ObservableCollection&lt;Item&gt;,
        /// and CheckTotal and isUnless as bool, because these are read by reflection and cast
        /// directly. Expression 0 needs every listed code to reach its quantity. Expression 1 needs
        /// at least one code to reach it. Expression 2 needs every code to stay below its quantity.
        /// </summary>
        public bool IsOnGenericItem<T>(string json)
        {
            string matchcode = string.Empty;
            // The payload arrives with '@' in place of double quotes, so it is turned back into
            // valid JSON before deserializing. A literal '@' in the data arrives as \u0040.
            json = json.Replace('@', '\"');
            T model = JsonConvert.DeserializeObject<T>(json);
            // Reset first, so that a rule that fails leaves BonusTime at one.
            Model.BonusTime = 1;
            decimal resultTemp = 0;
            bool result = false;
            int expression = (int)model.GetType().GetProperty("Expression").GetValue(model, null);
            ObservableCollection<Item> items = model.GetType().GetProperty("ListItem").GetValue(model, null) as ObservableCollection<Item>;
            bool isPromotionQty = (bool)model.GetType().GetProperty("CheckTotal").GetValue(model, null);
            int totalItemQty = (int)model.GetType().GetProperty("TotalItemQuantity").GetValue(model, null);
            bool isAllOrAny = (bool)model.GetType().GetProperty("isUnless").GetValue(model, null);
            if (model != null)
            {
                switch (expression)
                {
                    case 0:
                        for (int i = 0; i < items.Count; i++)
                        {
                            Item item = items[i];
                            // Counts the unused cart lines whose attribute for T equals the code.
                            // The loop stops at the first code short of its quantity and leaves
                            // result false; resultTemp then holds the sum for the codes checked
                            // before it.
                            decimal actualQuantity = CountItem(Model.ItemsSource, item.ItemCode, model.GetType());
                            if (actualQuantity >= item.ItemQuantity)
                            {
                                resultTemp += actualQuantity;
                                result = true;
                                continue;
                            }
                            result = false;
                            break;
                        }
                        break;
                    case 1:
                        for (int j = 0; j < items.Count; j++)
                        {
                            Item item = items[j];
                            decimal actualQuantity = CountItem(Model.ItemsSource, item.ItemCode, model.GetType());
                            // Without CheckTotal, the loop ends at the first code that reaches its
                            // quantity, so matchcode and resultTemp describe that code only. With
                            // CheckTotal, every qualifying code is added, so the total test below
                            // sees all of them.
                            if (actualQuantity >= item.ItemQuantity)
                            {
                                result = true;
                                resultTemp += actualQuantity;
                                matchcode = item.ItemCode;
                                if (!isPromotionQty)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    case 2:
                        for (int k = 0; k < items.Count; k++)
                        {
                            Item item = items[k];
                            decimal actualQuantity = CountItem(Model.ItemsSource, item.ItemCode, model.GetType());
                            // Passes only when every listed code is under its quantity. An empty
                            // ListItem runs none of the three loops and leaves result false.
                            if (actualQuantity < item.ItemQuantity)
                            {
                                resultTemp += actualQuantity;
                                result = true;
                                continue;
                            }
                            result = false;
                            break;
                        }
                        break;
                }
                // With CheckTotal, the summed matched quantity must also reach TotalItemQuantity.
                // For example, codes meeting their minimum with 2 and 3 units give 5, which passes
                // a total of 5 but not a total of 6.
                if (result & isPromotionQty)
                {
                    result = resultTemp >= totalItemQty;
                }
                // When isUnless is set and the rule passed, BonusTime becomes the number of times
                // the matched quantity covers the requirement. resultTemp is truncated to int and
                // then integer-divided. For expression 0 without CheckTotal, minimums of 2 and 1
                // with 5 and 2 in the cart give 7 / 3 = 2. Expression 2 keeps one.
                if (result & isAllOrAny)
                {
                    switch (expression)
                    {
                        case 0:
                            if (isPromotionQty)
                            {
                                Model.BonusTime = (int)resultTemp / totalItemQty;
                            }
                            else
                            {
                                int tmp = items.Select(x => x.ItemQuantity).Sum();
                                Model.BonusTime = (int)resultTemp / tmp;
                            }
                            break;
                        case 1:
                            if (isPromotionQty)
                            {
                                Model.BonusTime = (int)resultTemp / totalItemQty;
                            }
                            else
                            {
                                // Only the quantity of the code that ended the loop is used. For
                                // example, a minimum of 3 with 7 in the cart gives 2.
                                int matchTmp = items.Where(x => x.ItemCode.Equals(matchcode)).Select(x => x.ItemQuantity).Sum();
                                Model.BonusTime = (int)resultTemp / matchTmp;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Keeps BonusTime at one or more whenever the rule passed.
            if (result && Model.BonusTime < 1)
            {
                Model.BonusTime = 1;
            }
            if (Model.PromotionQuantityCollection == null)
            {
                Model.PromotionQuantityCollection = new Dictionary<string, decimal>();
            }
            // The first recorded quantity ratio for a promotion is kept, and later evaluations do
            // not overwrite it. No ratio is recorded when TotalItemQuantity is zero.
            if (result && totalItemQty != 0 && !Model.PromotionQuantityCollection.ContainsKey(PromotionCode))
            {
                Model.PromotionQuantityCollection.Add(PromotionCode, resultTemp / totalItemQty);
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}, PromotionCode: {3}", "IsOnGenericItem<T>", 134, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Matches the customer's codes for the attribute chosen by ModelClass against the rule's
        /// codes. Customer group and source origin are read from the customer row for
        /// Model.CustomerID. Membership and membership level come from the model. Any other type
        /// leaves the codes empty.
        /// </summary>
        protected bool IsOnGenericCustomer<ModelClass>(string json, bool test = false) where ModelClass : ConditionBase
        {
            ModelClass model = Parse<ModelClass>(json);
            int expression = (int)model.GetType().GetProperty("Expression").GetValue(model, null);
            ObservableCollection<Item> items = model.GetType().GetProperty("ListItem").GetValue(model, null) as ObservableCollection<Item>;
            Model.BonusTime = 1;
            bool result = false;
            string codes = string.Empty;
            if (model.GetType() == typeof(CustomerGroup) || model.GetType() == typeof(SourceOrigin))
            {
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var lstCustomer = db.customer_tbl.Where(c => c.customer_code == Model.CustomerID);
                    if (lstCustomer != null && lstCustomer.Any())
                    {
                        if (model.GetType() == typeof(CustomerGroup))
                        {
                            codes = lstCustomer.First().customer_group_code;
                        }
                        else
                        {
                            codes = lstCustomer.First().source_origin;
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            else if (model.GetType() == typeof(Membership))
            {
                codes = Model.CustomerMembershipCode;
            }
            else if (model.GetType() == typeof(MembershipLevel))
            {
                // A level code on the membership level info takes precedence over
                // CustomerMembershipLevel. The info object itself is dereferenced without a check,
                // so it must be present.
                if (!string.IsNullOrEmpty(Model.customerMembershipLevelInfo.LevelCode))
                {
                    codes = Model.customerMembershipLevelInfo.LevelCode;
                }
                else
                {
                    codes = Model.CustomerMembershipLevel;
                }
            }
            if (!string.IsNullOrEmpty(codes))
            {
                // The stored value may hold several comma-separated codes. The parts are not
                // trimmed, so "A, B" yields "A" and " B", and the second will not equal "B".
                string[] arrCodes = codes.Split(',');
                switch (expression)
                {
                    case 0:
                        // Expression 0 needs every rule code to be among the customer's codes. An
                        // empty rule list never enters the loop and leaves result false.
                        foreach (var item in items)
                        {
                            if (arrCodes.Contains(item.ItemCode))
                            {
                                result = true;
                                continue;
                            }
                            result = false;
                            break;
                        }
                        break;
                    case 1:
                        // Expression 1 passes on any shared code; any value other than 0, 1 or 2
                        // leaves result false.
                        result = arrCodes.Intersect(items.Select((item) => item.ItemCode).ToArray()).Any();
                        break;
                    case 2:
                        result = arrCodes.Intersect(items.Select((item) => item.ItemCode).ToArray()).Count() == 0;
                        break;
                }
                Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}, customerid {4}", "IsOnGenericCustomer<T>", 380, result, PromotionCode, Model.CustomerID), "Promotion");
            }
            else
            {
                // When the customer has no codes, only the exclusion form, expression 2, passes.
                result = (expression == 2);
            }
            return result;
        }

        /// <summary>
        /// Sums Quantity over the cart lines that no promotion has used yet and whose attribute for
        /// the given type equals code, after both sides are trimmed. The comparison is ordinal and
        /// case-sensitive. For the category types, lines with a null attribute are skipped. A type
        /// not listed here counts zero.
        /// </summary>
        private decimal CountItem(BindableCollection<ItemWrapper> sources, string code, Type type)
        {
            decimal qty = 0;
            if (type == typeof(Brand))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => y.Brand != null).Where(y => code.Trim().Equals(y.Brand.Trim())).Select(y => y.Quantity).Sum();
            }
            else if (type == typeof(Department))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => y.Department != null).Where(y => code.Trim().Equals(y.Department.Trim())).Select(y => y.Quantity).Sum();
            }
            else if (type == typeof(SubDepartment))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => y.SubDepartment != null).Where(y => code.Trim().Equals(y.SubDepartment.Trim())).Select(y => y.Quantity).Sum();
            }
            else if (type == typeof(SubClass))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => y.SubClass != null).Where(y => code.Trim().Equals(y.SubClass.Trim())).Select(y => y.Quantity).Sum();
            }
            else if (type == typeof(Class))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => y.Class != null).Where(y => code.Trim().Equals(y.Class.Trim())).Select(y => y.Quantity).Sum();
            }
            else if (type == typeof(Item_SKU))
            {
                qty = sources.Where(y => !y.hasPromotion).Where(y => code.Trim().Equals(y.SKU.Trim())).Select(y => y.Quantity).Sum();
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, item Type {3}, code: {4},PromotionCode: {5}", "CounterItem", 464, qty, type.ToString(), code, PromotionCode), "Promotion");
            return qty;
        }

        /// <summary>
        /// Compare codes are 0 equal, 1 less, 2 less or equal, 3 greater, 4 greater or equal, 5 not
        /// equal; any other code gives false. The test reads as value1 against value2, so callers
        /// put the actual figure first and the rule's target second.
        /// </summary>
        private bool CompareValue(decimal value1, decimal value2, int compare)
        {
            Logger.Write(string.Format("Compare value 1: {0} with value 2: {1}, expression: {2}, PromotionCode: {3}", value1, value2, compare, PromotionCode), "Promotion");
            bool result = false;
            switch (compare)
            {
                case 1:
                    result = value1 < value2;
                    break;
                case 2:
                    result = value1 <= value2;
                    break;
                case 3:
                    result = value1 > value2;
                    break;
                case 0:
                    result = value1 == value2;
                    break;
                case 4:
                    result = value1 >= value2;
                    break;
                case 5:
                    result = value1 != value2;
                    break;
            }
            // Besides the comparison, this sets BonusTime. For code 0 with a nonzero target it is
            // the truncated ratio, so 10 against 3 gives 3. In every other case it is one. A
            // caller that compares more than once keeps the value from its last call.
            if (compare == 0 && value2 != 0)
            {
                try
                {
                    // Converting a decimal outside the int range throws OverflowException, and the
                    // catch then falls back to one.
                    Model.BonusTime = (int)(value1 / value2);
                }
                catch (Exception ex)
                {
                    Model.BonusTime = 1;
                    Logger.Write(ex, "Promotion");
                }
            }
            else
            {
                Model.BonusTime = 1;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}", "CompareValue", 527, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Uses the same compare codes as CompareValue, but on full date-time values, time of day
        /// included, and it does not touch BonusTime. If either value is missing, the result is
        /// false.
        /// </summary>
        private bool CompareDateValue(DateTime? value1, DateTime? value2, int compare)
        {
            Logger.Write(string.Format("Compare value 1: {0} with value 2: {1}, expression: {2}, PromotionCode: {3}", value1, value2, compare, PromotionCode), "Promotion");
            bool result = false;
            if (!value1.HasValue || !value2.HasValue)
            {
                return false;
            }
            switch (compare)
            {
                case 1:
                    result = value1 < value2;
                    break;
                case 2:
                    result = value1 <= value2;
                    break;
                case 3:
                    result = value1 > value2;
                    break;
                case 0:
                    result = value1 == value2;
                    break;
                case 4:
                    result = value1 >= value2;
                    break;
                case 5:
                    result = value1 != value2;
                    break;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}", "CompareDateValue", 577, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Scans every run of digits in the text, so separators are free-form: "1, 3;12" yields 1,
        /// 3 and 12. A run too long for int fails TryParse and is skipped. A null text makes
        /// Regex.Matches throw.
        /// </summary>
        private static bool ContainsMonth(string months, int month)
        {
            foreach (Match m in Regex.Matches(months, @"\d+"))
            {
                int value;
                if (int.TryParse(m.Value, out value) && value == month)
                {
                    return true;
                }
            }
            return false;
        }

        #region Condition

        /// <summary>
        /// Compares the unit price of unused cart lines with the rule price, using the same six
        /// codes as CompareValue. With IsAllItem, every unused line must pass, which holds when
        /// there are none. Otherwise one passing line is enough.
        /// </summary>
        public override bool HasEnoughItemPrice(string json, bool test = false)
        {
            Item_Price model = Parse<Item_Price>(json);
            bool matchpriceAll = model.IsAllItem;
            decimal priceDefault = model.ItemPrice;
            BindableCollection<ItemWrapper> items = Model.ItemsSource;
            Model.BonusTime = 1;
            bool result = false;
            Logger.Write(string.Format("HasEnoughItemPrice: match with all price {0}, PromotionCode:  {1}, Price: {2}", matchpriceAll, PromotionCode, priceDefault), "Promotion");
            try
            {
                if (items != null)
                {
                    switch (model.ItemPriceExpression)
                    {
                        case 0:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND == priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND == priceDefault);
                            }
                            break;
                        case 1:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND < priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND < priceDefault);
                            }
                            break;
                        case 2:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND <= priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND <= priceDefault);
                            }
                            break;
                        case 3:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND > priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND > priceDefault);
                            }
                            break;
                        case 4:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND >= priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND >= priceDefault);
                            }
                            break;
                        case 5:
                            if (matchpriceAll)
                            {
                                result = items.Where((x) => !x.hasPromotion).All((ItemWrapper x) => x.SellPriceVND != priceDefault);
                            }
                            else
                            {
                                result = items.Where((x) => !x.hasPromotion).Any((ItemWrapper x) => x.SellPriceVND != priceDefault);
                            }
                            break;
                    }
                }
                // For the equality form, BonusTime is the bill subtotal divided by the rule price
                // and truncated, so 250000 over 100000 gives 2. A zero price throws here, and the
                // catch returns false. A null ItemsSource skips the price test but still reaches
                // this step.
                Model.BonusTime = 1;
                if (model.ItemPriceExpression == 0)
                {
                    Model.BonusTime = (int)(Model.BillInfo.SubTotal / priceDefault);
                }
                Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}", "HasEnoughtItemPrice", 635, result, PromotionCode), "Promotion");
                return result;
            }
            catch (Exception ex)
            {
                LogUtil.logWriter.Write(ex, "Promotion");
                return false;
            }
        }

        /// <summary>
        /// Compares the total quantity of unused cart lines with the rule quantity. CompareValue
        /// supplies the result and also sets BonusTime.
        /// </summary>
        public override bool HasBuyEnoughQty(string json, bool test = false)
        {
            Quantity model = Parse<Quantity>(json);
            decimal qty = Model.ItemsSource.Where(x => !x.hasPromotion).Sum(x => x.Quantity);
            decimal comparispon = model.Qty;
            return CompareValue(qty, comparispon, model.Expression);
        }

        #region Internal methods

        /// <summary>
        /// The inventory codes are not examined; every call returns true.
        /// </summary>
        public override bool IsFromInventories(string p_inventoryCodes)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Parses the rule only to read IsSelectItemBellow. When that is false, every cart passes
        /// without looking at SKUs. Otherwise the original json string goes to IsOnGenericItem,
        /// which does its own '@' replacement.
        /// </summary>
        public override bool IsOnItemSKU(string json, bool test = false)
        {
            Item_SKU model = Parse<Item_SKU>(json);

            return model.IsSelectItemBellow ? IsOnGenericItem<Item_SKU>(json) : true;
        }

        /// <summary>
        /// The membership level, membership, customer group and source origin checks differ only in
        /// the rule type given to IsOnGenericCustomer, which decides where the customer's codes
        /// come from.
        /// </summary>
        public override bool IsOnMembershipLevel(string json, bool test =false)
        {
            return IsOnGenericCustomer<MembershipLevel>(json, test);
        }

        public override bool IsOnMembership(string json, bool test = false)
        {
            return IsOnGenericCustomer<Membership>(json, test);
        }

        public override bool IsOnCustomerGroup(string json, bool test = false)
        {
            return IsOnGenericCustomer<CustomerGroup>(json, test);
        }

        /// <summary>
        /// The category checks pass their rule type to IsOnGenericItem. That type also picks the
        /// cart attribute CountItem compares: department, sub-department, class, sub-class or
        /// brand.
        /// </summary>
        public override bool IsOnDepartment(string json, bool test = false)
        {
            return IsOnGenericItem<Department>(json);
        }

        public override bool IsOnSubDepartment(string json, bool test = false)
        {
            return IsOnGenericItem<SubDepartment>(json);
        }

        public override bool IsOnClass(string json, bool test = false)
        {
            return IsOnGenericItem<Class>(json);
        }

        public override bool IsOnSubClass(string json, bool test = false)
        {
            return IsOnGenericItem<SubClass>(json);
        }

        public override bool IsOnBrand(string json, bool test = false)
        {
            return IsOnGenericItem<Brand>(json);
        }

        /// <summary>
        /// Birthday condition. Method 0 selects inclusive tests; any other method selects the
        /// negated forms. Uses the customer's stored birthday day and month and the local clock. A
        /// customer row with a null birthday day or month does not match.
        /// </summary>
        public override bool IsOnBirthday(string json, bool test = false)
        {
            Model.BonusTime = 1;
            bool result = false;
            bool lowerBoundCheck = false;
            HappyBirthDay model = Parse<HappyBirthDay>(json);
            // A missing rule or an empty customer id returns false without touching the database.
            if (model != null && Model.CustomerID != null && Model.CustomerID.Length > 0)
            {
                customerVO customer = null;
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var lstCust = db.customer_tbl.Where(c => c.customer_code.Equals(Model.CustomerID));
                    if (lstCust != null && lstCust.Any())
                    {
                        customer_tbl dbCust = lstCust.FirstOrDefault();
                        // Both birthday parts must be present. Otherwise customer stays null and
                        // no expression is evaluated.
                        if (dbCust.birthday_day.HasValue && dbCust.birthday_month.HasValue)
                        {
                            customer = new customerVO()
                            {
                                birthdayDay = dbCust.birthday_day.Value,
                                birthdayMonth = dbCust.birthday_month.Value
                            };
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
                if (customer != null)
                {
                    // DayNumber serves as a day count, a month count or a day of the month,
                    // depending on the expression.
                    int method = model.HappyBirthDayExpressionMethod;
                    int expression = model.HappyBirthDayExpression;
                    int datemonth = model.DayNumber;
                    string months = model.Months;
                    DateTime currentTime = DateTime.Now;
                    Logger.Write(string.Format("IsOnBirthday: {0}, method: {1}, expression: {2}, day/month{3}/{4},PromotionCode: {5}", PromotionCode, method, expression, datemonth, months, PromotionCode), "Promotion");
                    if (method == 0)
                    {
                        switch (expression)
                        {
                            case 0:
                                result = customer.birthdayMonth == DateTime.Now.Month;
                                break;
                            case 1:
                                DateTime ZeroDate = DateTime.Now.Date;
                                // The birthday is placed in the current year. A 29 February
                                // birthday falls on 28 February in a non-leap year. A window that crosses the
                                // new year does not see a birthday on the other side of it.
                                currentTime = new DateTime(DateTime.Now.Year, customer.birthdayMonth, Math.Min(customer.birthdayDay, DateTime.DaysInMonth(DateTime.Now.Year, customer.birthdayMonth))).Date;
                                result = currentTime.Date <= (DateTime.Now.AddDays(datemonth).Date) &&
                                    (ZeroDate.AddDays(-(datemonth)).Date <= currentTime.Date);
                                break;
                            case 2:
                                // Expression 2 widens the day window by seven days on each side.
                                // For example, DayNumber 3 gives a window of ten days before and
                                // ten days after today.
                                datemonth = datemonth + 7;
                                DateTime ZeroDate1 = DateTime.Now.Date;
                                currentTime = new DateTime(DateTime.Now.Year, customer.birthdayMonth, Math.Min(customer.birthdayDay, DateTime.DaysInMonth(DateTime.Now.Year, customer.birthdayMonth))).Date;
                                result = currentTime.Date <= (DateTime.Now.AddDays(datemonth).Date) &&
                                    (ZeroDate1.AddDays(-(datemonth)).Date <= currentTime.Date);
                                break;
                            case 3://range
                                // Measures month distance without wrapping past December or
                                // January. With the current month 12 and a range of 1, a January
                                // birthday fails, because 12 - 1 is above 1.
                                lowerBoundCheck = DateTime.Now.Month - datemonth <= customer.birthdayMonth;
                                result = customer.birthdayMonth <= DateTime.Now.Month + datemonth && lowerBoundCheck;
                                break;
                            case 4:
                                // Each number in the Months text is compared with the birthday
                                // month as a whole number.
                                result = ContainsMonth(months, customer.birthdayMonth);
                                break;
                            case 5:
                                // Compares the day of the month only, so the same day in any month
                                // passes.
                                result = customer.birthdayDay == DateTime.Now.Day;
                                break;
                            case 6:
                                // Compares the birthday day with DayNumber, not with today.
                                result = customer.birthdayDay == datemonth;
                                break;
                        }
                    }
                    else
                    {
                        switch (expression)
                        {
                            case 0:
                                result = customer.birthdayMonth != DateTime.Now.Month;
                                break;
                            case 1:
                                // The negated window works on the day of the month alone. For
                                // example, with today the 10th and DayNumber 3, birthdays on day 6
                                // or earlier, or day 14 or later, pass in any month.
                                result = customer.birthdayDay > (DateTime.Now.Day + datemonth) || (DateTime.Now.Day - datemonth) > customer.birthdayDay;
                                break;
                            case 2:
                                // Here DayNumber is multiplied by seven, where the inclusive form
                                // adds seven. For example, DayNumber 2 excludes days within 14 of
                                // today's day of the month.
                                result = customer.birthdayDay > (DateTime.Now.Day + datemonth * 7) || (DateTime.Now.Day - datemonth * 7) > customer.birthdayDay;
                                break;
                            case 3:
                                // Passes when the birthday month is more than DayNumber months
                                // from the current month on either side, again without wrapping
                                // the year.
                                lowerBoundCheck = DateTime.Now.Month - datemonth > customer.birthdayMonth;
                                result = customer.birthdayMonth > (DateTime.Now.Month + datemonth) || lowerBoundCheck;
                                break;
                            case 4:
                                result = !ContainsMonth(months, customer.birthdayMonth);
                                break;
                            case 5:
                                result = customer.birthdayDay != DateTime.Now.Day;
                                break;
                            case 6:
                                result = customer.birthdayDay != datemonth;
                                break;
                        }
                    }
                }
            }
            LogUtil.logWriter.Write(string.Format("method: {0}, at line {1}, result is: {2}, PromotionCode: {3}", "IsOnBirthday", 922, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Discount condition. Each unused line that has promotions is compared, and one matching
        /// line is enough. With IsAllItem, the result instead requires every unused line to match,
        /// because the matched quantities summed must equal the total.
        /// </summary>
        public override bool HasEnoughItemDiscount(string json, bool test = false)
        {
            bool result = false;
            DiscountOnItem model = Parse<DiscountOnItem>(json);
            int discountType = model.DiscountType;
            decimal discountAmount = model.DiscountAmount;
            IEnumerable<ItemWrapper> query = Model.ItemsSource.Where(x => !x.hasPromotion);
            Model.BonusTime = 1;
            int quantity = 0;
            try
            {
                decimal itemDiscountAmount = 0;
                foreach (ItemWrapper row in query)
                {
                    if (row.ItemPromotions != null)
                    {
                        // Discount type 0 sums the line's promotion percentages, and any other
                        // type sums the amounts. For example, two promotions of 10 and 5 percent
                        // give 15, which is then compared with the rule figure.
                        if (discountType == 0)
                        {
                            itemDiscountAmount = row.ItemPromotions.Sum(x => x.DiscountPercent);
                        }
                        else
                        {
                            itemDiscountAmount = row.ItemPromotions.Sum(x => x.DiscountAmount);
                        }
                        // CompareValue runs once per line that has promotions, so BonusTime ends
                        // as the value from the last such line. Matched quantities are truncated
                        // to whole units before they are added.
                        if (CompareValue(itemDiscountAmount, discountAmount, model.DiscountExpression))
                        {
                            result = true;
                            quantity += (int)row.Quantity;
                        }
                    }
                }
                if (model.IsAllItem)
                {
                    // Lines without promotions still count toward the total. For example, matched
                    // lines of 2 units in a 5-unit cart fail. An empty cart gives 0 == 0 and
                    // passes.
                    result = quantity == (int)query.Sum(x => x.Quantity);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Promotion");
                return false;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, PromotionCode: {3}", "HasEnoughtItemDiscount", 1004, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Compares the bill subtotal, minus the value of any lines listed in the rule, with
        /// OrderTotal. Listed lines are found by joining cart SKUs with the rule codes, with no
        /// hasPromotion filter. Each is valued at DiscountPrice times Quantity.
        /// </summary>
        public override bool HasBuyEnoughOrderSubTotal(string json, bool test = false)
        {
            bool result = false;
            Model.BonusTime = 1;
            decimal maxCost = 0;
            OrderSubTotal model = Parse<OrderSubTotal>(json);
            int expression = model.Expression;
            decimal valueLimit = model.OrderTotal;
            bool checkInclude = model.ListItem != null && model.ListItem.Count > 0;
            decimal ReduceMoney = 0;
            decimal total = 0;
            if (checkInclude)
            {
                var comparebills = (from baseViewModel in Model.ItemsSource
                                    join item in model.ListItem
                                   on baseViewModel.SKU equals item.ItemCode
                                   select new
                                   {
                                       Cost = baseViewModel.DiscountPrice,
                                       OrgQty = baseViewModel.Quantity
                                   }).ToArray();
                if (comparebills != null && comparebills.Count() > 0)
                {
                    for (int i = 0; i < comparebills.Count(); i++)
                    {
                        var item = comparebills[i];
                        var lineTotal = item.Cost * item.OrgQty;
                        if (lineTotal > maxCost)
                        {
                            maxCost = lineTotal;
                        }
                        ReduceMoney += lineTotal;
                    }
                }
            }
            try
            {
                if (Model.ItemsSource != null)
                {
                    // ItemExpression 0 removes every listed line; other values remove only the
                    // most valuable one. A subtotal of 500 with listed lines worth 100 and 150
                    // gives 250 or 350.
                    if (model.ItemExpression == 0)
                    {
                        total = Model.BillInfo.SubTotal - ReduceMoney;
                    }
                    else
                    {
                        total = Model.BillInfo.SubTotal - maxCost;
                    }
                    Logger.Write(string.Format("HasBuyEnoughOrderSubTotal, PromotionCode:  {0}, expression: {1}, total: {2}, total exclude: {3}", PromotionCode, expression, valueLimit, ReduceMoney), "Promotion");
                    result = CompareValue(total, valueLimit, expression);
                }
            }
            catch (Exception ex)
            {
                LogUtil.logWriter.Write(ex, "Promotion");
                return false;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}", "HasEnoughtOrderSubTotal", 1041, result), "Promotion");
            // For the greater-than forms, codes 3 and 4, the excluded amount and the threshold are
            // stored under PromotionCode unless deduction is disallowed. They replace earlier
            // entries and are stored whether or not the comparison passed.
            if (!model.DoNotAllowDeduct)
            {
                if (expression == 3 || expression == 4)
                {
                    if (Model.PromotionOrderSubTotalCollection == null)
                    {
                        Model.PromotionOrderSubTotalCollection = new Dictionary<string, decimal>();
                    }
                    if (Model.PromotionOrderSubTotalCollection.ContainsKey(PromotionCode))
                    {
                        Model.PromotionOrderSubTotalCollection.Remove(PromotionCode);
                    }
                    Model.PromotionOrderSubTotalCollection.Add(PromotionCode, ReduceMoney);
                    if (Model.PromotionOrderSubTotalOriginCollection == null)
                    {
                        Model.PromotionOrderSubTotalOriginCollection = new Dictionary<string, decimal>();
                    }
                    if (Model.PromotionOrderSubTotalOriginCollection.ContainsKey(PromotionCode))
                    {
                        Model.PromotionOrderSubTotalOriginCollection.Remove(PromotionCode);
                    }
                    Model.PromotionOrderSubTotalOriginCollection.Add(PromotionCode, valueLimit);
                }
            }
            return result;
        }

        /// <summary>
        /// Sums the reward points recorded for the customer and compares them with the rule
        /// quantity. Expression 0 needs equality and 1 needs at least that many; other values fail.
        /// A failing query is logged, and the method returns false.
        /// </summary>
        public override bool HasEnoughReferalNum(string json, bool test = false)
        {
            Model.BonusTime = 1;
            bool result = false;
            ReferalNumber model = Parse<ReferalNumber>(json);
            int quantity = model.Qty;
            int count = 0;
            try
            {
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var rewards = db.reward_history_tbl;
                    count = rewards.Where(r => r.customer_code.Equals(Model.CustomerID)).Sum(x => x.points.Value);
                }
                switch (model.Expression)
                {
                    case 0:
                        result = count == quantity;
                        break;
                    case 1:
                        result = count >= quantity;
                        break;
                }
                Logger.Write(string.Format("HasEnoughReferalNum, PromotionCode: {0}, total ref: {1}, customerID: {2}, count result: {3}", PromotionCode, quantity, Model.CustomerID, count), "Promotion");
                // On a pass, the model keeps the required and actual point counts. For the
                // more-than form, the required count is also stored under PromotionCode, replacing
                // any earlier entry.
                if (result)
                {
                    Model.ReferalValue = quantity;
                    Model.ReferalTotalPoint = count;
                    if (model.Expression == (int)ReferralExperssion.ReferalMoreThan)
                    {
                        if (Model.PromotionFriendGetFriendCollection == null)
                        {
                            Model.PromotionFriendGetFriendCollection = new Dictionary<string, decimal>();
                        }
                        if (Model.PromotionFriendGetFriendCollection.ContainsKey(PromotionCode))
                        {
                            Model.PromotionFriendGetFriendCollection.Remove(PromotionCode);
                        }
                        Model.PromotionFriendGetFriendCollection.Add(PromotionCode, quantity);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.logWriter.Write(ex, "Promotion");
            }

            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}, PromotionCode: {3}", "HasEnoughReferalNumber", 1095, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Counts the customer's past purchases with CheckPeriod and compares the count with
        /// NumOfBuy. In test mode the customer id is not required, and BonusTime is not reset
        /// first.
        /// </summary>
        public override bool HasEnoughBuyTime(string json, bool test = false)
        {
            bool result = false;
            if (!test)
            {
                Model.BonusTime = 1;
                if (Model.CustomerID == null || Model.CustomerID.Length == 0)
                {
                    return false;
                }
            }
            CustomerBuyTime model = Parse<CustomerBuyTime>(json);
            if (model != null)
            {
                int compare = model.Comparison;
                int period = model.Period;
                int number = model.NumOfBuy;
                bool isNewCustomer = model.newCustomer;
                bool groupByDay = model.GroupBuyerTime;
                // A new customer is one whose counted history is empty; period 5 counts every
                // fetched sale. An unknown customer gives -1 and fails.
                if (isNewCustomer)
                {
                    result = CheckPeriod(5, false, false, test) == 0;
                }
                else
                {
                    int check = CheckPeriod(period, false, groupByDay, test);
                    // A -1 from CheckPeriod fails the condition. That value comes from an unknown
                    // customer, or from a purchase today when grouping by day.
                    if (check >= 0)
                    {
                        result = CompareValue(check, number, compare);
                    }
                }
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2},customerID {3}, PromotionCode: {4}", "Buyer Time", 1163, result,Model.CustomerID, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Counts the customer's sales within the period: 0 is today, 1 is the previous 7 days
        /// excluding today, 2 is this calendar month, 3 is this calendar year, and any other value
        /// counts all. Only the newest 1500 sales (or 5000 rows where this promotion was applied)
        /// are examined. With applied set, only the sales whose receipt has this promotion applied
        /// are counted.
        /// </summary>
        private int CheckPeriod(int period, bool applied, bool groupByDay = false, bool test =false)
        {
            int result = 0;
            int salesToday = 0;
            // Test mode skips the customer lookup and reads the constructor's sample list instead
            // of the database.
            if (test || CheckValidCustomer())
            {
                List<saleReceiptVO> sales = null;
                DbSet<sale_history_tbl> setSale = null;
                DbSet<promotion_applied_tbl> setPromotion = null;
                IEnumerable<sale_history_tbl> lstSales = null;

                if (test)
                {
                    sales = sample.ToList();
                }
                else
                {
                    using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        setSale = db.sale_history_tbl;
                        setPromotion = db.promotion_applied_tbl;
                        if (!applied)
                        {
                            // These queries are deferred. Any and ToArray below execute them, so
                            // they must stay inside the using block.
                            lstSales = setSale.Where(c => c.customer_code.Equals(Model.CustomerID) && !c.delete_flag).OrderByDescending(c => c.sale_history_id).Take(1500);
                        }
                        else
                        {
                            // Cross-joins sales with applied promotions and keeps the pairs with
                            // the same customer and receipt number for this promotion. A sale
                            // appears once for each matching applied row.
                            lstSales = setSale.SelectMany(c => setPromotion, (c, p) => new { c, p })
                                                .Where(h => h.c.customer_code.Equals(Model.CustomerID) &&
                                                    !h.c.delete_flag &&
                                                    !h.p.delete_flag &&
                                                    h.p.customer_code.Equals(h.c.customer_code) &&
                                                    h.p.receipt_number.Equals(h.c.receipt_number) &&
                                                    h.p.promotion_code.Equals(PromotionCode)).OrderByDescending(h => h.c.sale_history_id).Take(5000).Select(h => h.c);
                        }
                        if (lstSales != null && lstSales.Any())
                        {
                            sale_history_tbl[] arrSales = lstSales.ToArray();
                            
                            DateTime currDate = DateTime.Now;
                            // Grouping by day counts distinct purchase days. A purchase today sets
                            // salesToday and drops the list, so the method returns -1. Otherwise
                            // one sale is kept per earlier day; three receipts yesterday and one
                            // the day before count as 2.
                            if (groupByDay)
                            {
                                var tmp = arrSales.Where(c => c.created_date.Date.Equals(currDate.Date)).GroupBy(c => c.created_date.Date).Select(g => g.First());
                                if (tmp != null)
                                {
                                    salesToday = tmp.ToArray().Length;
                                    if (salesToday > 0)
                                    {
                                        arrSales = null;
                                    }
                                }

                                if (salesToday == 0)
                                {
                                    tmp = arrSales.Where(c => !c.created_date.Date.Equals(currDate.Date)).GroupBy(c => c.created_date.Date).Select(g => g.First());
                                    if (tmp != null)
                                    {
                                        arrSales = tmp.ToArray();
                                    }
                                }
                            }
                            if (arrSales != null)
                            {
                                sales = new List<saleReceiptVO>();
                                for (int i = 0; i < arrSales.Count(); i++)
                                {
                                    sale_history_tbl sale = arrSales[i];
                                    sales.Add(new saleReceiptVO() { createDate = sale.created_date });
                                }
                            }
                        }
                    }
                    SQLConnectionManager.CloseSharedConnections();
                }

                if (sales != null)
                {
                    DateTime date = DateTime.Now.Date;
                    switch (period)
                    {
                        case 0://today
                            result = sales.Where(x => x.createDate.Date == date.Date).Count();
                            break;
                        case 1://1 week
                            // The week covers the seven days before today, with today excluded:
                            // from the 8th to the 14th when today is the 15th.
                            DateTime check = date.AddDays(-7);
                            result = sales.Where(x => x.createDate.Date >= check.Date && x.createDate.Date < date.Date).Count();
                            break;
                        case 2:
                            // Month and year ranges run from the first day up to, but not
                            // including, the first day of the next period, and today is included.
                            DateTime start = new DateTime(date.Year, date.Month, 1);
                            DateTime end = start.AddMonths(1);
                            result = sales.Where(x => x.createDate.Date >= start.Date && x.createDate.Date < end.Date).Count();
                            break;
                        case 3:
                            DateTime startDate = new DateTime(date.Year, 1, 1);
                            DateTime endDate = startDate.AddYears(1);
                            result = sales.Where(x => x.createDate.Date >= startDate.Date && x.createDate.Date < endDate.Date).Count();
                            break;
                        // Periods 4 and 5, and any other value not handled above, count every
                        // fetched sale.
                        default:
                            result = sales.Count();
                            break;
                    }
                }
                else if (salesToday > 0)
                {
                    // Signals that a purchase today was found while grouping by day.
                    result = -1;
                }
                else
                {
                    if (period == 5)//new customer
                    {
                        result = 0;
                    }
                    else if (period == 4)
                    {
                        result = 0;
                    }
                }
            }
            else
            {
                // Returned when the customer id is not found in the customer table.
                result = -1;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}, customerID: {3}, PromotionCode: {4}", "Check Period", 1271, result, Model.CustomerID, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// True when at least one customer row has Model.CustomerID as its code.
        /// </summary>
        private bool CheckValidCustomer()
        {
            bool result = false;
            using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var lstCustomer = db.customer_tbl.Where(customer => customer.customer_code.Equals(Model.CustomerID));
                result = lstCustomer != null && lstCustomer.Count() > 0;
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}, PromotionCode: {3}", "Check valid customer", 1262, result, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Reads the customer's point balance through the model, truncates it to int and compares
        /// it with the rule. Comparison 0 needs equality and 1 needs at least that many; other
        /// values fail. A null customer id fails without reading points.
        /// </summary>
        public override bool HasEnoughCustomerEarningPoint(string json, bool test = false)
        {
            bool result = false;
            int number = 0;
            Model.BonusTime = 1;
            if (Model.CustomerID != null)
            {
                CustomerEarningPoint model = Parse<CustomerEarningPoint>(json);
                if (model != null)
                {
                    number = model.NumOfEarningPoint;
                    int count = 0;
                    count = (int)Model.GetCustomerPoints();
                    switch (model.Comparison)
                    {
                        case 0:
                            result = count == number;
                            break;
                        case 1:
                            result = count >= number;
                            break;
                    }
                    Logger.Write(string.Format("HasEnoughCustomerEarningPoint,PromotionCode:  {0}, number earning {1}, real count: {1}", PromotionCode, number, count), "Promotion");
                    SQLConnectionManager.CloseSharedConnections();
                }
            }
            // A pass records the required points under PromotionCode, replacing an earlier entry.
            // EarningPointMinus is not created here, so the model must already hold it.
            if (result)
            {
                if (Model.EarningPointMinus.ContainsKey(PromotionCode))
                {
                    Model.EarningPointMinus.Remove(PromotionCode);
                }
                Model.EarningPointMinus.Add(PromotionCode, number);
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, customerId: {3}, number earingpoint: {4},PromotionCode: {5}", "HasEnoughCustomerEarningPoint", 1348, result, Model.CustomerID, number, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Performs the same balance check with the six codes of CompareValue, but BonusTime stays
        /// one and nothing is recorded.
        /// </summary>
        public override bool HasEnoughEarningPoint(string json, bool test = false)
        {
            bool result = false;
            int number = 0;
            Model.BonusTime = 1;
            if (Model.CustomerID != null)
            {
                EarningPoint model = Parse<EarningPoint>(json);
                if (model != null)
                {
                    number = model.NumOfEarningPoint;
                    int count = 0;
                    count = (int)Model.GetCustomerPoints();
                    switch (model.Comparison)
                    {
                        case 0:
                            result = count == number;
                            break;
                        case 1:
                            result = count < number;
                            break;
                        case 2:
                            result = count <= number;
                            break;
                        case 3:
                            result = count > number;
                            break;
                        case 4:
                            result = count >= number;
                            break;
                        case 5:
                            result = count != number;
                            break;
                    }
                }
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, customerId: {3}, number earingpoint: {4}, PromotionCode: {5}", "HasEnoughEarningPoint", 1348, result, Model.CustomerID, number, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Counts the sales on which this promotion was applied, through CheckPeriod with applied
        /// set, and compares the count with Number; -1 fails. Test mode skips the customer check,
        /// as in HasEnoughBuyTime.
        /// </summary>
        public override bool HasEnoughAppliedTime(string json, bool test = false)
        {
            bool result = false;
            if (!test)
            {
                Model.BonusTime = 1;
                if (Model.CustomerID == null || Model.CustomerID.Length == 0)
                {
                    return false;
                }
            }
            CustomerAppliedTime model = Parse<CustomerAppliedTime>(json);
            if (model != null)
            {
                int compare = model.Comparison;
                int period = model.Period;
                int number = model.Number;
                int check = CheckPeriod(period, true, false, test);
                if (check >= 0)
                {
                    result = CompareValue(check, number, compare);
                    Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, customerId: {3}, numberAppliedTime: {4}, PromotionCode: {5}", "HasEnoughtAppliedTime", 1426, result, Model.CustomerID, number, PromotionCode), "Promotion");
                }
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2}", "HasEnoughtAppliedTime", 1429, result), "Promotion");
            return result;
        }

        /// <summary>
        /// Item names are not matched; every call returns false.
        /// </summary>
        public override bool IsOnItemName(string json, bool test = false)
        {
            return false;
        }

        /// <summary>
        /// Parses the rule only to check that it is present. Passes when the customer has sales
        /// before the first day of the same month twelve months back, and none from that day
        /// through today. Run in the middle of a month, the boundary is the 1st of that month a
        /// year earlier.
        /// </summary>
        public override bool IsLapseCustomer(string json, bool test = false)
        {
            bool result = false;
            if (Parse<NewRepeatCustomer>(json) != null)
            {
                DateTime currentDate = DateTime.Now;
                DateTime fromDate = currentDate.AddMonths(-12);
                fromDate = new DateTime(fromDate.Year, fromDate.Month, 1);
                StringBuilder query = new StringBuilder();
                query.Append("SELECT COUNT(sr.receipt_number) FROM sale_history_tbl AS sr ");
                query.Append("WHERE sr.customer_code = @customerCode ");
                query.AppendFormat("AND sr.delete_flag = 0 ");
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // The dates go in as yyyyMMdd text while the customer code is a parameter. The
                    // upper bound is the start of tomorrow, so all of today counts.
                    string sql = query.ToString() + string.Format(" AND sr.created_date < '{0}' ", fromDate.ToString("yyyyMMdd"));
                    int beforeCount = db.Database.SqlQuery<int>(sql.ToString(), new SqlParameter("@customerCode", Model.CustomerID ?? string.Empty)).FirstOrDefault();
                    LogUtil.WriteLog(sql, LogCategory.Promotion, TraceEventType.Information);
                    sql = query.ToString() + string.Format(" AND sr.created_date >= '{0}' ", fromDate.ToString("yyyyMMdd"));
                    sql += string.Format(" AND sr.created_date < '{0}' ", currentDate.AddDays(1).ToString("yyyyMMdd"));
                    LogUtil.WriteLog(sql, LogCategory.Promotion, TraceEventType.Information);
                    int afterCount = db.Database.SqlQuery<int>(sql.ToString(), new SqlParameter("@customerCode", Model.CustomerID ?? string.Empty)).FirstOrDefault();
                    LogUtil.WriteLog(beforeCount.ToString() + ">>" + afterCount.ToString(), LogCategory.Promotion, TraceEventType.Information);
                    result = beforeCount != 0 && afterCount == 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Passes when exactly one non-deleted sale exists from the same calendar day a year ago
        /// onward, with no upper bound, and none exist before it. The rule object is only checked
        /// for presence.
        /// </summary>
        public override bool IsNewRepeatCustomer(string json, bool test = false)
        {
            bool result = false;
            LapseCustomer model = Parse<LapseCustomer>(json);
            if (model != null)
            {
                DateTime currentDate = DateTime.Now;
                DateTime fromDate = currentDate.AddYears(-1);
                StringBuilder query = new StringBuilder();
                query.Append("WHERE sr.customer_code = @customerCode ");
                query.AppendFormat("AND sr.delete_flag = 0 ");
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    string sql = string.Empty;
                    sql = "SELECT COUNT(sr.receipt_number) FROM sale_history_tbl AS sr " + query.ToString();
                    string before = sql + string.Format("AND sr.created_date < '{0}' ", fromDate.ToString("yyyyMMdd"));
                    sql += string.Format("AND sr.created_date >= '{0}' ", fromDate.ToString("yyyyMMdd"));
                    int cur = db.Database.SqlQuery<int>(sql, new SqlParameter("@customerCode", Model.CustomerID ?? string.Empty)).FirstOrDefault();
                    // Each query gets its own SqlParameter, because one parameter object cannot
                    // belong to two commands' parameter collections.
                    int bef = db.Database.SqlQuery<int>(before, new SqlParameter("@customerCode", Model.CustomerID ?? string.Empty)).FirstOrDefault();
                    result = cur == 1 && bef == 0;
                }
            }
            else
            {
                return result;
            }
            return result;
        }

        public override bool IsOnSourceOrigin(string json, bool test = false)
        {
            return IsOnGenericCustomer<SourceOrigin>(json, test);
        }

        /// <summary>
        /// Fails if the customer already has a non-deleted receipt with status 0. Otherwise it
        /// passes when the model carries a referring customer id, which is copied into
        /// ReferrelByCustomerID.
        /// </summary>
        public override bool HasReferralBy(string json, bool test = false)
        {
            bool result = false;
            if (!test)
            {
                Model.BonusTime = 1;
                if (Model.CustomerID == null || Model.CustomerID.Length == 0)
                {
                    return false;
                }
            }
            ReferralBy model = Parse<ReferralBy>(json);
            if (model != null)
            {
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var rewards = db.reward_history_tbl;
                    var bills = db.sale_receipt_tbl.Where(s => s.customer_code.Equals(Model.CustomerID) && (s.sale_receipt_status == 0) && (s.delete_flag == false));
                    if (bills != null && bills.Count() > 0)
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(Model.RefCustomerID))
                    {
                        Model.ReferrelByCustomerID = Model.RefCustomerID;
                        result = true;
                    }
                }
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result i: {2}, customerId: {3}, refer customer id: {4}, PromotionCode: {5}", "HasReferralBy", 1506, result, Model.CustomerID, Model.ReferrelByCustomerID, PromotionCode), "Promotion");
            return result;
        }

        /// <summary>
        /// Vouchers are not checked here; every call returns true.
        /// </summary>
        public override bool CheckVoucher()
        {
            return true;
        }

        /// <summary>
        /// Compares the customer's join date with the rule's date text at day, month-and-year or
        /// year precision, chosen by Period. Any other period fails.
        /// </summary>
        public override bool HasJoinDate(string json, bool test = false)
        {
            bool result = false;
            if (!test)
            {
                Model.BonusTime = 1;
                if (Model.CustomerID == null || Model.CustomerID.Length == 0)
                {
                    return false;
                }
            }
            JoinDate model = Parse<JoinDate>(json);
            if (model != null)
            {
                int compare = model.Comparison;
                int period = model.Period;
                string strJoinDate = model.CustomerJoinDateString;
                DateTime? joinDate = null;
                using (var db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    joinDate = db.customer_tbl.Where(s => s.customer_code.Equals(Model.CustomerID)).Select(s => s.join_date).FirstOrDefault();
                }
                // A customer without a join date, or a rule without date text, fails.
                if (!joinDate.HasValue || strJoinDate == null)
                {
                    return false;
                }
                string format = "dd/MM/yyyy";
                DateTime date;
                try
                {
                    switch (period)
                    {
                        case (int)JoinDatePeriod.EqualDate:
                            // Text that does not parse leaves date at DateTime.MinValue, and that
                            // value is compared. The full join date-time is compared, so a stored
                            // time of day makes equality fail against a parsed midnight.
                            DateTime.TryParseExact(strJoinDate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                            result = CompareDateValue(joinDate.Value, date, compare);
                            break;
                        case (int)JoinDatePeriod.EqualMonthYear:
                            // Text in MM/yyyy form is given day 01. The month uses the rule's
                            // compare code and the year must match exactly, so month 3 with code 4
                            // passes joins from March to December of that year.
                            DateTime.TryParseExact("01/" + strJoinDate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                            result = CompareValue(joinDate.Value.Month, date.Month, compare);
                            result &= CompareValue(joinDate.Value.Year, date.Year, 0);
                            break;
                        case (int)JoinDatePeriod.EqualYear:
                            // Text in yyyy form; only the years are compared.
                            DateTime.TryParseExact("01/01/" + strJoinDate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                            result = CompareValue(joinDate.Value.Year, date.Year, compare);
                            break;
                    }
                }
                catch(Exception ex)
                {
                    Logger.Write(ex, "Promotion");
                }
            }
            Logger.Write(string.Format("method: {0}, at line {1}, result is: {2},customerID {3}, PromotionCode: {4}", "Buyer Time", 1163, result, Model.CustomerID, PromotionCode), "Promotion");
            return result;
        }

        #endregion
    }
}
