using System.Linq;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Promotion.Services;
using Xunit;

namespace BriviRen.Promotion.Tests
{
    /// <summary>
    /// The rule that PromotionUtils.ToPromotionRule builds runs each bonus's script against the
    /// bonus engine (PromotionConditionRule.BonusEngine). A script that names a method the engine
    /// lacks, or passes it another number of arguments, fails the rule's validation and the
    /// promotion is skipped at the till. The engines themselves read the sale through ISaleModel,
    /// which names WPF's Visibility: Mono cannot load a class that implements it, and has no
    /// Windows Workflow rules, so the engines' work on a bill is not run here.
    /// </summary>
    public class BonusScriptTests
    {
        /// <summary>
        /// The rewards as the promotion editor sets them up. The bill and item discounts and the
        /// free product, gift and service rewards hold Product, which names WPF types too; Mono
        /// cannot serialize them, so only the point and coupon rewards are checked here.
        /// </summary>
        private static BonusBase[] Rewards()
        {
            var pointsForItem = new BonusEarningPointForItem { Expression = 1, Discount = 2 };
            pointsForItem.ListItem.Add(new Item { ItemCode = "LANC-1" });
            return new BonusBase[]
            {
                new BonusEarningPoint { Expression = 0, Discount = 100 },
                pointsForItem,
                new BonusReferalEarningPoint(),
                new BonusGiveCoupon { Note = "Coupon 10%" },
            };
        }

        [Fact]
        public void EveryRewardScriptCallsABonusEngineMethodWithTheArgumentsItTakes()
        {
            foreach (var reward in Rewards())
            {
                string script = reward.Serialize().ToString().Trim();

                Assert.StartsWith("BonusEngine.", script);
                Assert.EndsWith(");", script);
                string method = script.Substring("BonusEngine.".Length, script.IndexOf('(') - "BonusEngine.".Length);
                // The first argument is one string literal (its own quotes are written '@'); a
                // second one, if any, follows it.
                string afterLiteral = script.Substring(script.IndexOf('"', script.IndexOf("(\"") + 2) + 1);
                int arguments = afterLiteral.StartsWith(")") ? 1 : 2;
                Assert.True(typeof(AbsBonusEngine).GetMethods().Any(m => m.Name == method && m.GetParameters().Length == arguments && m.GetParameters()[0].ParameterType == typeof(string)),
                    reward.GetType().Name + " calls BonusEngine." + method + " with " + arguments + " argument(s)");
            }
        }
    }
}
