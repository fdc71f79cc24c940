/*
 * Applies promotion bonuses to the sale model: bill-level and per-line discounts (optionally
 * capped by a customer's gross sales for the month), free products and items, earning-point rules,
 * and imported free vouchers. Each bonus method deserializes its rule settings from JSON and
 * writes its result into the shared Model as bill promotions, line promotions, earning-point
 * entries or free lines, then refreshes the UI. SetPromotion clears the per-promotion state: the
 * matchAll and matchAllOther result lists, the limit flags and the limit message. The bonus
 * methods fill that state, and BeginRunPromotion reads it to choose a success or failure message,
 * record the applied promotion and write the log. Where the cashier must pick items, a Choosing
 * control is built on the WPF dispatcher and added to the wizard, and its completion callback
 * applies the discount. The matched selection is pushed to the cache under the key field, so a
 * later run can reuse it without asking again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using System.Windows;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.Delegate;
using BriviRen.Language;
using BriviRen.Common.PoS;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.DBEntity;
using Newtonsoft.Json;
using Caliburn.Micro;
using BriviRen.UserCtrls.Import;
using System.Collections;
using BriviRen.Common.Utils;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Common;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Services.Impl
{
    /// <summary>
    /// Model, cache, key, the matchAll and matchAllOther lists and the limit flags are not declared
    /// in this class, so they come from AbsBonusEngine and keep their values across every call made
    /// on one engine instance.
    /// </summary>
    public class BonusEngine : AbsBonusEngine
    {
         bool IsTest = false;

        /// <summary>
        /// Delegates to the bool overload with false, so a default-constructed engine behaves like
        /// BonusEngine(false).
        /// </summary>
        public BonusEngine()
            : this(false)
        {
        }

        /// <summary>
        /// CatalogLocalServices for BonusEngine.
        /// </summary>
    
        private BriviRen.Services.LocalService.ICatalogLocalService catalogLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.ICatalogLocalService>();
        /// <summary>
        /// Contain message of sell combo limitation.
        /// </summary>
        string LimitationDiscountMessage = string.Empty;
        /// <summary>
        /// A bonus constructor.
        /// </summary>
        /// <param name="IsTest">check is online or local</param>
        public BonusEngine(bool IsTest = false)
            : base(IsTest)
        {
            this.IsTest = IsTest;
        }
        /// <summary>
        /// Set bonus model.
        /// </summary>
        /// <param name="model">bonus model</param>
        public override void SetModel(ISaleModel model)
        {
            // The model is replaced, not merged. Most later methods dereference Model without a
            // null check, so it has to be set before any bonus method or BeginRunPromotion runs.
            this.Model = model;
        }
        /// <summary>
        /// Set Stop all other Rules.
        /// </summary>
        public override void SetStopAllRules()
        {
            // Forwards to the sale model; the engine itself keeps no stop state.
            this.Model.SetStopAllRules();
        }
        /// <summary>
        /// Gets or sets promotion value.
        /// Promotion early type success.
        /// Promotion early return success
        /// </summary>
        /// <param name="promotionName">promotion Name</param>
        /// <param name="promotionCode">promotion code</param>
        /// <param name="promotionType">promotion type</param>
        /// <param name="autoApplied">auto applied or not</param>
        public override void SetPromotion(string promotionName, string promotionCode, int promotionType, bool autoApplied)
        {
            // Besides storing the promotion's identity, these lines reset all the state that
            // BeginRunPromotion judges, so a previous promotion's results cannot change this one's
            // success or failure message.
            this.PromotionName = promotionName;
            this.PromotionCode = promotionCode;
            this.PromotionType = promotionType;
            this.AutoApplied = autoApplied;
            this.exceededLimitAmount = false;
            this.hitLimitAmount = false;
            this.LimitationDiscountMessage = string.Empty;
            // An empty matchAll or matchAllOther is treated by BeginRunPromotion as no condition,
            // not as a failure, so emptying both starts the promotion as passing.
            this.matchAll.Clear();
            this.matchAllOther.Clear();
            // Re-enables BeginRunPromotion, which returns at once while this flag is false.
            this.ShowDialogSuccess = true;
        }
        /// <summary>
        /// This function for start BonusEngine,check bonus applied in which type.
        /// </summary>
        /// <param name="promotionName">promotion Name</param>
        /// <param name="_code">check promotion applied not</param>
        public override void BeginRunPromotion(string promotionName, string _code)
        {
            // When ShowDialogSuccess is false, nothing is recorded for this promotion: no result
            // entry, no log line and no UI notification.
            if (!this.ShowDialogSuccess)
            {
                return;
            }
            this.PromotionName = promotionName;
            // The timestamp becomes the first placeholder of the BONUS_APPLIED and
            // BONUS_APPLIED_NAME formats used further down.
            string time = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            string result = string.Empty;
            bool appliedSuccess = true;
            bool failed = false;

            // The two result lists are judged differently. matchAll fails only when every entry is
            // false, while matchAllOther fails when any entry is false. Example: matchAll [false,
            // true] passes, but matchAllOther [true, false] fails.
            if (this.matchAll.Count > 0)
            {
                if (this.matchAll.All(x => x == false))
                {
                    appliedSuccess = false;
                    result = LanguageManager.GetResource("BONUS_APPLIED_UNSUCCESS");
                    failed = true;
                }
            }
            // The failed flag lets the first failure win, so its message is the one shown.
            if (!failed && this.matchAllOther.Count > 0)
            {
                if (this.matchAllOther.Any(x => x == false))
                {
                    appliedSuccess = false;
                    result = LanguageManager.GetResource("BONUS_APPLIED_UNSUCCESS_OTHER");
                    failed = true;
                }
            }
            // The limit check runs only when both match checks passed. An exceeded limit skips the
            // earning-point bookkeeping below, but a display entry is still produced.
            if (!failed)
            {
                if (this.exceededLimitAmount == true)
                {
                    appliedSuccess = false;
                    result = LanguageManager.GetResource("BONUS_APPLIED_UNSUCCESS_EXCEED_LIMIT");
                }
                else
                {
                    result = LanguageManager.GetResource("BONUS_APPLIED_SUCCESS");
                    if (this.hitLimitAmount == true)
                    {
                        // When the cap was reached in DiscountWithLimitation, a partial discount
                        // was still applied. The generic success text is therefore replaced by the
                        // message built there, which names the discount and the remaining amount.
                        result = this.LimitationDiscountMessage;
                    }
                    // The existing entry is removed first because Dictionary.Add below throws on a
                    // duplicate key. This lets the same promotion code run again and overwrite its
                    // wrapper.
                    if (this.Model.AllowMinusEarningPoint.ContainsKey(this.PromotionCode))
                    {
                        this.Model.AllowMinusEarningPoint.Remove(this.PromotionCode);
                    }

                    // For promotion type 1, the stored counter is removed and re-added, multiplied
                    // by the cached run counter; for other types it is left unchanged. Example: a
                    // stored 2 with a cached counter of 3 becomes 6, and with no cached counter
                    // the factor is 1, so 2 is re-added.
                    int appliedcounter = 0;
                    if (this.Model.EarningPointMinus.ContainsKey(this.PromotionCode))
                    {
                        appliedcounter = this.Model.EarningPointMinus[this.PromotionCode];
                        if (this.PromotionType == 1)
                        {
                            this.Model.EarningPointMinus.Remove(this.PromotionCode);
                        }
                    }

                    if (appliedcounter > 0 && this.PromotionType == 1)
                    {
                        string keypoint = PromotionCode + "promotion_runtime__suffix";
                        int? counter = (int?)cache.Pop(keypoint);
                        this.Model.EarningPointMinus.Add(this.PromotionCode, appliedcounter * (counter != null ? (int)counter : 1));
                    }
                    this.Model.AllowMinusEarningPoint.Add(this.PromotionCode, new BriviRen.Services.LocalService.Models.PromotionAppliedWrapper
                    {
                        Code = this.PromotionCode,
                        Name = this.PromotionName,
                        Type = this.PromotionType,
                        AppliedSuccess = appliedSuccess
                    });
                    // Set on every successful run, whatever the promotion type.
                    this.Model.IsReferralCondition = true;
                    // The comparison goes through ToLower, so "True" or "TRUE" also sets the flag.
                    // Any other text leaves the flag as it was rather than clearing it, and a null
                    // _code throws here.
                    if (_code.ToLower().Equals("true"))
                    {
                        this.Model.DoNotAppliedEarningPoint = true;
                    }
                }
            }
            // The normal display uses BONUS_APPLIED with time, name and result. When a limit was
            // exceeded or hit, the BONUS_APPLIED_NAME format is used instead, and the short
            // name-plus-result text is also put in NotifyMessage.
            string display = string.Format(LanguageManager.GetResource("BONUS_APPLIED"), time, promotionName, result);
            if (this.exceededLimitAmount == true || this.hitLimitAmount == true)
            {
                display = string.Format(LanguageManager.GetResource("BONUS_APPLIED_NAME"), time, promotionName, result);
                this.Model.NotifyMessage = string.Format("{0} {1}", promotionName, result);
            }
            LogUtil.WriteLog(display, LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // Only the first run of a code adds an entry; a repeat run keeps the earlier display
            // text and AppliedSuccess. Inserting at Count appends, so entries stay in run order.
            if (this.Model.ListPromotionApplied.Where(x => x.Code.Equals(this.PromotionCode)).FirstOrDefault() == null)
            {
                this.Model.ListPromotionApplied.Insert(this.Model.ListPromotionApplied.Count, new PromotionAppliedWrapper
                {
                    Code = this.PromotionCode,
                    Display = display,
                    Name = promotionName,
                    Type = this.PromotionType,
                    AppliedSuccess = appliedSuccess
                });
            }
            // NotifyAll runs even when no entry was added, so bindings refresh after every judged
            // promotion.
            this.Model.NotifyAll();
            WritePromotionLog();
        }
        /// <summary>
        /// Discount on Bill.
        /// For Applied type promotion.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        public override void Discount(string json)
        {
            // Promotion JSON arrives with '@' in place of double quotes, so it must be restored
            // before deserializing; a literal '@' inside a value arrives as \u0040.
            json = json.Replace('@', '"');
            // GetDiscountType maps the configured discount type to the case numbers switched on
            // below.
            BonusDiscount bonusDiscount = JsonConvert.DeserializeObject<BonusDiscount>(json);
            decimal discount = bonusDiscount.Discount;
            int discountType = PromotionUtils.GetDiscountType(bonusDiscount.DiscountType);

            BriviRen.Framework.LogUtil.WriteLog(string.Format("Discount on bill with promotion code: {0}", this.PromotionCode), Framework.LogCategory.General, System.Diagnostics.TraceEventType.Information);

            // The bill promotion list is created lazily so the first bill discount of a sale has a
            // list to add to.
            if (this.Model.BillInfo.BillPromotions == null)
            {
                this.Model.BillInfo.BillPromotions = new List<BillPromotion>();
            }
            // cache can be unset on this instance, so it is resolved from the IoC container before
            // its first use here.
            if (cache == null)
            {
                cache = IoC.Get<BriviRen.Cache.MemCache.ICache>();
            }
            // A run counter stored under the code plus "promotion_runtime__suffix" sets how many
            // rounds are added, defaulting to one when absent. The number of entries added is
            // runtimeCounter × BonusTime; a counter of 2 with BonusTime 3 adds six BillPromotion
            // entries.
            object cachedTemp = cache.Pop(this.PromotionCode + "promotion_runtime__suffix");
            int runtimeCounter = 1;
            if (cachedTemp != null)
            {
                runtimeCounter = (int)cachedTemp;
            }
            // A zero subtotal skips everything below, including the log and the UI refresh; a
            // negative subtotal still proceeds.
            if (this.Model.BillInfo.SubTotal != 0)
            {
                for (int counter = 0; counter < runtimeCounter; counter++)
                {
                    for (int time = 0; time < this.Model.BonusTime; time++)
                    {
                        switch (discountType)
                        {
                            //percent off
                            case 0://Percentage
                                // The percentage case passes 100 minus the discount in the fourth
                                // argument, so a discount of 20 is passed as 80.
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, 0, 100 - discount, this.PromotionType));
                                break;
                            //free
                            case 1://Free on item(s)
                                // The free case passes the subtotal minus the discount in the
                                // third argument; a subtotal of 500 with a discount of 100 passes
                                // 400.
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, this.Model.BillInfo.SubTotal - discount, 0, this.PromotionType));
                                break;
                            //dollar off
                            case 2://dollar off
                                // Case 2 passes the discount in the fourth argument and case 3 in
                                // the third. Any other type number adds nothing in that round.
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, 0, discount, this.PromotionType));
                                break;
                            case 3:
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, discount, 0, this.PromotionType));
                                break;
                        }
                        
                    }
                }
                WritePromotionLog();
                getUpdateToUI();
            }
        }

        /// <summary>
        /// Discount on Bill with limitation.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        public override void DiscountWithLimitation(string json)
        {
            json = json.Replace('@', '"');
            BonusDiscount bonusDiscount = JsonConvert.DeserializeObject<BonusDiscount>(json);
            decimal discount = bonusDiscount.Discount;
            decimal limitAmount = bonusDiscount.LimitAmount;
            // A limit of exactly zero means no cap, and the plain Discount path runs. It receives
            // the already-restored JSON, on which its own replacement changes nothing.
            if (limitAmount.CompareTo(0) == 0)
            {
                Discount(json);
                return;
            }
            decimal grossSale = 0;
            // Only a positive limit triggers the database lookup. For a negative limit grossSale
            // stays 0, which is greater than the limit, so the promotion is marked exceeded and
            // nothing is applied.
            if (limitAmount > 0)
            {
                //discount by monthly
                DateTime now = System.DateTime.Now;
                // The window is the current calendar month, from day 1 at 00:00:00 to the last day
                // at 23:59:59. The end is derived by adding one month, going back one day and
                // adding 23:59:59; for a 30-day month it ends on day 30 at 23:59:59.
                DateTime fromDate = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                DateTime toDate = fromDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                grossSale = this.GetGrossSaleByCustomerCode(this.Model.CustomerCode, fromDate, toDate);
            }
            // A customer already past the cap gets no discount. Equality does not count as
            // exceeding, so gross sales exactly at the limit continue into the loop.
            if (grossSale > limitAmount)
            {
                this.exceededLimitAmount = true;
                return;
            }
            int discountType = PromotionUtils.GetDiscountType(bonusDiscount.DiscountType);

            BriviRen.Framework.LogUtil.WriteLog(string.Format("Discount on bill with promotion code: {0}", this.PromotionCode), Framework.LogCategory.General, System.Diagnostics.TraceEventType.Information);

            if (this.Model.BillInfo.BillPromotions == null)
            {
                this.Model.BillInfo.BillPromotions = new List<BillPromotion>();
            }
            if (cache == null)
            {
                cache = IoC.Get<BriviRen.Cache.MemCache.ICache>();
            }
            object cachedTemp = cache.Pop(this.PromotionCode + "promotion_runtime__suffix");
            int runtimeCounter = 1;
            if (cachedTemp != null)
            {
                runtimeCounter = (int)cachedTemp;
            }
            // appliedAmount accumulates the fixed amounts added in case 3 across all rounds, so
            // the cap is checked against what this bill has already received.
            decimal appliedAmount = 0;
            if (this.Model.BillInfo.SubTotal != 0)
            {
                for (int counter = 0; counter < runtimeCounter; counter++)
                {
                    for (int time = 0; time < this.Model.BonusTime; time++)
                    {
                        switch (discountType)
                        {
                            //percent off
                            case 0:
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, 0, 100 - discount, this.PromotionType));
                                break;
                            //free
                            case 1:
                                this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, this.Model.BillInfo.SubTotal - discount, 0, this.PromotionType));
                                break;
                            //dollar off
                            case 2:
                                // When the month's gross sales plus this bill's subtotal pass the
                                // limit, the hit-limit branch also builds the message and the bill
                                // note. In both, the remaining amount is truncated and formatted
                                // with N0; a limit of 1000 with gross sales of 300.7 shows 699.
                                if ((grossSale + this.Model.BillInfo.SubTotal) > limitAmount)
                                {
                                    //hit limitation
                                    this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, (discount * (limitAmount - grossSale)) / 100, 0, this.PromotionType));
                                    this.hitLimitAmount = true;
                                    this.LimitationDiscountMessage = string.Format(
                                        LanguageManager.GetResource("BONUS_APPLIED_SUCCESS_HIT_LIMIT"),
                                        discount.ToString() + "%",
                                        Math.Truncate(limitAmount - grossSale).ToString("N0"));
                                    this.Model.BillNote = string.Format(LanguageManager.GetResource("BONUS_APPLIED_SUCCESS_HIT_LIMIT_NOTE"),
                                        discount.ToString() + "%",
                                        Math.Truncate(limitAmount - grossSale).ToString("N0"));
                                    // The same note is copied into extraInfoModel, so it is
                                    // available with the bill's extra information as well as in
                                    // BillNote.
                                    this.Model.extraInfoModel.NoteLimitPromotionInBill = this.Model.BillNote;
                                }
                                else
                                {
                                    this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, 0, discount, this.PromotionType));
                                }
                                break;
                            case 3:
                                // Worked example with limit 500, gross sales 300, discount 150 and
                                // BonusTime 2. Round one checks 300 + 0 + 150 = 450, which is
                                // within the limit, so it adds 150 and appliedAmount becomes 150.
                                // Round two checks 300 + 150 + 150 = 600, which is over, so it
                                // adds 500 − 300 − 150 = 50 and marks the limit as hit.
                                if ((grossSale + appliedAmount + discount) > limitAmount)
                                {
                                    //hit limitation
                                    this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, limitAmount - grossSale - appliedAmount, 0, this.PromotionType));
                                    // After a capped entry appliedAmount equals the remaining cap.
                                    // With a positive discount every later round takes this branch
                                    // again and adds an entry of limitAmount − grossSale −
                                    // appliedAmount = 0.
                                    appliedAmount = limitAmount - grossSale;
                                    this.hitLimitAmount = true;
                                    this.LimitationDiscountMessage = string.Format(
                                        LanguageManager.GetResource("BONUS_APPLIED_SUCCESS_HIT_LIMIT"),
                                        discount,
                                        Math.Truncate(limitAmount - grossSale).ToString("N0"));
                                    this.Model.BillNote = string.Format(LanguageManager.GetResource("BONUS_APPLIED_SUCCESS_HIT_LIMIT_NOTE"),
                                        discount,
                                        Math.Truncate(limitAmount - grossSale).ToString("N0"));
                                    this.Model.extraInfoModel.NoteLimitPromotionInBill = this.Model.BillNote;
                                }
                                else
                                {
                                    this.Model.BillInfo.BillPromotions.Add(new BillPromotion(this.PromotionCode, string.Empty, discount, 0, this.PromotionType));
                                    appliedAmount += discount;
                                }
                                break;
                        }
                    }
                }
                // As in Discount, the log and the UI refresh happen only for a non-zero subtotal.
                WritePromotionLog();
                getUpdateToUI();
            }
        }
        /// <summary>
        /// rollback something.
        /// </summary>
        /// <param name="p_promotionCode">promotion code value</param>
        /// <param name="p_bonusID">number series of bonus</param>
        public override void RollbackDiscount(string p_promotionCode, string p_bonusID)
        {
        }
        /// <summary>
        /// Show message at popup dialog and write to log.
        /// </summary>
        /// <param name="p_str">message</param>
        public override void ShowMessageAtler(string p_str)
        {
            // The promotion log is written even when Model is null; only the alert part needs a
            // model.
            WritePromotionLog();
            if (this.Model != null)
            {
                this.Model.CanEnablePromotion = true;
                // The alert text is appended to the model's list, and the refresh below propagates
                // the list, the enable flag and the image format together.
                this.Model.ListStringForAlert.Add(p_str);
                this.Model.ImagePromoFormat = "gif";
                getUpdateToUI();
            }
        }
        /// <summary>
        /// Give free product.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        public override void GetFreeProduct(string json)
        {
            // The code logged here is the one set before this call; the JSON's code replaces it
            // just below.
            Logger.Write(string.Format("Run bonus with function: {0} -> code is {1}\n", System.Reflection.MethodInfo.GetCurrentMethod().Name, this.PromotionCode), "Promotion", 1);

            json = json.Replace("@", "\"");
            BonusFreeProduct bonusFreeProduct = JsonConvert.DeserializeObject<BonusFreeProduct>(json);
            // This method takes the promotion code and name from the JSON, and the cache key below
            // is built from that code.
            PromotionCode = bonusFreeProduct.PromotionCode;
            PromotionName = bonusFreeProduct.PromotionName;
            // The key joins the customer ID, the promotion code and the "__.__temp" suffix, so
            // cached choices are kept per customer and promotion.
            this.key = this.Model.CustomerID + this.PromotionCode + "__.__temp";
            bool isFreeItem = !bonusFreeProduct.IsQtyBoxEnabled;//before setting is IsFreeItem the same from model
            BindableCollection<Common.Promotion.Product> listPromoItems = bonusFreeProduct.FreeProductList;
            foreach (Common.Promotion.Product item in listPromoItems)
            {
                // Each free product's UPC is refreshed from the local catalog by SKU. When the SKU
                // is not found or has no UPC, the product keeps the UPC that came in the JSON.
                BriviRen.DBEntity.item_tbl itemList = this.catalogLocalService.GetItemBySKU(item.SKU);
                if (itemList != null && itemList.upc != null) item.UPC = itemList.upc;
            }
            int qtyBox = bonusFreeProduct.QtyBox;
            // With no sale lines loaded nothing is given, although the UPC lookups above have
            // already run.
            if (this.Model.ItemsSource != null)
            {
                //if free item, does not calculator transaction
                if (isFreeItem)
                {
                    // Without a quantity box, each free product is added directly once per
                    // BonusTime round with this promotion code; two products with BonusTime 3 make
                    // six AddToList calls.
                    for (int i = 0; i < this.Model.BonusTime; i++)
                    {
                        listPromoItems.Apply(x =>
                            {
                                AddToList(x, true, this.PromotionCode);
                            });
                    }
                }
                else
                {
                    // With the quantity box enabled, the choice goes through getFreeItem once per
                    // round, with the deserialized bonus passed along.
                    for (int i = 0; i < this.Model.BonusTime; i++)
                    {
                        this.key = i + this.key;
                        getFreeItem(isFreeItem, listPromoItems, qtyBox, false, true, false, true, bonusFreeProduct);
                    }
                }
            }
        }

        private void choosingBox_complete(object items)
        {
            // The completion payload is an ExpandoObject whose Items member holds the chosen
            // products. When Items is not an IList nothing is added, but BonusTime is still reset
            // below.
            dynamic choosingItem = items as System.Dynamic.ExpandoObject;
            IList result = choosingItem.Items as IList;

            if (result != null)
            {
                for (int index = 0; index < result.Count; index++)
                {
                    BriviRen.Common.Promotion.Product product = result[index] as BriviRen.Common.Promotion.Product;
                    // Chosen products are added with the first flag true and no promotion code.
                    AddToList(product, true, null);
                }
            }
            this.Model.BonusTime = 1;//prevent duplicate free item = number of free item
        }
        /// <summary>
        /// reverse Give free product.
        /// </summary>
        /// <param name="p_promotionCode">promotion code value ON promotion</param>
        /// <param name="p_bonusID">number series of bonus ON promotion</param>
        public override void RollbackGetFreeProduct(string p_promotionCode, string p_bonusID)
        {
        }
        /// <summary>
        /// Discount item in combo with limit.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        public override void DiscountItemsInCombo(string json)
        {
            Logger.Write(string.Format("Run bonus with function: {0} -> code is {1}\n", System.Reflection.MethodInfo.GetCurrentMethod().Name, this.PromotionCode), "Promotion", 1);

            json = json.Replace('@', '"');
            BonusDiscount bonusDiscount = JsonConvert.DeserializeObject<BonusDiscount>(json);
            // This key is the one SelectedAndApply pushes chosen lines under and the one read back
            // in the cached-selection branch below.
            this.key = this.Model.CustomerID + bonusDiscount.PromotionCode + "__.__temp";

            // Only lines without a promotion and with a positive original price qualify. The query
            // is lazy, so it is evaluated against the current sale lines each time it is
            // enumerated below.
            IEnumerable<ItemWrapper> ItemsSources = this.Model.ItemsSource.Where(x => x.hasPromotion == false && x.OrgPriceVND > 0);

            List<ItemWrapper> listResult = GetList(bonusDiscount);

            // ChooseFirst discounts every qualifying line without a dialog and records no match
            // result.
            if (bonusDiscount.ListExpression.Equals((int)EarningPointListExpression.ChooseFirst))
            {
                ItemsSources.Apply(x =>
                {
                    StartDiscountBaseItem(x, bonusDiscount);
                });
                WritePromotionLog();
            }
            else if (bonusDiscount.ListExpression.Equals((int)EarningPointListExpression.AndMulti))
            {
                // AndMulti records a single true when any configured entry matched a line, then
                // discounts each match. With no match it records false, which makes
                // BeginRunPromotion report failure.
                if (listResult != null && listResult.Count > 0)
                {
                    matchAllOther.Add(true);
                    listResult.Apply(y => StartDiscountBaseItem(y, bonusDiscount));
                }
                else
                {
                    matchAllOther.Add(false);
                }

                WritePromotionLog();
            }
            else
            {
                // Any other expression first looks for a selection cached under key by an earlier
                // chooser run and reuses it instead of asking the cashier again.
                object cachedTemp = cache.Pop(this.key);
                if (cachedTemp != null)
                {
                    bool matched = false;
                    (cachedTemp as BonusModel).GetListProduct().Apply(y => ItemsSources.Apply(x =>
                    {
                        // One match result is recorded for the whole cached selection; it is
                        // true when at least one sale line matches a cached product.
                        if (x.SKU.Equals(y.SKU))
                        {
                            matched = true;
                            StartDiscountBaseItem(x, bonusDiscount);
                        }
                    }));
                    matchAllOther.Add(matched);
                    WritePromotionLog();
                }
                else
                {
                    // With no cached selection, a chooser is prepared and its callback applies the
                    // discount later, so no match result is recorded on this path.
                    WritePromotionLog();
                    Choosing choosingItem = null;
                    // The WPF control is created through the dispatcher because it must be built
                    // on the UI thread. Invoke blocks until it exists, so choosingItem is set by
                    // the time it is used below.
                    Application.Current.Dispatcher.Invoke(new Action(() => choosingItem = new Choosing()));
                    IEnumerable<Common.Promotion.Product> listItem = null;
                    // For ChooseAnyOfList the options come from the qualifying lines.
                    // Attribute-based types give one option per distinct non-empty value, using
                    // that value as both SKU and name, so lines of brands A, A and B give options
                    // A and B. Other types list each qualifying line by SKU, name and sequence.
                    if (bonusDiscount.ListExpression == (int)EarningPointListExpression.ChooseAnyOfList)
                    {
                        switch ((int)bonusDiscount.Type)
                        {
                            case (int)BonusType.Bonus_Brand:
                                listItem = ItemsSources.Where(x => !string.IsNullOrEmpty(x.Brand))
                                    .GroupBy(x => x.Brand)
                                    .Select(x => new Product
                                    {
                                        SKU = x.Key,
                                        ProductName = x.Key,
                                        Quantity = 1
                                    });
                                break;
                            case (int)BonusType.Bonus_Department:
                                listItem = ItemsSources.Where(x => !string.IsNullOrEmpty(x.Department))
                                    .GroupBy(x => x.Department)
                                    .Select(x => new Product
                                    {
                                        SKU = x.Key,
                                        ProductName = x.Key,
                                        Quantity = 1
                                    });
                                break;
                            case (int)BonusType.Bonus_Sub_Department:
                                listItem = ItemsSources.Where(x => !string.IsNullOrEmpty(x.SubDepartment))
                                    .GroupBy(x => x.SubDepartment)
                                    .Select(x => new Product
                                    {
                                        SKU = x.Key,
                                        ProductName = x.Key,
                                        Quantity = 1
                                    });
                                break;
                            case (int)BonusType.Bonus_Class:
                                listItem = ItemsSources.Where(x => !string.IsNullOrEmpty(x.Class))
                                    .GroupBy(x => x.Class)
                                    .Select(x => new Product
                                    {
                                        SKU = x.Key,
                                        ProductName = x.Key,
                                        Quantity = 1
                                    });
                                break;
                            case (int)BonusType.Bonus_Sub_Class:
                                listItem = ItemsSources.Where(x => !string.IsNullOrEmpty(x.SubClass))
                                    .GroupBy(x => x.SubClass)
                                    .Select(x => new Product
                                    {
                                        SKU = x.Key,
                                        ProductName = x.Key,
                                        Quantity = 1
                                    });
                                break;
                            default:
                                listItem = ItemsSources.Select(x => new Product
                                    {
                                        SKU = x.SKU,
                                        ProductName = x.ItemName,
                                        Quantity = 1,
                                        Sequence = x.Sequence
                                    });
                                break;
                        }
                    }
                    else
                    {
                        // Other list expressions offer the product list configured in the JSON.
                        listItem = bonusDiscount.ItemsList;
                    }
                    // The cached run counter is handed to the chooser, defaulting to 1 when
                    // absent.
                    object cachedRuntime = cache.Pop(this.PromotionCode + "promotion_runtime__suffix");
                    int runtimeCounter = 1;
                    if (cachedRuntime != null)
                    {
                        runtimeCounter = (int)cachedRuntime;
                    }
                    // NumOfItem sets how many items may be chosen. choosingItem_complete casts its
                    // bonus argument to BonusDiscount, matching the object passed here.
                    choosingItem.SetItemSource(listItem.ToList(), bonusDiscount.NumOfItem, this.PromotionName, this.PromotionCode, runtimeCounter, bonusDiscount);
                    choosingItem.SetType((int)bonusDiscount.Type);
                    choosingItem.OnComplete += new ChoosingComplete(choosingItem_complete);
                    this.AddToWizard(choosingItem);
                }
            }
            // The UI refresh runs on every path, including the one that only queued a dialog.
            getUpdateToUI();
        }

        private void choosingItem_complete(object items, bool checkCounter, object bonus)
        {
            dynamic choosingItem = items as System.Dynamic.ExpandoObject;
            List<Common.Promotion.Product> result = choosingItem.Items as List<BriviRen.Common.Promotion.Product>;
            BonusDiscount bonusClass = bonus as BriviRen.Promotion.Models.Bonus.BonusDiscount;
            // The chooser reports the bonus type as a number, which is cast back to BonusType to
            // pick the attribute used for matching.
            BonusType bType = (BonusType)((int)choosingItem.BonusType);
            // Lines without a promotion are the candidates for the chosen options.
            IEnumerable<ItemWrapper> AvailableItem = this.Model.ItemsSource.Where(x => !x.hasPromotion);

            switch (bType)
            {
                // For attribute types, the chosen options carry the attribute value in SKU, so
                // lines are matched on that attribute; choosing option "A" discounts every
                // available line of brand A.
                case BonusType.Bonus_Brand:
                    SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.Brand,
                        y => y.SKU,
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    break;
                case BonusType.Bonus_Department:
                    SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.Department,
                        y => y.SKU,
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    break;
                case BonusType.Bonus_Sub_Department:
                    SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.SubDepartment,
                        y => y.SKU,
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    break;
                case BonusType.Bonus_Class:
                    SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.Class,
                        y => y.SKU,
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    break;
                case BonusType.Bonus_Sub_Class:
                    SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.SubClass,
                        y => y.SKU,
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    break;
                default:
                    // For plain items, when no chosen product carries a sequence, lines are
                    // matched by SKU and one match result is recorded. This SKU path pushes no
                    // selection to the cache. Otherwise lines are matched by sequence number, so
                    // only the exact chosen lines are discounted.
                    if (result.All(x => x.Sequence == 0))
                    {
                        IEnumerable<string> listSKU = result.Select(x => x.SKU);
                        if (AvailableItem.Any(x => listSKU.Contains(x.SKU)))
                        {
                            this.matchAllOther.Add(true);
                        }
                        else
                        {
                            this.matchAllOther.Add(false);
                        }
                        AvailableItem.Where(x => listSKU.Contains(x.SKU)).Distinct().Apply(i => this.StartDiscountBaseItem(i, bonusClass));
                    }
                    else
                    {
                        SelectedAndApply<ItemWrapper, Common.Promotion.Product>(AvailableItem,
                        result,
                        x => x.Sequence.ToString(),
                        y => y.Sequence.ToString(),
                        i => this.StartDiscountBaseItem(i, bonusClass));
                    }
                    break;
            }

            // SplitItemPromotion runs once after all chosen lines have received their promotions.
            SplitItemPromotion();
        }

        private void SelectedAndApply<T, V>(IEnumerable<T> source, IEnumerable<V> target, Func<T, string> sourceSelection, Func<V, string> targetSelection, Action<T> callBack)
            where T : ItemWrapper
        {
            // Keys present on both sides are found by projecting each source line and each chosen
            // entry to a string and intersecting them; line brands [A, B, C] and chosen [B, D]
            // give [B].
            IEnumerable<string> tmpList = source.Select(x => sourceSelection.Invoke(x)).Intersect(target.Select(y => targetSelection.Invoke(y)));
            // Every source line whose key is in the intersection gets the callback, so several
            // lines sharing one brand are all discounted.
            source.Where(x => tmpList.Contains(sourceSelection.Invoke(x))).Apply(x => callBack.Invoke(x));
            BonusModel bonusModel = BonusTaker.CreateBonus();
            // The matched lines are saved under key as a BonusModel product list of SKU and
            // quantity, which DiscountItemsInCombo later reads to skip the chooser. Quantity is
            // cast to int, so a fractional 2.5 is stored as 2.
            bonusModel.setListProduct(source.Where(x => tmpList.Contains(sourceSelection.Invoke(x))).Select(x => new Common.Promotion.Product { SKU = x.SKU, Quantity = (int)x.Quantity }).ToList());
            cache.Push(this.key, bonusModel);
        }

        private void StartDiscountBaseItem(ItemWrapper item, BonusDiscount bonusDiscount)
        {
            // A line with no promotion list gets one, so the sum and the adds below can rely on
            // it.
            if (item.ItemPromotions == null)
            {
                item.ItemPromotions = new List<ItemPromotion>();
            }
            string promoCode = bonusDiscount.PromotionCode;
            string id = bonusDiscount.ID;
            decimal discount = bonusDiscount.Discount;
            // The switch runs once per BonusTime round. The percentage and free cases skip every
            // round after the first, so they add one entry, while cases 2 and 3 add one entry per
            // round.
            for (int time = 0; time < this.Model.BonusTime; time++)
            {
                switch (PromotionUtils.GetDiscountType(bonusDiscount.DiscountType))
                {
                    //percent off
                    case 0:
                        if (time > 0)
                        {
                            continue;
                        }
                        // The percentage entry stores 100 minus the discount, so a discount of 15
                        // stores 85.
                        item.ItemPromotions.Add(new ItemPromotion(promoCode, id, 0, 100 - discount, PromotionType));
                        break;
                    //free
                    case 1:
                        if (time > 0)
                        {
                            continue;
                        }
                        // The free case uses the line's sell price minus the discount.
                        item.ItemPromotions.Add(new ItemPromotion(promoCode, id, item.SellPriceVND - discount, 0, PromotionType));
                        break;
                    //dollar off
                    case 2:
                        // percent_off is 100 minus the DiscountPercent already on the line, with
                        // the sum truncated to int, and it scales the discount. An existing 30
                        // with a discount of 50 gives 70, and then 50 × 70 / 100 = 35.
                        int percent_off = 0;
                        if (item.ItemPromotions != null)
                        {
                            percent_off = 100 - (int)item.ItemPromotions.Sum(m => m.DiscountPercent);
                        }
                        item.ItemPromotions.Add(new ItemPromotion(promoCode, id, 0, (discount * percent_off) / 100, PromotionType));
                        break;
                    //minus point
                    case 3:
                        item.ItemPromotions.Add(new ItemPromotion(promoCode, id, discount, 0, PromotionType));
                        break;
                }
            }
            // The UI is refreshed once per discounted line.
            getUpdateToUI();
        }

        /// <summary>
        /// Reverse Discount item in combo.
        /// </summary>
        /// <param name="p_promotionCode">promotion code ON promotion</param>
        /// <param name="p_bonusID">number series of bonus ON promotion</param>
        /// <param name="p_strItemList">item list ON promotion</param>
        public override void RollbackDiscountItemsInCombo(string p_promotionCode, string p_bonusID, string p_strItemList)
        {

        }
        /// <summary>
        /// Get list after convert.
        /// </summary>
        /// <param name="bonusClass">bonus variable</param>
        /// <returns>template list of item</returns>
        private List<ItemWrapper> GetList(BonusDiscount bonusClass)
        {
            BindableCollection<ItemWrapper> ItemsSources = this.Model.ItemsSource;

            List<ItemWrapper> listResult = new List<ItemWrapper>();
            // Each configured entry's SKU holds the attribute value for the bonus type (brand,
            // department, class and so on), trimmed before it is compared with lines that have no
            // promotion. For item discounts it is compared with the line SKU. A line matched by
            // two entries is added twice, and other bonus types add nothing.
            foreach (Common.Promotion.Product item in bonusClass.ItemsList)
            {
                IEnumerable<ItemWrapper> current = null;
                switch ((int)bonusClass.Type)
                {
                    case (int)BonusType.Bonus_Brand:
                        current = from y in ItemsSources
                              where y.hasPromotion == false && y.Brand != null
                              where item.SKU.Trim().Equals(y.Brand)
                              select y;
                        break;
                    case (int)BonusType.Bonus_Department:
                        current = from y in ItemsSources
                              where y.hasPromotion == false && y.Department != null
                              where item.SKU.Trim().Equals(y.Department)
                              select y;
                        break;
                    case (int)BonusType.Bonus_Sub_Department:
                        current = from y in ItemsSources
                              where y.hasPromotion == false && y.SubDepartment != null
                              where item.SKU.Trim().Equals(y.SubDepartment)
                              select y;
                        break;
                    case (int)BonusType.Bonus_Sub_Class:
                        current = from y in ItemsSources
                              where y.hasPromotion == false && y.SubClass != null
                              where item.SKU.Trim().Equals(y.SubClass)
                              select y;
                        break;
                    case (int)BonusType.Bonus_Class:
                        current = from y in ItemsSources
                              where y.hasPromotion == false && y.Class != null
                              where item.SKU.Trim().Equals(y.Class)
                              select y;
                        break;
                    case (int)BonusType.Bonus_Item_Discount:
                        current = from y in ItemsSources
                                  where y.hasPromotion == false
                                  where y.SKU.Equals(item.SKU.Trim())
                                  select y;
                        break;
                }
                if (current != null)
                {
                    listResult.AddRange(current);
                }
            }
            return listResult;
        }

        public override void RollbackDiscountBaseOnCode(string p_promotionCode, string p_bonusID, int p_nCodeType, string p_strCodeList)
        {
        }
        /// <summary>
        /// This function use to add promotion rule item to list.
        /// </summary>
        /// <param name="id">promotion rule id</param>
        /// <param name="name">name of promotion rule</param>
        public override void AddPromotion(long id, string name)
        {
            if (this.Model != null)
            {
                // The long id is cast to int for the lookup. The rule is converted to a VO and
                // added to the model's confirm list, and ShowConfirmDialog opens the reward dialog
                // only when that list is not empty.
                BriviRen.DBEntity.promotion_rule_tbl promotion = CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>().FindPromotionRuleById((int)id);
                this.Model.AddToListPromotionConfirm(PromotionUtils.ConvertPromotionVO(promotion));
                getUpdateToUI();
            }
        }
        /// <summary>
        /// Calculator earning point.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        /// <param name="test">test method</param>
        public override void ApplyEarningPoint(string json, bool test)
        {
            json = json.Replace('@', '"');
            BonusEarningPoint bonusEarningPoint = JsonConvert.DeserializeObject<BonusEarningPoint>(json);
            EarningpointMethod earningMethod = PromotionUtils.GetEarningMethod(bonusEarningPoint.Expression);
            // The method and the points are handed over as one-entry dictionaries keyed by the
            // current PromotionType, for example {1: method} and {1: 5}.
            Dictionary<int, EarningpointMethod> EarningMethod = new Dictionary<int, EarningpointMethod>();
            EarningMethod.Add(this.PromotionType, earningMethod);
            Dictionary<int, decimal> Earningpoint = new Dictionary<int, decimal>();
            Earningpoint.Add(this.PromotionType, bonusEarningPoint.Discount);
            this.Model.SetCustomerEarningPoint(EarningMethod, Earningpoint);
        }
        /// <summary>
        /// Give free item.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        public override void GetFreeItem(string json)
        {
            GetFreeItem(json, true);//Alway update IUT
        }
        /// <summary>
        /// Give free item.
        /// </summary>
        /// <param name="json">json data of promotion</param>
        /// <param name="dropCalculator">to update sales and IUT</param>
        public override void GetFreeItem(string json, bool dropCalculator)
        {
            json = json.Replace("@", "\"");
            BonusFreeProduct bonusFreeProduct = JsonConvert.DeserializeObject<BonusFreeProduct>(json);
            // Here the key uses the PromotionCode already set on the engine, not the code in the
            // JSON.
            key = this.Model.CustomerID + PromotionCode + "__.__temp";
            bool isFreeItem = !bonusFreeProduct.IsQtyBoxEnabled;//before setting is IsFreeItem the same from model
            BindableCollection<Common.Promotion.Product> listPromoItems = bonusFreeProduct.FreeProductList;
            int qtyBox = bonusFreeProduct.QtyBox;
            if (this.Model.ItemsSource != null)
            {
                //if free item, does not calculator transaction
                if (isFreeItem)
                {
                    // Direct free items are added once per BonusTime round with the first flag
                    // false and no promotion code; only this path writes the promotion log.
                    for (int i = 0; i < this.Model.BonusTime; i++)
                    {
                        listPromoItems.Apply(x =>
                            {
                                AddToList(x, false, null);
                            });
                    }
                    WritePromotionLog();
                }
                else
                {
                    for (int i = 0; i < this.Model.BonusTime; i++)
                    {
                        key = i + this.key;
                        // dropCalculator is forwarded to getFreeItem together with the JSON's
                        // promotion code.
                        getFreeItem(isFreeItem, listPromoItems, qtyBox, false, false, dropCalculator, false, bonusFreeProduct.PromotionCode);
                    }
                }
            }
        }
        public override void ApplyEarningPointForItem(string json, bool test)
        {
            WritePromotionLog();
            json = json.Replace("@", "\"");
            BonusEarningPointForItem bonusEarningPointForItem = JsonConvert.DeserializeObject<BonusEarningPointForItem>(json);
            if (bonusEarningPointForItem != null)
            {
                //set init value
                string earningFormula = GenerateExpression(bonusEarningPointForItem);
                if (PromotionUtils.CheckCollection(bonusEarningPointForItem.ListItem))
                {
                    bonusEarningPointForItem.ListItem.Apply(x =>
                    {
                        x.EarningPointFomular = earningFormula;
                    });
                }
                // DiscountType picks how items are chosen. 0 applies to the configured items
                // directly, 1 opens a chooser over the configured items, and any other value opens
                // a chooser over all sale lines. In both choosers DiscountValue, truncated to int,
                // sets how many may be picked.
                if (bonusEarningPointForItem.DiscountType == 0)
                {
                    AddItemEarningPoint(bonusEarningPointForItem.ListItem);
                }
                else if (bonusEarningPointForItem.DiscountType == 1)
                {
                    ChooseItemForDiscount(PromotionUtils.ConvertToProduct(bonusEarningPointForItem.ListItem), (int)bonusEarningPointForItem.DiscountValue, new ChoosingComplete(choosingItemEarningPointComplete));
                }
                else
                {
                    BindableCollection<ItemWrapper> ItemsSources = this.Model.ItemsSource;
                    // count numbers the options as groups 1, 2, 3 in line order, giving each sale
                    // line its own group.
                    int count = 1;
                    if (ItemsSources != null)
                    {
                        List<Common.Promotion.Product> mento = new List<Common.Promotion.Product>();
                        ItemsSources.Apply(x =>
                        {
                            mento.Add(new Common.Promotion.Product
                            {
                                SKU = x.SKU,
                                ProductName = x.ItemName,
                                Group = (count++).ToString(),
                                EarningPointFomular = earningFormula,
                            });
                        });
                        ChooseItemForDiscount(mento, (int)bonusEarningPointForItem.DiscountValue, new ChoosingComplete(choosingItemEarningPointComplete));
                    }
                }
            }
        }

        /// <summary>
        /// Used directly and from the earning-point chooser callback. Each element that is an Item
        /// records one result in matchAllOther, true when some sale line has its SKU; elements that
        /// are not Items are skipped without recording anything.
        /// </summary>
        public void AddItemEarningPoint(IList list)
        {
            if (PromotionUtils.CheckCollection(list))
            {
                for (int index = 0; index < list.Count; index++)
                {
                    Common.Promotion.Item item = list[index] as Common.Promotion.Item;
                    if (item != null)
                    {
                        var matchedItems = this.Model.ItemsSource.Where(x => x.SKU.Equals(item.ItemCode));
                        if (PromotionUtils.CheckCollection(matchedItems))
                        {
                            this.matchAllOther.Add(true);
                            matchedItems.Apply(x =>
                            {
                                if (x.ItemEarningPoints == null)
                                {
                                    x.ItemEarningPoints = new List<ItemEarningPoint>();
                                }
                                // A line that already holds an entry for this promotion code is
                                // left alone, so repeated runs do not add a second formula.
                                if (!x.ItemEarningPoints.Any(t => !string.IsNullOrEmpty(t.PromotionCode) && t.PromotionCode.Equals(this.PromotionCode)))
                                {
                                    ItemEarningPoint its = new ItemEarningPoint();
                                    its.PromotionCode = this.PromotionCode;
                                    its.Expressions.Add(item.EarningPointFomular);
                                    its.PromotionType = this.PromotionType;
                                    x.ItemEarningPoints.Add(its);
                                }
                            });
                        }
                        else
                        {
                            this.matchAllOther.Add(false);
                        }
                    }
                }
            }
        }

        private string GenerateExpression(BonusEarningPointForItem item)
        {
            string content = string.Empty;
            // Expression 1 multiplies and every other value adds; a Discount of 2 gives "NCP*2" or
            // "NCP+2".
            if (item.Expression == 1)
            {
                content = "NCP*" + item.Discount;
            }
            else
            {
                content = "NCP+" + item.Discount;
            }
            return content;
        }

        public override void ApplyDiscountForItem(string json, bool test)
        {
            WritePromotionLog();
            json = json.Replace("@", "\"");
            BonusDiscountItem discountItem = JsonConvert.DeserializeObject<BonusDiscountItem>(json);
            if (discountItem != null)
            {
                if (discountItem.ListItem != null)
                {
                    // Rule-level settings are copied onto each item: the discount kind, the value
                    // and the 1-based start position.
                    discountItem.ListItem.Apply(x =>
                        {
                            x.DiscountType = discountItem.SelectedDiscoutBy;
                            x.DiscountValue = discountItem.DiscountValue;
                            x.StartDiscountIndex = discountItem.NextItemNo;
                        });
                }
                // SelectedApplyfor 0 discounts from the start position to the last matching line.
                // Otherwise ApplyForValue, truncated to int, lines are discounted from the start
                // position. A null list records nothing.
                if (discountItem.SelectedApplyfor == 0)
                {
                    StartDiscountItem(discountItem.ListItem, 0);
                }
                else
                {
                    StartDiscountItem(discountItem.ListItem, (int)discountItem.ApplyForValue);
                }
            }
        }

        public override void ApplyReferalEarningPoint(string json, bool test)
        {
            WritePromotionLog();
            json = json.Replace("@", "\"");
            BonusReferalEarningPoint bonusReferalEarningPoint = JsonConvert.DeserializeObject<BonusReferalEarningPoint>(json);
            if (bonusReferalEarningPoint != null)
            {
                // This local key shadows the engine's key field; formulas are stored per code and
                // type, for example "P1-1".
                string key = PromotionCode + "-" + PromotionType.ToString();
                if (this.Model.ListEarningPointFormular == null)
                {
                    this.Model.ListEarningPointFormular = new Dictionary<string, string>();
                }
                // The first formula stored for a key wins; later runs with the same code and type
                // leave it unchanged.
                if (!this.Model.ListEarningPointFormular.ContainsKey(key))
                {
                    this.Model.ListEarningPointFormular.Add(key, bonusReferalEarningPoint.DiscountExpression);
                }
            }
        }

        private void StartDiscountItem(IList list, int discountFor)
        {
            if (list != null)
            {
                // This local flag shadows the matchAllOther field and gathers one result for the
                // whole list: true when at least one line received a promotion.
                bool matchAllOther = false;
                for (int index = 0; index < list.Count; index++)
                {
                    Common.Promotion.Item item = list[index] as Common.Promotion.Item;
                    if (item != null)
                    {
                        var SKUitem = this.Model.ItemsSource.Where(x => x.SKU.Equals(item.ItemCode));
                        if (PromotionUtils.CheckCollection(SKUitem))
                        {
                            int count = 0;
                            // The range starts at the 1-based StartDiscountIndex. With discountFor
                            // 0 it runs to the last matching line; otherwise it covers discountFor
                            // lines. Example: five lines of the SKU, start 2 and discountFor 3
                            // give count 4 and indexes 1 to 3, which are the 2nd to 4th lines.
                            if (discountFor == 0)
                            {
                                count = SKUitem.Count();
                            }
                            else
                            {
                                count = item.StartDiscountIndex + discountFor - 1;
                            }
                            for (int i = item.StartDiscountIndex - 1; i < count; i++)
                            {
                                // Positions past the last matching line yield null and are
                                // skipped, so a range longer than the lines present is cut short.
                                ItemWrapper ret = SKUitem.ElementAtOrDefault(i);
                                if (ret != null)
                                {
                                    ItemPromotion promotion = new ItemPromotion();
                                    promotion.PromotionCode = PromotionCode;
                                    // DiscountType 0 sets a percentage; any other value sets an
                                    // amount.
                                    if (item.DiscountType == 0)
                                    {
                                        promotion.DiscountPercent = item.DiscountValue;
                                    }
                                    else
                                    {
                                        promotion.DiscountAmount = item.DiscountValue;
                                    }

                                    if (ret.ItemPromotions == null)
                                    {
                                        ret.ItemPromotions = new List<ItemPromotion>();
                                    }
                                    ret.ItemPromotions.Add(promotion);
                                    matchAllOther = true;
                                }
                            }
                        }
                    }
                }
                this.matchAllOther.Add(matchAllOther);
                getUpdateToUI();
            }
        }

        private void ChooseItemForDiscount(IEnumerable<Common.Promotion.Product> list, int number, ChoosingComplete callback)
        {
            Choosing choosingView = null;

            // The control is created on the UI thread, as in DiscountItemsInCombo. The run counter
            // is fixed at 1 and no bonus object is passed, so callbacks wired here receive none
            // from this call.
            Application.Current.Dispatcher.Invoke(new Action(() => choosingView = new Choosing()));
            choosingView.SetItemSource(list.ToList(), number, PromotionName, PromotionCode, 1, null);
            choosingView.OnComplete += callback;
            AddToWizard(choosingView);
        }

        private void choosingItemDiscountComplete(object items, bool checkCounter, object bonus)
        {
            dynamic choosingItem = items as System.Dynamic.ExpandoObject;
            List<BriviRen.Common.Promotion.Product> result = choosingItem.Items as List<BriviRen.Common.Promotion.Product>;
            if (result != null)
            {
                // discountFor 0 discounts every matching line from each item's start position.
                StartDiscountItem(PromotionUtils.ConvertToItem(result).ToList(), 0);
            }
        }

        private void choosingItemEarningPointComplete(object items, bool checkCounter, object bonus)
        {
            dynamic choosingItem = items as System.Dynamic.ExpandoObject;
            List<BriviRen.Common.Promotion.Product> result = choosingItem.Items as List<BriviRen.Common.Promotion.Product>;
            if (result != null)
            {
                // A selection that is not a List of Product is ignored; otherwise the chosen
                // products become items for AddItemEarningPoint.
                AddItemEarningPoint(PromotionUtils.ConvertToItem(result).ToList());
            }
        }
        /// <summary>
        /// Clean MultiImportVoucher model
        /// </summary>
        public override void ClearAll()
        {
            // Dropping the voucher model makes ShowImportDialog show nothing until a new one is
            // set; closing the wizard and showing results are allowed again.
            MultiImportVoucherModel = null;
            AllowCloseWizard = true;
            ShowDialogSuccess = true;
        }
        /// <summary>
        /// Show Import Dialog
        /// </summary>
        public override void ShowImportDialog()
        {
            MultiImportVoucher userControl;
            // Runs only when a voucher model has been set. The control is built on the UI thread
            // with the sale lines and ValidateUtils.CheckValidVoucher as its validator.
            if (MultiImportVoucherModel != null)
            {
                userControl = null;
                Application.Current.Dispatcher.Invoke(new Action(() => userControl = new MultiImportVoucher(MultiImportVoucherModel, this.Model.ItemsSource,
                    ValidateUtils.CheckValidVoucher)));
                userControl.ApplyClick += new EventHandler<EventArgs>(view_ApplyClick);
                AddToWizard(userControl);
            }
        }

        private void view_ApplyClick(object sender, EventArgs e)
        {
            // EventArgs.Empty carries no selection and is ignored; any other argument is read as
            // MultiImportEventArgs.
            if (e != EventArgs.Empty)
            {
                var items = (e as MultiImportEventArgs).SelectedItems;
                foreach (BriviRen.Common.Promotion.Item item in items)
                {
                    // Rows with no voucher code are skipped.
                    if (!string.IsNullOrEmpty(item.ItemCode))
                    {
                        // Each voucher becomes a one-unit FREEVOUCHER line, with the voucher's UPC
                        // as its name and its code kept in Note. The line is flagged as promoted,
                        // so the discount paths above, which take only lines without a promotion,
                        // leave it alone.
                        ItemWrapper itemWrapper = new ItemWrapper();
                        itemWrapper.Store = BriviRen.Framework.Config.GetInstance.Store.ID;
                        itemWrapper.SKU = "FREEVOUCHER";
                        itemWrapper.Quantity = 1m;
                        itemWrapper.ItemName = item.UPC;
                        itemWrapper.Note = item.ItemCode;
                        itemWrapper.hasPromotion = true;
                        itemWrapper.AvailableQty = 1;
                        itemWrapper.PromotionCode = item.PromotionCode;
                        itemWrapper.PromotionName = item.PromotionName;
                        itemWrapper.MaterialType = itemWrapper.Store;
                        itemWrapper.PromotionType = PromotionType;
                        itemWrapper.ListBA = this.Model.defaultBASelected;
                        // The line is cached under FREEVOUCHER plus the item quantity and group,
                        // and a true flag is cached under the voucher code, before
                        // CatalogUtils.Calculator decides whether the line is added.
                        cache.Push("FREEVOUCHER" + item.ItemQuantity + item.Group + "__.__temp", itemWrapper);
                        cache.Push(itemWrapper.Note + "_voucher_.____suffix", true);//check voucher
                        if (CatalogUtils.Calculator(itemWrapper, item.Group))
                        {
                            Logger.Write("Add free voucher to item sources...", "Promotion");
                            // Only when Calculator returns true is the line appended at the end of
                            // the sale and the model notified.
                            int insertPosition = this.Model.ItemsSource.Count;
                            this.Model.ItemsSource.Insert(insertPosition, itemWrapper);
                            this.Model.NotifyAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show Confirm Dialog
        /// </summary>
        public override void ShowConfirmDialog()
        {
            // A null or empty confirm list opens nothing.
            if (this.Model.ListPromotionConfirm != null && this.Model.ListPromotionConfirm.Any())
            {
                this.Model.Open_RewardDlg();
            }
        }
        /// <summary>
        /// Close wizard
        /// </summary>
        public override void CloseWizard()
        {
            // AllowCloseWizard, which ClearAll resets to true, decides whether the preview's
            // wizard may be closed.
            if (AllowCloseWizard)
            {
                this.Model.GetPreviewModel().CloseWizard();
            }
        }

        private decimal GetGrossSaleByCustomerCode(string customerCode, DateTime fromDate, DateTime toDate)
        {
            decimal amount = default(decimal);
            using (var u = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Sums sub_total over the customer's receipts whose create_date lies within both
                // bounds, inclusive.
                IQueryable<decimal> query = u.sale_receipt_tbl.Where(item =>
                    item.customer_code == customerCode &&
                    item.create_date >= fromDate && item.create_date <= toDate).Select(item => item.sub_total);
                // The Count check returns 0 for a customer with no receipts in the window, instead
                // of summing an empty set, which LINQ to Entities cannot map to a non-nullable
                // decimal.
                if (query != null && query.Count() != 0)
                {
                    amount = query.Sum();
                }
            }
            // Shared connections are closed after the context is disposed, on every call.
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return amount;
        }
    }
}
