/*
 * Shows a customer's reward promotions in a dialog and, on distribution, checks the auto-applied
 * ones against the order subtotal, the customer's earning points and the referral point total
 * before passing them to the promotion rule engine. Construct must run first, because it fills
 * ListItem and Model, which every check reads. ApplyItem and Validate run the same three checks in
 * the same order and stop at the first failure. ApplyItem also shows an error dialog on failure,
 * and on success records each promotion's run count in the cache and starts the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.ServicesInterface.Promotion;
using System.ComponentModel.Composition;
using BriviRen.ServicesInterface;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using BriviRen.Cache.MemCache;
using BriviRen.Services.LocalService;


namespace BriviRen.Promotion.Views
{
    /// <summary>
    /// Exported through MEF under IDistributedRewardView, so callers obtain it by that interface.
    /// </summary>
    [Export(typeof(IDistributedRewardView))]
    public class DistributedRewardViewModel : Screen, IDistributedRewardView
    {
        public ISaleModel Model{get;set;}

        BindableCollection<PromotionVO> _itemsSource;

        public BindableCollection<PromotionVO> ListItem
        {
            get{return _itemsSource;}

            set
            {
                _itemsSource = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// Customer code and name, set by Construct and shown by CustomerReferralInfo.
        /// </summary>
        private string Id{get;set;}
        private string Name { get; set; }

        public string CustomerReferralInfo
        {
            get
            {
                string format = ResourceDelegate.Get("RewardDlg/CustomerHeader");
                string content = ResourceDelegate.Get("RewardDlg/CustomerBody");
                // The resource texts are joined around the format slots before formatting, so code
                // C01 and name N give the header text, then "C01 - N", then the body text; any
                // braces inside the resource texts would also be read as format items.
                return string.Format(format + "{0} - {1}" + content, Id, Name);
            }
        }

        /// <summary>
        /// Returns ApplyItem's result: true when a check failed and an error was shown, false when
        /// the promotions were applied.
        /// </summary>
        public bool DistributeNow(object e)
        {
            return this.ApplyItem();
        }
        
        public bool ApplyItem()
        {
            bool isAllReferral = ListItem.All(x => x.Type == 1);
            // Only items marked AutoApplied are checked and applied; the others stay listed.
            List<PromotionVO> appliedList = ListItem.Where(x => x.AutoApplied).ToList();
            var cache = IoC.Get<ICache>();

            if (!ValidateOrderSubTotalData(appliedList))
            {
                var subTotalErrorFormat = LanguageManager.GetResource("PRO_RW_ERR1");
                var subTotal = LanguageManager.GetResource("PRO_RW_ERR2");

                DialogHelper.ShowErrorMessage(string.Format(subTotalErrorFormat, subTotal, subTotal.ToLower()));
                // A failed check returns true without touching the cache or the rule engine.
                return true;
            }

            // Earning point limits apply only to type 1 promotions, referral limits only to type
            // 0.
            var list = appliedList.Where(x => x.Type == 1);

            if (!ValidateEarningPoint(list))
            {
                var pointErrorFormat = LanguageManager.GetResource("PRO_RW_ERR4");
                var point = LanguageManager.GetResource("PRO_RW_ERR3");

                DialogHelper.ShowErrorMessage(string.Format(pointErrorFormat, point, point.ToLower()));
                return true;
            }

            var referalList = appliedList.Where(x => x.Type == 0);
            if (!ValidateReferralPoint(referalList))
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource("PRO_RW_ERR7"));
                return true;
            }

            // Reached only after all three checks pass; it stores each promotion's RunTime in the
            // cache under its code plus a fixed suffix, before the rule engine runs.
            appliedList.Apply(m =>
            {
                string key = m.Code + "promotion_runtime__suffix";
                cache.Push(key, m.RunTime);
            });
            
            if(isAllReferral)
            {
                // The engine is called through dynamic, so RunDiscountSpecificRule is resolved at
                // run time and a missing member fails only then.
                dynamic executor = IoC.Get<IPromotionRuleEngine>();
                executor.RunDiscountSpecificRule(this.Model, new BindableCollection<object>(appliedList));
            }
            else
            {
                dynamic executor = IoC.Get<IPromotionRuleEngine>();
                executor.RunDiscountSpecificRule(this.Model, new BindableCollection<object>(appliedList));
            }
            return false;
        }

        /// <summary>
        /// Compares the subtotal needed by the selected subtotal-bound promotions (each origin
        /// value times RunTime) with the bill subtotal left after removing those promotions'
        /// current amounts. Example: origin 50 with RunTime 2 needs 100; a subtotal of 300 less a
        /// current 80 leaves 220, so the check passes. With no matching code it passes.
        /// </summary>
        public bool ValidateOrderSubTotalData(IEnumerable<PromotionVO> appliedList)
        {
            bool isValidated = true;
            var appliedItems = appliedList.Where(x => this.Model.PromotionOrderSubTotalOriginCollection.ContainsKey(x.Code));

            var applieds = appliedItems.Select(x => x.Code);


            if (applieds != null && applieds.Any())
            {
                // ToDictionary throws if two applied items share a code.
                var appliedDics = appliedList.ToDictionary(x => x.Code);

                decimal selectedTotal = this.Model.PromotionOrderSubTotalOriginCollection
                    .Where(x => applieds.Contains(x.Key))
                    .Sum(x => (x.Value * appliedDics[x.Key].RunTime)); ;//new: selected item

                // Every code here must also be a key of PromotionOrderSubTotalCollection, or the
                // indexer throws.
                decimal remainingTotal = this.Model.BillInfo.SubTotal - applieds.Select(x => this.Model.PromotionOrderSubTotalCollection[x]).Sum(); //origin: remove bill item

                isValidated = selectedTotal <= remainingTotal;
            }

            return isValidated;
        }
    
        /// <summary>
        /// Sums each matching promotion's EarningPointMinus value times RunTime, rounds down, and
        /// requires the result not to exceed GetCustomerPoints; 2.5 points run 3 times gives 7.5,
        /// floored to 7.
        /// </summary>
        public bool ValidateEarningPoint(IEnumerable<PromotionVO> appliedList)
        {
            bool isValidated = true;
            var appliedItems = appliedList.Where(x => this.Model.EarningPointMinus.ContainsKey(x.Code));
            var applieds = appliedItems.Select(x => x.Code);
            var appliedDics = appliedList.ToDictionary(x => x.Code);

            if (applieds != null && applieds.Any())
            {
                isValidated = decimal.Floor( this.Model.EarningPointMinus
                    .Where(x => applieds.Contains(x.Key))
                    .Sum(x => x.Value * appliedDics[x.Key].RunTime)) <= this.Model.GetCustomerPoints();
            }

            return isValidated;
        }

        /// <summary>
        /// Works like the subtotal check but against ReferalTotalPoint, and on success it also
        /// writes the sum to Model.ReferalValue, so Validate changes the model as well.
        /// </summary>
        public bool ValidateReferralPoint(IEnumerable<PromotionVO> appliedList)
        {
            bool isValidated = true;
            var appliedItems = appliedList.Where(x => this.Model.PromotionFriendGetFriendCollection.ContainsKey(x.Code));
            var applieds = appliedItems.Select(x => x.Code);
            var appliedDics = appliedList.ToDictionary(x => x.Code);

            if (applieds != null && applieds.Any())
            {
                var val = this.Model.PromotionFriendGetFriendCollection
                    .Where(x => applieds.Contains(x.Key))
                    .Sum(x => (x.Value * appliedDics[x.Key].RunTime));

                isValidated = val <= this.Model.ReferalTotalPoint;

                if (isValidated)
                {
                    // If the sum is fractional, Convert.ToInt32 rounds it to the nearest integer
                    // with ties to even: 2.5 becomes 2, 3.5 becomes 4.
                    this.Model.ReferalValue = Convert.ToInt32(val);
                }
            }

            return isValidated;
        }

        /// <summary>
        /// Runs the same checks as ApplyItem without a dialog, cache or engine call, stopping at
        /// the first failure.
        /// </summary>
        public bool Validate()
        {
            bool isValid = true;
            var appliedList = ListItem.Where(x => x.AutoApplied).ToList();

            isValid = this.ValidateOrderSubTotalData(appliedList);
            if (isValid)
            {
                var list = appliedList.Where(x => x.Type == 1);

                isValid = this.ValidateEarningPoint(list);
            }

            if(isValid)
            { 
                var referalList = appliedList.Where(x => x.Type == 0);

                isValid = this.ValidateReferralPoint(referalList); 
            }

            return isValid;
        }

        

        /// <summary>
        /// True when any child condition passes the ConditionBase overload; a null promotion or
        /// condition set throws.
        /// </summary>
        bool CheckPromotionEarningPoint(PromotionVO vo)
        {
            if(vo == null)
            {
                throw new NullReferenceException("vo");
            }

            if(vo.Conditions == null)
            {
                throw new NullReferenceException("vo.Conditions");
            }

           

            return vo.Conditions.Childs.Any(CheckPromotionEarningPoint);
        }

        /// <summary>
        /// Same shape as the promotion-level earning point check, but for order subtotal
        /// conditions.
        /// </summary>
        bool CheckPromotionOrderSubTotal(PromotionVO vo)
        {
            if (vo == null)
            {
                throw new NullReferenceException("vo");
            }

            if (vo.Conditions == null)
            {
                throw new NullReferenceException("vo.Conditions");
            }



            return vo.Conditions.Childs.Any(CheckPromotionOrderSubTotal);
        }

        bool CheckPromotionEarningPoint(ConditionBase vo)
        {
           
           
            bool valid = false;

            if(vo == null)
            {
                throw new NullReferenceException("vo");
            }

            // Each condition must be an Add_Condition, or the cast gives null and reading
            // ConditionObj throws; a ConditionObj of another type leaves valid false.
            var val = (vo as Add_Condition).ConditionObj as CustomerEarningPoint;

            if (val != null)
            {
                // An element of the customer earning point type counts only with a greater-than
                // comparison. An element of another type that holds a CustomerEarningPoint always
                // counts.
                valid = vo.Type == ConditionType.Customer_Earning_Point_Type ? (val.Comparison == (int)ConditionInvolve.GreaterThan || val.Comparison == (int)ConditionInvolve.GreaterThanOrEqualTo) : true;
            }

            return valid;
        }

        bool CheckPromotionOrderSubTotal(ConditionBase vo)
        {

            if (vo == null)
            {
                throw new NullReferenceException("vo");
            }

            var val = (vo as Add_Condition).ConditionObj as OrderSubTotal;

            // Passes only for an order subtotal condition that allows deduction and compares with
            // greater than or greater than or equal.
            return val != null && !val.DoNotAllowDeduct && (val.Expression == (int)ConditionInvolve.GreaterThan || val.Expression == (int)ConditionInvolve.GreaterThanOrEqualTo);
        }
        
        /// <summary>
        /// For each promotion, takes the last child condition accepted by executor, maps it with
        /// comparetor, and stores selector's value times RunTime under the promotion code. If no
        /// condition matches, selector gets the default of T; repeated codes make ToDictionary
        /// throw.
        /// </summary>
        Dictionary<string, decimal> MapDetails<T>(IEnumerable<PromotionVO> list, Func<ConditionBase, bool> executor, Func<ConditionBase, T> comparetor, Func<T, decimal> selector)
        {
            if(list == null)
            {
                throw new ArgumentNullException("list");
            }

            var val = new Dictionary<string, decimal>();

            return list.Select(x => new{ Code = x.Code, Qty = x.RunTime, Condition = x.Conditions.Childs.Where(executor).Select(t => comparetor(t)).LastOrDefault()} )
                     .ToDictionary(x => x.Code, y => selector(y.Condition)*y.Qty);
        }
        
        /// <summary>
        /// close event
        /// </summary>
        public void CloseDealog()
        {
            // Passing true closes the screen with a positive dialog result.
            TryClose(true);
        }

        public void Construct( ISaleModel model, string name, string code, BindableCollection<object> ListConfirm)
        {
            Id = code;
            Name = name;
            var list = ListConfirm.Cast<PromotionVO>();

            // When any type 0 item is present, only those are listed and type 1 items are dropped;
            // otherwise every item is listed. Every element must be a PromotionVO, or Cast throws
            // during enumeration.
            if(list.Any(x=> x.Type == 0))
            {
                this.ListItem = new BindableCollection<PromotionVO>(list.Where(x => x.Type == 0));
            }
            else
            {
                this.ListItem = new BindableCollection<PromotionVO>(ListConfirm.Cast<PromotionVO>());
            }

             

            this.Model = model;

            this.cache = IoC.Get<ICache>();
        }

        public ICache cache { get; set; }
        public IPromotionLocalService dataService { get; set; }

        public int Count()
        {
           // Counts the auto-applied items, the same set that ApplyItem and Validate check.
           return  ListItem.Where(x => x.AutoApplied).Count();
        }
    }
}
