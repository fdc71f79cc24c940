using System.Collections.Generic;
using BriviRen.Promotion.Infrastructure;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Promotion.Services;
using BriviRen.Tests.Shared;
using BriviRen.WSProxy.WcfMasterDataService;
using Xunit;

namespace BriviRen.Promotion.Tests
{
    /// <summary>
    /// The master data server of these tests: a new condition of the editor (Add_Condition) lists
    /// the conditions of the rule type from it.
    /// </summary>
    public class PromotionMasterData : MasterDataServer
    {
        public override typeVO[] GetPromotionConditionByType(int type)
        {
            return new[]
            {
                new typeVO { code = "ITEM_QTY", name = "Quantity" },
                new typeVO { code = "PRO_EARNING_POINT", name = "Earning point" }
            };
        }
    }

    /// <summary>
    /// The promotion editor (PromotionViewModel) builds a rule from the condition chosen in each
    /// Add_Condition and the rewards that PromotionFactory.CreateBonus makes from the bonus list,
    /// saves it as PromotionVO.ConvertToVO writes it (the rule as XML in ruleData), and the lists,
    /// the copy and the pending-task list open it again through PromotionVO.ConvertToDTO.
    /// </summary>
    public class RuleEditorTests
    {
        private static PromotionVO SaveAndReadBack(PromotionVO vo)
        {
            return PromotionVO.ConvertToDTO(PromotionVO.ConvertToVO(vo));
        }

        private static PromotionVO RuleWith(Add_Condition condition, params BonusBase[] rewards)
        {
            var root = new Add_Group { Condition = "True", Suffix = "All" };
            root.Childs.Add(condition);
            return new PromotionVO { Name = "Spring", Conditions = root, Bonuses = new List<BonusBase>(rewards) };
        }

        [Fact]
        public void ARuleSavedWithItsConditionValuesAndItsRewardReadsBackWithThem()
        {
            var condition = new Add_Condition(0);
            condition.SelectedCondition = "ITEM_QTY";
            var quantity = (Quantity)condition.ConditionObj;
            quantity.Expression = (int)ConditionInvolve.GreaterThanOrEqualTo;
            quantity.Qty = 3;
            var points = (BonusEarningPoint)PromotionFactory.CreateBonus(PromotionConstants.EARNING_POINT);
            points.Expression = 1;
            points.Discount = 2;

            PromotionVO back = SaveAndReadBack(RuleWith(condition, points));

            var readCondition = (Add_Condition)back.Conditions.Childs[0];
            Assert.Equal("ITEM_QTY", readCondition.SelectedCondition);
            var readQuantity = Assert.IsType<Quantity>(readCondition.ConditionObj);
            Assert.Equal((int)ConditionInvolve.GreaterThanOrEqualTo, readQuantity.Expression);
            Assert.Equal(3, readQuantity.Qty);
            var readPoints = Assert.IsType<BonusEarningPoint>(Assert.Single(back.Bonuses));
            Assert.Equal(BonusType.Bonus_Earning_Point, readPoints.Type);
            Assert.Equal(1, readPoints.Expression);
            Assert.Equal(2m, readPoints.Discount);
        }

        [Fact]
        public void ChoosingAnotherConditionOnARuleReadBackStartsThatConditionAnew()
        {
            var condition = new Add_Condition(0);
            condition.SelectedCondition = "ITEM_QTY";
            ((Quantity)condition.ConditionObj).Qty = 3;
            var readCondition = (Add_Condition)SaveAndReadBack(RuleWith(condition)).Conditions.Childs[0];

            readCondition.SelectedCondition = "PRO_EARNING_POINT";

            Assert.IsType<EarningPoint>(readCondition.ConditionObj);
            Assert.Equal(ConditionType.Earning_Point_Type, readCondition.Type);
        }

        /// <summary>
        /// The free gift, service and service card rewards read their headings from the WPF
        /// language dictionary when they are made, which Mono cannot load; the other rewards of
        /// the list are checked.
        /// </summary>
        [Fact]
        public void EveryRewardOfTheBonusListIsStoredAndReadBackAsTheSameReward()
        {
            var codes = new[]
            {
                PromotionConstants.DISCOUNT_ON_BILL, PromotionConstants.DISCOUNT_ON_BILL_WITH_LIMITATION, "BONUS_SKU", "BONUS_BRAND",
                "BONUS_AXE", "BONUS_FRANCHISE", "BONUS_FUNCTION", PromotionConstants.DISCOUNT_NEXT_ITEM, PromotionConstants.EARNING_POINT,
                PromotionConstants.EARNING_POINT_FOR_ITEM, PromotionConstants.REFERAL_EARNING_POINT, "FREE_PRODUCT", "GIVE_COUPON", "ALERT"
            };
            var rewards = new List<BonusBase>();
            foreach (var code in codes)
            {
                BonusBase reward = PromotionFactory.CreateBonus(code);
                Assert.True(reward != null, code + " makes no reward");
                rewards.Add(reward);
            }
            var condition = new Add_Condition(0);
            condition.SelectedCondition = "ITEM_QTY";

            PromotionVO back = SaveAndReadBack(RuleWith(condition, rewards.ToArray()));

            Assert.Equal(rewards.Count, back.Bonuses.Count);
            for (int i = 0; i < rewards.Count; i++)
            {
                Assert.Equal(rewards[i].GetType(), back.Bonuses[i].GetType());
                Assert.Equal(rewards[i].Type, back.Bonuses[i].Type);
            }
        }
    }
}
