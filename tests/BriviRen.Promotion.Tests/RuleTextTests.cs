/*
 * Checks the rule text that promotion conditions are turned into. A brand condition becomes a
 * condition-engine call whose JSON argument reads back through the engine's own Parse. A condition
 * tree becomes one boolean script of engine calls joined with &&, || and !. Two conditions also
 * have a script form that lists their values as arguments. The tests also check which rewards make
 * a promotion wait for the cashier, and that backing up a bonus under a key already used keeps the
 * later bonus.
 */
using System.Runtime.Serialization;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Promotion.Services;
using BriviRen.Promotion.Services.Impl;
using Xunit;

namespace BriviRen.Promotion.Tests
{
    /// <summary>
    /// The parsers that turn a promotion's conditions into the rule text that the rule engine runs
    /// against the condition engine.
    /// </summary>
    public class RuleTextTests
    {
        /// <summary>
        /// The condition engine's own reading of a rule call's argument.
        /// </summary>
        private class RuleReader : ConditionEngine
        {
            /// <summary>
            /// RuleReader derives from ConditionEngine so the test can call its Parse directly on a
            /// rule argument.
            /// </summary>
            public T Read<T>(string json) where T : ConditionBase
            {
                return Parse<T>(json);
            }
        }

        /// <summary>
        /// The argument of a rule call: the condition as JSON with its quotes written as '@'.
        /// </summary>
        internal static string Argument(string ruleText)
        {
            // IndexOf finds the opening ("; adding 2 steps past both characters. LastIndexOf finds
            // the ", before the trailing boolean argument. For IsOnBrand("X", false), start lands
            // on X and end lands on the closing quote, so Substring yields X.
            int start = ruleText.IndexOf("(\"") + 2;
            int end = ruleText.LastIndexOf("\",");
            return ruleText.Substring(start, end - start);
        }

        internal static Brand BrandCondition(int expression, params Item[] items)
        {
            // Type is set here because Leaf copies it from the condition onto the tree node.
            var brand = new Brand { Expression = expression, Type = ConditionType.Brand_Type };
            foreach (var item in items)
            {
                brand.ListItem.Add(item);
            }
            return brand;
        }

        [Fact]
        public void ABrandConditionBecomesACallOfTheConditionEngineCarryingTheConditionWithoutQuotes()
        {
            var brand = BrandCondition(1, new Item { ItemCode = "LANC", ItemQuantity = 2 });

            // With false the parser writes the condition-engine call; the script-form tests below
            // pass true instead.
            string text = AbsParser.GetParser(ConditionType.Brand_Type).TryParse(brand, false);

            Assert.StartsWith("this.PromotionEngine.IsOnBrand(\"", text);
            Assert.EndsWith("\", false)", text);
            string argument = Argument(text);
            // The argument sits inside the quoted string of the rule call, so it must hold no
            // double quote of its own.
            Assert.DoesNotContain("\"", argument);
            var back = new RuleReader().Read<Brand>(argument);
            Assert.Equal(1, back.Expression);
            Assert.Equal("LANC", back.ListItem[0].ItemCode);
            Assert.Equal(2, back.ListItem[0].ItemQuantity);
        }

        /// <summary>
        /// A leaf of the condition tree. Add_Condition loads the list of conditions to choose from
        /// from the server when it is built, so the test makes the node without running that.
        /// </summary>
        private static Add_Condition Leaf(ConditionBase condition)
        {
            // GetUninitializedObject runs no constructor or field initialiser, so Childs is given
            // an empty collection here rather than being left null.
            var leaf = (Add_Condition)FormatterServices.GetUninitializedObject(typeof(Add_Condition));
            leaf.Childs = new Caliburn.Micro.BindableCollection<ConditionBase>();
            leaf.ConditionObj = condition;
            leaf.Type = condition.Type;
            return leaf;
        }

        [Fact]
        public void TheConditionTreeOfACartPromotionJoinsItsGroupsAfterTheRuleChecks()
        {
            var brand = Leaf(BrandCondition(0, new Item { ItemCode = "LANC", ItemQuantity = 1 }));
            var quantity = Leaf(new Quantity { Expression = 4, Qty = 3 });
            var points = Leaf(new EarningPoint { Comparison = 4, NumOfEarningPoint = 100 });
            // As the expected script below shows, a group with Condition False and Suffix Any is
            // written as !(…||…), and the root with True and All is written as (…&&…).
            var notAny = new Add_Group { Condition = "False", Suffix = "Any" };
            notAny.Childs.Add(quantity);
            notAny.Childs.Add(points);
            var root = new Add_Group { Condition = "True", Suffix = "All" };
            root.Childs.Add(brand);
            root.Childs.Add(notAny);
            // With Type 0 the script includes CheckRules; the Type 1 case below leaves it out.
            var vo = new PromotionVO { Code = "P1", Type = 0, Conditions = root };

            string script = PromotionUtils.buildPromotionScript(false, false, vo);

            // Each leaf's expected text comes from GetExpressionNode, so the assertion checks only
            // how the tree joins the leaves.
            string b = PromotionUtils.GetExpressionNode(brand, false);
            string q = PromotionUtils.GetExpressionNode(quantity, false);
            string e = PromotionUtils.GetExpressionNode(points, false);
            Assert.Equal("this.PromotionEngine.RefreshRule()&&this.PromotionEngine.SetPromotion(\"P1\")&&this.PromotionEngine.CheckRules()&&(" + b + "&&!(" + q + "||" + e + "))", script);

            // Only cart promotions give way to a rule that stops the others.
            vo.Type = 1;
            Assert.Equal("this.PromotionEngine.RefreshRule()&&this.PromotionEngine.SetPromotion(\"P1\")&&(" + b + "&&!(" + q + "||" + e + "))", PromotionUtils.buildPromotionScript(false, false, vo));
        }

        [Fact]
        public void APromotionWithNoConditionsKeepsOnlyTheRuleChecks()
        {
            // With an empty root group the script ends after CheckRules, with no trailing && and
            // no parentheses.
            var vo = new PromotionVO { Code = "P1", Type = 0, Conditions = new Add_Group { Condition = "True", Suffix = "All" } };

            Assert.Equal("this.PromotionEngine.RefreshRule()&&this.PromotionEngine.SetPromotion(\"P1\")&&this.PromotionEngine.CheckRules()", PromotionUtils.buildPromotionScript(false, false, vo));
        }

        [Fact]
        public void ANextItemDiscountOnChosenItemsWaitsForTheCashier()
        {
            // A next-item discount with Expression 1 makes the list manual even beside a coupon
            // reward; the same discount left at its default Expression does not.
            var chosen = new BonusDiscountItem { Expression = 1 };
            var automatic = new BonusDiscountItem();

            Assert.True(PromotionUtils.CheckPromotionManual(new BonusBase[] { new BonusGiveCoupon(), chosen }));
            Assert.False(PromotionUtils.CheckPromotionManual(new BonusBase[] { automatic }));
        }

        [Fact]
        public void TheScriptFormOfTheCustomerPointConditionAsksForAtLeastThePoints()
        {
            // In the script form, MoreThan is written as its number, 4, and it is followed by the
            // point count.
            var points = new CustomerEarningPoint { Comparison = (int)ComparisonType.MoreThan, NumOfEarningPoint = 500 };

            string text = AbsParser.GetParser(ConditionType.Customer_Earning_Point_Type).TryParse(points, true);

            Assert.Equal("this.HasEnoughEarningPoint(4,500)", text);
        }

        [Fact]
        public void TheScriptFormOfTheSubtotalConditionListsItsArguments()
        {
            // The arguments come out in the order Expression, OrderTotal, DoNotAllowDeduct,
            // ItemExpression, and then the item codes as an array of strings.
            var subTotal = new OrderSubTotal { Expression = 4, OrderTotal = 100, DoNotAllowDeduct = true, ItemExpression = 0 };
            subTotal.ListItem.Add(new Item { ItemCode = "A1" });

            string text = AbsParser.GetParser(ConditionType.Order_Sub_Total).TryParse(subTotal, true);

            Assert.Equal("this.HasBuyEnoughOrderSubTotal(4,100,true,0,[\"A1\"])", text);
        }

        [Fact]
        public void BackingUpABonusUnderAUsedKeyKeepsTheNewBonus()
        {
            // BonusTaker keeps its backups by key in static state, so this test uses a key that no
            // other test here uses.
            var first = BonusTaker.CreateBonus();
            var second = BonusTaker.CreateBonus();

            BonusTaker.BackupBonus("RuleTextTests", first);
            BonusTaker.BackupBonus("RuleTextTests", second);

            Assert.Same(second, BonusTaker.RestoreBonus("RuleTextTests"));
        }
    }
}
