/*
 * Reads and writes promotion_rule_tbl rows, plus one category_tbl lookup, through an RmsEntities
 * context taken from CALDAVIOCommonServicesProvider.Current. Each database method opens its own
 * context in a using block and calls SQLConnectionManager.CloseSharedConnections. The rule-listing
 * methods share one filter: not deleted, the current time strictly between start_date and
 * end_date, on_store containing the configured store ID, and status 1. They differ only in the
 * promotion_type they require, and they return null rather than an empty list when nothing
 * matches. DeletePromotionRule loads the row through FindPromotionRuleById and removes it in a
 * second context. Voucher codes join the tail of a sequence ID to random uppercase letters from a
 * cryptographic generator.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.Cryptography;
using BriviRen.DBEntity;
using BriviRen.Framework;

namespace BriviRen.Services.LocalService.Impl
{
    public class PromotionLocalService : IPromotionLocalService
    {
        /// <summary>
        /// Returns null when no rule has this id; any row found is returned after its context is
        /// disposed, which is why DeletePromotionRule must attach it again.
        /// </summary>
        public promotion_rule_tbl FindPromotionRuleById(int id)
        {
            promotion_rule_tbl promotionRule = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                promotionRule = caldavioEntities.promotion_rule_tbl.Where(x => x.promotion_rule_id == id).FirstOrDefault();
            }
            SQLConnectionManager.CloseSharedConnections();
            return promotionRule;
        }

        /// <summary>
        /// No promotion_type filter here, so every active rule for the store is listed whatever its
        /// type.
        /// </summary>
        public List<promotion_rule_tbl> FindAllPromotionRules()
        {
            List<promotion_rule_tbl> result = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The time is read once, so every row is compared with the same instant; both
                // bounds are exclusive, so a rule whose start_date equals now is left out.
                var calcTime = DateTime.Now;
                var calcResult = caldavioEntities.promotion_rule_tbl.Where(x => x.delete_flag == false &&
                                                                            (x.start_date < calcTime && calcTime < x.end_date) &&
                                                                            x.on_store.Contains(Config.GetInstance.Store.ID) &&
                                                                            x.status == 1);
                // With zero matching rows, result stays null, so callers must check for null and
                // not just for an empty list.
                if (calcResult.Count() > 0)
                {
                    result = calcResult.ToList();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Same filter as FindAllPromotionRules restricted to promotion_type 0;
        /// SearchAvaiableItem(0) gives the same rows.
        /// </summary>
        public List<promotion_rule_tbl> FindAvaiablePromotionRules()
        {
            List<promotion_rule_tbl> result = null;            
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var calcTime = DateTime.Now;
                var calcResult = caldavioEntities.promotion_rule_tbl.Where(x => x.delete_flag == false &&
                                                                           (x.start_date < calcTime && calcTime < x.end_date) && 
                                                                           x.promotion_type == 0 &&
                                                                           x.on_store.Contains(Config.GetInstance.Store.ID) &&
                                                                           x.status == 1);
                if (calcResult.Count() > 0)
                {
                    result = calcResult.ToList();
                }
                
            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Generalises the typed finders: passing 0 or 1 gives the same rows as
        /// FindAvaiablePromotionRules or FindAvaiableCRMPromotionRules.
        /// </summary>
        public List<promotion_rule_tbl> SearchAvaiableItem(int type)
        {
            List<promotion_rule_tbl> result = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var calcTime = DateTime.Now;
                var calcResult = caldavioEntities.promotion_rule_tbl.Where(x => x.delete_flag == false &&
                                                                           (x.start_date < calcTime && calcTime < x.end_date) &&
                                                                           x.promotion_type == type &&
                                                                           x.on_store.Contains(Config.GetInstance.Store.ID) &&
                                                                           x.status == 1);
                if (calcResult.Count() > 0)
                {
                    result = calcResult.ToList();
                }

            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Same filter restricted to promotion_type 1.
        /// </summary>
        public List<promotion_rule_tbl> FindAvaiableCRMPromotionRules()
        {
            List<promotion_rule_tbl> result = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var calcTime = DateTime.Now;
                var calcResult = caldavioEntities.promotion_rule_tbl.Where(x => x.delete_flag == false &&
                                                                           (x.start_date < calcTime && calcTime < x.end_date) &&
                                                                           x.promotion_type == 1 &&
                                                                           x.on_store.Contains(Config.GetInstance.Store.ID) &&
                                                                           x.status == 1);
                if (calcResult.Count() > 0)
                {
                    result = calcResult.ToList();
                }

            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        public void AddPromotionRule(promotion_rule_tbl promotionRule)
        {
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The rule is only inserted when SaveChanges runs; nothing is written before that
                // call.
                caldavioEntities.promotion_rule_tbl.Add(promotionRule);
                caldavioEntities.SaveChanges();
            }
            SQLConnectionManager.CloseSharedConnections();
        }


        /// <summary>
        /// A missing id returns silently, so deleting twice is harmless.
        /// </summary>
        public void DeletePromotionRule(int promotionId)
        {
                var calcTran = FindPromotionRuleById(promotionId);
                if (calcTran == null)
                {
                    return;
                }
                using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // The entity came from the context disposed inside FindPromotionRuleById, so
                    // it must be attached here; Remove on an entity the new context does not track
                    // would throw.
                    caldavioEntities.promotion_rule_tbl.Attach(calcTran);
                    caldavioEntities.promotion_rule_tbl.Remove(calcTran);
                caldavioEntities.SaveChanges();
                }
                SQLConnectionManager.CloseSharedConnections();
        }

        /// <summary>
        /// Returns category rows whose category_class is exactly "SOURCE_ORIGIN".
        /// </summary>
        public List<category_tbl> GetAllSourceOrigin()
        {
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var source = caldavioEntities.category_tbl.Where(c => c.category_class.Equals("SOURCE_ORIGIN"));
                SQLConnectionManager.CloseSharedConnections();
                if (source != null)
                {
                    // The query runs here at ToList, still inside the using block, after
                    // CloseSharedConnections has been called.
                    return source.ToList();
                }                
                return null;
            }
        }

        /// <summary>
        /// Looks up a rule by coupon code and returns its promotion_type, or 0 when no rule has
        /// that code; if several match, the first row returned decides.
        /// </summary>
        public int GetPromotionTypeByCode(string promotionCode)
        {
            int promotionType = 0;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                //Check condition 
                var promotionResutl = caldavioEntities.promotion_rule_tbl.Where(pr => pr.coupon_code.Equals(promotionCode))
                                           .Select(pr => pr.promotion_type);
                //If the promotion exist then send the result
                if (promotionResutl != null)
                {
                    // When no row matches, FirstOrDefault yields null or 0, and promotionType
                    // stays 0 in either case.
                    int? result = promotionResutl.FirstOrDefault();
                    if (result.HasValue && result.HasValue)
                    {
                        promotionType = result.Value;
                    }
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return promotionType;
        }

        /// <summary>
        /// Substring(2) drops the first two characters, so "AB12345" becomes "12345" followed by
        /// the random letters; an ID shorter than two characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GenerateVoucherCode(string sequenceID)
        {
            //always get the end characters of sequenceid
            return sequenceID.Substring(2) +
                RandomString(Constants.VOUCHER_AUTO_GENERATE_AUTOTEXT_LENGHT);
        }

        /// <summary>
        /// Picks each of the length characters independently from the 26 uppercase letters; a
        /// length of 0 gives an empty string.
        /// </summary>
        private String RandomString(int length)
        {
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ", length)
                    .Select(s => s[NextIndex(random, s.Length)]).ToArray());
            }
        }

        private static int NextIndex(RandomNumberGenerator random, int maxValue)
        {
            byte[] buffer = new byte[4];
            random.GetBytes(buffer);
            // Four random bytes are read as an unsigned int and reduced modulo maxValue, e.g. a
            // value of 30 with maxValue 26 gives index 4, which is 'E'.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
        }
    }
}
