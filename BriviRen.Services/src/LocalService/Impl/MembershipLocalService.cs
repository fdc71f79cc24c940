/*
 * Reads membership programs, membership levels, membership history, earning-point history and
 * reward history from the entity context, and writes point totals, level codes and status back.
 * Each query method opens its own context from CALDAVIOCommonServicesProvider.Current and projects
 * rows into VO objects. When nothing matches it returns null, except reward history, which returns
 * an empty list. Most methods call SQLConnectionManager.CloseSharedConnections once the context is
 * disposed. The methods named ...AndStoreCode or ...ByStoreCode first resolve the brand's
 * membership program, take its first entry and look up a level within it.
 * AddOrUpdateMembershipHistory computes the new total and level through GetMembershipData before
 * upserting the customer's history row.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfCustomerService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Services.LocalService.Impl
{
    /// <summary>
    /// Stateless apart from the contexts each method opens, so calls can be made in any order; the
    /// composite methods simply call the single-query ones one after another.
    /// </summary>
    public class MembershipLocalService : IMembershipLocalService
    {
        /// <summary>
        /// Returns every non-deleted membership program whose brand_code equals the brand of the
        /// store in Config.GetInstance.Store. The result depends on that configured brand, and an
        /// empty match yields null rather than an empty array.
        /// </summary>
        public MembershipVO[] GetMembershipByCounterCode(string counterCode)
        {
            MembershipVO[] result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var qry = from m in _db.membership_tbl
                          where m.brand_code.Equals(Config.GetInstance.Store.BrandCode) && m.delete_flag == false
                          select new MembershipVO
                          {
                              MembershipCode = m.membership_code,
                              MembershipName = m.membership_name,
                              PointRuleAmount = m.point_rule_amount,
                              IsGroupByYear = m.group_by_year_flag
                          };

                // Count() and ToArray() each run the query against the database, so a match costs
                // two round trips; the check is what turns an empty result into null.
                if (qry != null && qry.Count() > 0)
                {
                    result = qry.ToArray();
                }
            }

            // Runs after the using block, so the context is already disposed when the shared
            // connections are closed.
            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Returns one history row for the customer, or null. The query has no ordering, so if
        /// several rows share the customer code, the database decides which one FirstOrDefault
        /// picks.
        /// </summary>
        public MembershipHistoryVO GetMembershipHistoryByCustomerCode(string customerCode)
        {
            MembershipHistoryVO result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                var qry = from mh in _db.membership_history_tbl
                          where mh.customer_code == customerCode
                          select new MembershipHistoryVO
                          {
                              MembershipHistoryID = mh.history_id,
                              MembershipLevelCode = mh.membership_level_code,
                              CustomerCode = mh.customer_code,
                              CreatedBy = mh.created_by,
                              EffectedDate = mh.effected_date,
                              ExpiredDate = mh.expired_date,
                              StartDate = (mh.start_date == null) ? mh.effected_date : mh.start_date.Value,
                              PointsStartDate = (mh.points_start_date == null) ? mh.effected_date : mh.points_start_date.Value,
                              Point = mh.points,
                              Status = mh.status,
                              NextUpPoints = (mh.next_up_points == null) ? 0 : mh.next_up_points.Value,
                              NextLevel = mh.next_level,
                              ExpiredPoints = mh.expired_points,
                              EarningPoints = (mh.earning_points == null) ? 0 : mh.earning_points.Value
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Returns the highest non-deleted level in program mCode whose start_points is at or below
        /// point. With levels starting at 0, 500 and 2000, a point value of 750 keeps the 0 and 500
        /// rows, sorts them descending, and returns the 500 level. A point value below every
        /// start_points returns null.
        /// </summary>
        public MembershipLevelVO GetMembershipLevelByPoint(decimal point, string mCode)
        {
            MembershipLevelVO result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var db = _db.membership_level_tbl;

                var levels = from ml in db
                           where ml.membership_code == mCode
                               && ml.start_points <= (decimal?)point
                               && ml.delete_flag == false
                           orderby ml.start_points descending
                           select ml;

                var qry = from ml in levels
                          select new MembershipLevelVO
                          {
                              MembershipLevelID = ml.membership_level_id,
                              LevelCode = ml.level_code,
                              LevelName = ml.level_name,
                              StarPoint = ml.start_points,
                              ExpireDuration = (int?)ml.expire_duration
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Returns the lowest level strictly above point. With starts 0, 500 and 2000, a point
        /// value of 750 returns the 2000 level, and so does 500, because the comparison is strict.
        /// A value of 2000 or more returns null, since there is no higher level.
        /// </summary>
        public MembershipLevelVO GetNextMembershipLevelByPoint(decimal point, string mCode)
        {
            MembershipLevelVO result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var db = _db.membership_level_tbl;

                var levels = from ml in db
                           where ml.membership_code == mCode
                               && ml.start_points > (decimal?)point
                               && ml.delete_flag == false
                           orderby ml.start_points
                           select ml;

                var qry = from ml in levels
                          select new MembershipLevelVO
                          {
                              MembershipLevelID = ml.membership_level_id,
                              LevelCode = ml.level_code,
                              LevelName = ml.level_name,
                              StarPoint = ml.start_points,
                              ExpireDuration = (int?)ml.expire_duration
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Exact lookup of one non-deleted level by its code within program mCode; FirstOrDefault
        /// takes the first row if the code repeats.
        /// </summary>
        public MembershipLevelVO GetMembershipLevelByLevelCode(string levelCode, string mCode)
        {
            MembershipLevelVO result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                var levels = from ml in _db.membership_level_tbl
                           where ml.membership_code == mCode
                               && ml.level_code == levelCode
                               && ml.delete_flag == false
                           select ml;

                var qry = from ml in levels
                          select new MembershipLevelVO
                          {
                              MembershipLevelID = ml.membership_level_id,
                              LevelCode = ml.level_code,
                              LevelName = ml.level_name,
                              StarPoint = ml.start_points,
                              ExpireDuration = (int?)ml.expire_duration
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Lists all non-deleted levels of the program, highest start_points first.
        /// GetMembershipData depends on this descending order to stop at the first level the
        /// customer qualifies for.
        /// </summary>
        public MembershipLevelVO[] GetMembershipLevelByMemebershipCode(string mCode)
        {
            MembershipLevelVO[] result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                var levels = from ml in _db.membership_level_tbl
                           where ml.membership_code == mCode
                               && ml.delete_flag == false
                           orderby ml.start_points descending
                           select ml;

                var qry = from ml in levels
                          select new MembershipLevelVO
                          {
                              MembershipLevelID = ml.membership_level_id,
                              LevelCode = ml.level_code,
                              LevelName = ml.level_name,
                              StarPoint = ml.start_points,
                              ExpireDuration = (int?)ml.expire_duration
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.ToArray();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Composite lookup: it resolves the brand's programs, uses only membership[0] (the program
        /// query has no ordering), and returns the level reached by point in that program. The
        /// level projection does not fill MembershipName or IsGroupByYear, so they are copied from
        /// the program. The method returns null when there is no program or no level qualifies.
        /// </summary>
        public MembershipLevelVO GetMembershipLevelByPointAndStoreCode(decimal point, string counterCode)
        {
            MembershipLevelVO result = null;

            var membership = this.GetMembershipByCounterCode(counterCode);

            if (membership != null && membership.Count() > 0)
            {
                var mCode = membership[0].MembershipCode;
                result = this.GetMembershipLevelByPoint(point, mCode);
                if (result != null)
                {
                    result.MembershipName = membership[0].MembershipName;
                    result.IsGroupByYear = membership[0].IsGroupByYear;
                }
            }

            return result;
        }

        /// <summary>
        /// Same chain as GetMembershipLevelByPointAndStoreCode, but it finds the next level above
        /// point, so a customer already at the top level gets null.
        /// </summary>
        public MembershipLevelVO GetNextMembershipLevelByPointAndStoreCode(decimal point, string counterCode)
        {
            MembershipLevelVO result = null;

            var membership = this.GetMembershipByCounterCode(counterCode);

            if (membership != null && membership.Count() > 0)
            {
                var mCode = membership[0].MembershipCode;
                result = this.GetNextMembershipLevelByPoint(point, mCode);
                if (result != null)
                {
                    result.MembershipName = membership[0].MembershipName;
                    result.IsGroupByYear = membership[0].IsGroupByYear;
                }
            }

            return result;
        }

        /// <summary>
        /// Same chain with an exact level-code match in the first program of the brand.
        /// </summary>
        public MembershipLevelVO GetMembershipLevelByLevelCodeAndStoreCode(string levelCode, string counterCode)
        {
            MembershipLevelVO result = null;

            var membership = this.GetMembershipByCounterCode(counterCode);

            if (membership != null && membership.Count() > 0)
            {
                var mCode = membership[0].MembershipCode;
                result = this.GetMembershipLevelByLevelCode(levelCode, mCode);
                if (result != null)
                {
                    result.MembershipName = membership[0].MembershipName;
                    result.IsGroupByYear = membership[0].IsGroupByYear;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the non-deleted level with the smallest start_points, which is the entry level
        /// of the program, or null if the program has no levels.
        /// </summary>
        public MembershipLevelVO GetMinMembershipLevelByMembershipCode(string mCode)
        {
            MembershipLevelVO result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                var levels = from ml in _db.membership_level_tbl
                           where ml.membership_code == mCode
                               && ml.delete_flag == false
                           orderby ml.start_points
                           select ml;

                var qry = from ml in levels
                          select new MembershipLevelVO
                          {
                              MembershipLevelID = ml.membership_level_id,
                              LevelCode = ml.level_code,
                              LevelName = ml.level_name,
                              StarPoint = ml.start_points,
                              ExpireDuration = (int?)ml.expire_duration
                          };

                if (qry != null && qry.Count() > 0)
                {
                    result = qry.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Returns the entry level of the brand's first program. Unlike the other store-code
        /// methods, it also copies PointRuleAmount from the program.
        /// </summary>
        public MembershipLevelVO GetMinMembershipLevelByStoreCode(string storeCode)
        {
            MembershipLevelVO result = null;

            var membership = this.GetMembershipByCounterCode(storeCode);

            if (membership != null && membership.Count() > 0)
            {
                var mCode = membership[0].MembershipCode;
                result = this.GetMinMembershipLevelByMembershipCode(mCode);
                if (result != null)
                {
                    result.MembershipName = membership[0].MembershipName;
                    result.PointRuleAmount = membership[0].PointRuleAmount;
                    result.IsGroupByYear = membership[0].IsGroupByYear;
                }
            }

            return result;
        }

        /// <summary>
        /// Upserts the customer's membership history. GetMembershipData runs first and opens its
        /// own contexts, so the new totals are computed before this context loads the row to
        /// change. Only created_by, customer_code, membership_level_code, points, update_date and
        /// effected_date are written. Any other column keeps its stored value on an existing row.
        /// </summary>
        public void AddOrUpdateMembershipHistory(earningPointHistoryVO vo)
        {
            var membershipHistory = this.GetMembershipData(vo);

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                bool isInsert = false;

                var db = _db.membership_history_tbl;

                // Matches on customer code alone and takes the first row, the same way
                // GetMembershipHistoryByCustomerCode reads it, so the row read and the row written
                // match when there is one row per customer.
                membership_history_tbl model = db.Where(m => m.customer_code == membershipHistory.CustomerCode).FirstOrDefault();

                if (model == null)
                {
                    model = new membership_history_tbl();
                    isInsert = true;
                }

                model.created_by = membershipHistory.CreatedBy;
                model.customer_code = membershipHistory.CustomerCode;
                model.membership_level_code = membershipHistory.MembershipLevelCode;
                model.points = membershipHistory.Point;
                model.update_date = membershipHistory.UpdateDate;
                model.effected_date = membershipHistory.EffectedDate;

                if (isInsert)
                {
                    // Only a new entity needs Add; an existing row is tracked by the context, and
                    // SaveChanges persists the property changes made above.
                    db.Add(model);
                }

                _db.SaveChanges();
            }
        }

        /// <summary>
        /// Builds the updated history for an earning event. If the brand has no program, the
        /// existing history (or null) is returned untouched. A new customer starts with Point equal
        /// to vo.value, Status 1 and CreatedBy "System". An existing customer has vo.value added to
        /// Point. Both dates are set to now in either case.
        /// </summary>
        private MembershipHistoryVO GetMembershipData(earningPointHistoryVO vo)
        {
            var membership = this.GetMembershipByCounterCode(vo.storeCode);
            var membershipHistory = this.GetMembershipHistoryByCustomerCode(vo.customerCode);

            if (membership != null && membership.Count() > 0)
            {
                if (membershipHistory == null)
                {
                    membershipHistory = new MembershipHistoryVO();

                    membershipHistory.CustomerCode = vo.customerCode;
                    membershipHistory.CreatedBy = "System";
                    membershipHistory.Point = vo.value;
                    membershipHistory.Status = 1;
                    membershipHistory.EffectedDate = DateTime.Now;
                    membershipHistory.UpdateDate = DateTime.Now;
                }
                else
                {
                    membershipHistory.Point += vo.value;
                    membershipHistory.UpdateDate = DateTime.Now;
                    membershipHistory.EffectedDate = DateTime.Now;
                }

                // The level is re-evaluated only for a positive earning. A zero or negative value
                // changes the total but leaves the level code as it was.
                if (vo.value > 0)
                {
                    var membershipLevels = this.GetMembershipLevelByMemebershipCode(membership[0].MembershipCode);

                    if (membershipLevels != null && membershipLevels.Count() > 0)
                    {
                        var levelCode = membershipHistory.MembershipLevelCode;
                        var point = membershipHistory.Point;

                        // Walks levels from highest to lowest and stops at the customer's current
                        // level or at the first level whose StarPoint the total reaches, whichever
                        // comes first. Reaching the current level first means the level can only
                        // go up. With levels GOLD 2000, SILVER 500 and BASIC 0: current SILVER
                        // with 2100 points becomes GOLD; current GOLD with 300 stays GOLD; a new
                        // customer with 600 becomes SILVER.
                        foreach (var ml in membershipLevels)
                        {
                            if (ml.LevelCode.Equals(levelCode))
                            {
                                break;
                            }

                            if (point >= ml.StarPoint)
                            {
                                levelCode = ml.LevelCode;
                                break;
                            }
                        }

                        // Writes the level back only when the loop picked a different code;
                        // string.Equals treats two nulls as equal.
                        if (!string.Equals(levelCode, membershipHistory.MembershipLevelCode))
                        {
                            membershipHistory.MembershipLevelCode = levelCode;
                        }
                    }
                }
            }
            return membershipHistory;
        }

        /// <summary>
        /// Maps every earning-point row recorded against the document number. With isReturn set,
        /// each value is negated and a null value stays null, so a returned receipt of 120 points
        /// yields -120. The method returns null when no row matches.
        /// </summary>
        public EarningPointHistoryVO[] GetEarningPointHistoryByReceiptNumber(string receiptNumber, bool isReturn = false)
        {
            EarningPointHistoryVO[] result = null;

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var qry = from ep in _db.earning_point_history_tbl
                          where ep.ref_doc_number.Equals(receiptNumber)
                          select ep;

                if (qry != null && qry.Count() > 0)
                {
                    var items = new List<EarningPointHistoryVO>();
                    EarningPointHistoryVO item;
                    foreach (var ep in qry)
                    {
                        item = new EarningPointHistoryVO();
                        item.StoreCode = ep.store_code;
                        item.CustomerCode = ep.customer_code;
                        if (isReturn)
                        {
                            item.PointValue = ep.value == null ? (decimal?)null : -ep.value;
                        }
                        else
                        {
                            item.PointValue = ep.value;
                        }

                        // Narrowing cast of earning_type to sbyte for the VO.
                        item.EarningType = (sbyte)ep.earning_type;
                        item.LevelCode = ep.level_code;
                        item.CreateDate = ep.created_date;
                        item.UpdateDate = ep.update_date;

                        items.Add(item);
                    }

                    result = items.ToArray();
                }
            }

            SQLConnectionManager.CloseSharedConnections();

            return result;
        }

        /// <summary>
        /// Sets the level code on the first history row of the customer and saves. When the
        /// customer has no row, nothing is written and no error is raised.
        /// </summary>
        public void UpdateMembershipLevel(string customerCode, string levelCode)
        {
            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var histories = from mh in _db.membership_history_tbl
                           where mh.customer_code == customerCode
                           select mh;

                if (histories != null && histories.Count() > 0)
                {
                    var mh = histories.FirstOrDefault();

                    mh.membership_level_code = levelCode;

                    _db.SaveChanges();
                }
            }

            SQLConnectionManager.CloseSharedConnections();
        }

        /// <summary>
        /// Maps reward rows for the receipt into a list, which is empty rather than null when
        /// nothing matches.
        /// </summary>
        public List<RewardHistoryVO> GetRewardHistoryByReceiptNumber(string receiptNumber, bool isReturn = false)
        {
            List<RewardHistoryVO> items = new List<RewardHistoryVO>();

            using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var qry = from rh in _db.reward_history_tbl
                          where rh.receipt_number.Equals(receiptNumber)
                          select rh;

                if (qry.Any())
                {
                    RewardHistoryVO item = null;
                    foreach (var rh in qry)
                    {
                        item = new RewardHistoryVO();
                        item.CustomerCode = rh.customer_code;
                        item.RefCustomerCode = rh.ref_customer_code;
                        // For a return, the points are negated and ReceiptNumber is left unset.
                        // Otherwise the receipt number and the points are copied as stored.
                        if (isReturn)
                        {
                            // The .Value calls require points, create_date and update_date to be
                            // set; a null in any of them throws InvalidOperationException. A null
                            // reward_status is instead read as 1.
                            item.Points = -rh.points.Value;
                        }
                        else
                        {
                            item.ReceiptNumber = rh.receipt_number;
                            item.Points = rh.points.Value;
                        }
                        item.RewardStatus = rh.reward_status.HasValue ? rh.reward_status.Value : (sbyte)1;
                        item.CreateDate = rh.create_date.Value;
                        item.UpdateDate = rh.update_date.Value;

                        items.Add(item);
                    }
                }
            }

            SQLConnectionManager.CloseSharedConnections();
            return items;
        }

        /// <summary>
        /// Marks every history row of the customer with status 0 instead of removing it, so readers
        /// still find the rows. The method returns true when nothing matched as well. Any exception
        /// goes to the Enterprise Library exception policy "General", and the method returns false.
        /// </summary>
        public bool DeleteMembershipHistory(string customerCode)
        {
            try
            {
                using (var _db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var histories = from mh in _db.membership_history_tbl
                               where mh.customer_code == customerCode
                               select mh;

                    if (histories != null && histories.Count() > 0)
                    {
                        // ToArray loads all matching rows before any is changed, so the loop
                        // iterates a fixed array rather than the live query.
                        foreach (var mh in histories.ToArray())
                        {
                            mh.status = 0;
                        }

                        _db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                return false;
            }

            return true;
        }
    }
}
