/*
 * Maps a customer sync package, read from XML under a Sync root, onto database rows and commits
 * it. CustomerUpdateTables holds one ArrayList per table type. DoUpdateToDatabase walks those
 * lists in a fixed order inside one transaction scope, handing each to the inherited UpdateTable,
 * in most cases together with a callback that writes related rows. CustomerTbl carries one
 * customer record: GetQuery finds its row by customer code, CopyTo copies changed fields into that
 * row and reports whether anything changed, and ExtractMembershipHistory fills a membership
 * history row from the same record. CustomerExtraInfo and its consent types end up as JSON text in
 * the customer row.
 */
#region

using System;
using System.Collections;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using System.Xml.Serialization;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Synchronizer.SyncTables.Tables;
using BriviRen.WSProxy.WcfSyncService;
using Newtonsoft.Json;

#endregion

namespace BriviRen.Synchronizer.Serialization.Tables
{
    #region Root Container

    /// <summary>
    /// Container for the deserialized lists. Each ArrayList is typed for XmlSerializer through
    /// XmlArrayItem, so children of each wrapper element become objects of the named type. Every
    /// list starts empty rather than null, so a package that lacks an element still passes the
    /// Count checks in DoUpdateToDatabase and that table is skipped.
    /// </summary>
    [Serializable]
    public class CustomerUpdateTables
    {
        [XmlArray("MemberCardTbls")]
        [XmlArrayItem("MemberCardTbl", typeof(MemberCardTbl))]
        public ArrayList MemberCardTbls = new ArrayList();

        [XmlArray("CustomerTbls")]
        [XmlArrayItem("CustomerTbl", typeof(CustomerTbl))]
        public ArrayList CustomerTbls = new ArrayList();

        /// <summary>
        /// Declared after CustomerTbls, yet DoUpdateToDatabase commits memberships before
        /// customers. Field order here only sets the order in which XmlSerializer writes the
        /// arrays, not the commit order.
        /// </summary>
        [XmlArray("MembershipTbls")]
        [XmlArrayItem("MembershipTbl", typeof(MembershipTbl))]
        public ArrayList MembershipTbls = new ArrayList();

        [XmlArray("MembershipHistoryTbls")]
        [XmlArrayItem("MembershipHistoryTbl", typeof(MembershipHistoryTbl))]
        public ArrayList MembershipHistoryTbls = new ArrayList();

        [XmlArray("EarningPointHistoryTbls")]
        [XmlArrayItem("EarningPointHistoryTbl", typeof(EarningPointHistoryTbl))]
        public ArrayList EarningPointHistoryTbls = new ArrayList();

        [XmlArray("RewardHistoryTbls")]
        [XmlArrayItem("RewardHistoryTbl", typeof(RewardHistoryTbl))]
        public ArrayList RewardHistoryTbls = new ArrayList();

        [XmlArray("FeedbackTbls")]
        [XmlArrayItem("FeedbackTbl", typeof(FeedbackTbl))]
        public ArrayList FeedbackTbls = new ArrayList();
    }

    #endregion

    #region XML ROOT (Sync)

    /// <summary>
    /// Root object of the package: a Sync element with an empty namespace deserializes into this
    /// type. The tables it commits are read from the inherited tables member, whose lists are those
    /// of CustomerUpdateTables.
    /// </summary>
    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class CustomerUpdate : TableUpdate<CustomerUpdateTables>, ITableUpdate
    {
        /// <summary>
        /// Callback handed to the membership_tbl update, taking one entity row and its mapped
        /// record. It commits the record's nested MembershipLevelTbls into membership_level_tbl
        /// through the same UpdateTable routine. The integer it returns is discarded, so it never
        /// changes nResult in DoUpdateToDatabase.
        /// </summary>
        public void OnUpdateMembershipRecord(membership_tbl dbObj, MembershipTbl mapObj, LogSyncInfo logSyncReport,
            bool bUpdateExiting,
            RmsEntities p_Entity)
        {
            // A fresh null lastDownload goes into the nested call by ref, so anything that call
            // writes there stays local and never reaches the infLastUpdate that DoUpdateToDatabase
            // passes around.
            lastDownload lastUpdate = null;
            UpdateTable<membership_level_tbl, MembershipLevelTbl>(mapObj.MembershipLevelTbls,
                p_Entity.membership_level_tbl, "membership_level_tbl", null, null,
                ref lastUpdate, logSyncReport, p_Entity);
        }


        public void OnUpdateMembershipHistoryRecord(membership_history_tbl dbObj, MembershipHistoryTbl mapObj,
            LogSyncInfo logSyncReport,
            bool bUpdateExiting,
            RmsEntities p_Entity)
        {
        }

        /// <summary>
        /// Callback for the customer_tbl update, keeping one membership history row per customer
        /// code in step with the incoming record. A blank levelCode leaves history untouched.
        /// Otherwise the first matching row is refreshed, or a new one is created, by
        /// ExtractMembershipHistory. Changes are saved at once on the context that is passed in.
        /// </summary>
        public void OnCommitCustomer(customer_tbl dbObj, CustomerTbl mapObj, LogSyncInfo logSyncReport,
            bool bUpdateExiting, RmsEntities p_Entity)
        {
            DbSet<membership_history_tbl> dbSet = p_Entity.membership_history_tbl;
            // history is a deferred IQueryable, so each Count() and FirstOrDefault() below sends
            // its own query; rows added to the DbSet before SaveChanges are not seen by it.
            var history =
                dbSet.Where(tbl => tbl.customer_code == mapObj.customerCode);
            membership_history_tbl historyObject = null;

            if (!string.IsNullOrWhiteSpace(mapObj.levelCode))
            {
                // When several history rows share the customer code, only one is refreshed. The
                // query has no ordering, so which one is picked is left to the database.
                if (history.Count() > 0)
                {
                    historyObject = history.FirstOrDefault();
                    mapObj.ExtractMembershipHistory(historyObject);
                }
                else
                {
                    // New row: ExtractMembershipHistory fills it before Add, and SaveChanges
                    // further down inserts it.
                    historyObject = new membership_history_tbl();
                    mapObj.ExtractMembershipHistory(historyObject);
                    dbSet.Add(historyObject);
                }
            }

            if (string.IsNullOrWhiteSpace(mapObj.levelCode) && history.Count() > 0 && null != historyObject)
            {
                historyObject.status = 0;
            }

            // Runs on the context the caller passed in. Inside DoUpdateToDatabase that connection
            // enlists in the ambient TransactionScope, so these writes roll back if the scope
            // never completes.
            p_Entity.SaveChanges();
        }

        /// <summary>
        /// Callback for the reward_history_tbl update that replaces the reward's link rows
        /// wholesale. Existing links for rewardNumber are deleted, then one link is added per entry
        /// of usedInfo. Example: rewardNumber R1 with usedInfo [A, B] leaves exactly the rows (R1,
        /// A) and (R1, B), whatever links R1 had before.
        /// </summary>
        public void OnCommitRewardHistory(reward_history_tbl dbObj, RewardHistoryTbl mapObj, LogSyncInfo logSyncReport,
            bool bUpdateExiting, RmsEntities p_Entity)
        {
            DbSet<reward_link_tbl> dbSet = p_Entity.reward_link_tbl;
            // ExecuteSqlCommand runs the DELETE straight away rather than at SaveChanges, and
            // turns the {0} placeholder into a command parameter bound to rewardNumber.
            String sqlCmd = "DELETE FROM reward_link_tbl";
            sqlCmd += " WHERE reward_number = {0} ;";
            p_Entity.Database.ExecuteSqlCommand(sqlCmd, mapObj.rewardNumber);

            // A null or empty usedInfo skips the loop, so the reward just ends up with no links.
            // The loop adds a row for every entry without checking for repeats.
            if (null != mapObj.usedInfo && mapObj.usedInfo.Count > 0)
                foreach (string usedRewardNumber in mapObj.usedInfo)
                {
                    var rewardLink = new reward_link_tbl();
                    rewardLink.reward_number = mapObj.rewardNumber;
                    rewardLink.used_reward_number = usedRewardNumber;
                    rewardLink.delete_flag = false;
                    // Link rows get the local clock time, unlike customer rows, which take
                    // LastUpdateDate.
                    rewardLink.update_date = DateTime.Now;
                    dbSet.Add(rewardLink);
                }

            p_Entity.SaveChanges();
        }


        public void OnCommitEarningPoinHistory(earning_point_history_tbl dbObj, EarningPointHistoryTbl mapObj,
            LogSyncInfo logSyncReport,
            bool bUpdateExiting, RmsEntities p_Entity)
        {
        }

        /// <summary>
        /// Commits every non-empty list in a fixed order: member cards, memberships, customers,
        /// earning points, reward history, then feedback. All of it runs in one new transaction on
        /// one context, which is disposed at the end. infLastUpdate is threaded by ref through each
        /// UpdateTable call. The first non-zero result from UpdateTable skips every later table and
        /// is returned, and 0 means every attempted table returned 0.
        /// </summary>
        public int DoUpdateToDatabase(ref lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            // Doubles as the gate for each step: only while it stays 0 does the next table run.
            var nResult = 0;
            LogUtil.WriteLog("BEGIN - Enter committing data of 'CUSTOMER' module to database", LogCategory.General,
                TraceEventType.Information);
            using (var entitydb = DBEntities)
            {
                // RequiresNew starts a transaction of its own, even when the caller already has an
                // ambient one. If the work runs past twenty minutes, the transaction is aborted.
                using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew,
                    TimeSpan.FromMinutes(20)))
                {
                    /////// update member card
                    if (nResult == 0 && tables.MemberCardTbls.Count > 0)
                        nResult = UpdateTable<member_card_tbl, MemberCardTbl>(tables.MemberCardTbls,
                            entitydb.member_card_tbl, "member_card_tbl",
                            null, null,
                            ref infLastUpdate, logSyncReport, entitydb);
                    ////// update membership
                    if (nResult == 0 && tables.MembershipTbls.Count > 0)
                        nResult = UpdateTable<membership_tbl, MembershipTbl>(tables.MembershipTbls,
                            entitydb.membership_tbl, "membership_tbl",
                            null,
                            OnUpdateMembershipRecord,
                            ref infLastUpdate, logSyncReport, entitydb);
                    ////// update customer
                    if (nResult == 0 && tables.CustomerTbls.Count > 0)
                        nResult = UpdateTable<customer_tbl, CustomerTbl>(tables.CustomerTbls, entitydb.customer_tbl,
                            "customer_tbl", null,
                            OnCommitCustomer,
                            ref infLastUpdate, logSyncReport, entitydb);
                    ////// earning point
                    if (nResult == 0 && tables.EarningPointHistoryTbls.Count > 0)
                        nResult = UpdateTable<earning_point_history_tbl, EarningPointHistoryTbl>(
                            tables.EarningPointHistoryTbls, entitydb.earning_point_history_tbl,
                            "earning_point_history_tbl", null,
                            OnCommitEarningPoinHistory,
                            ref infLastUpdate, logSyncReport, entitydb);

                    ////// reward history
                    if (nResult == 0 && tables.RewardHistoryTbls.Count > 0)
                        nResult = UpdateTable<reward_history_tbl, RewardHistoryTbl>(tables.RewardHistoryTbls,
                            entitydb.reward_history_tbl,
                            "reward_history_tbl", null,
                            OnCommitRewardHistory,
                            ref infLastUpdate, logSyncReport, entitydb);


                    ////// feedback
                    if (nResult == 0 && tables.FeedbackTbls.Count > 0)
                        nResult = UpdateTable<feedback_tbl, FeedbackTbl>(tables.FeedbackTbls, entitydb.feedback_tbl,
                            "feedback_tbl", null,
                            null,
                            ref infLastUpdate, logSyncReport, entitydb);

                    // If any update throws before this line, Complete is never reached and
                    // disposing the scope rolls everything back, including the immediate DELETEs
                    // and the SaveChanges calls in the callbacks.
                    scope.Complete();
                }
            }
            LogUtil.WriteLog("END - Enter committing data of 'CUSTOMER' module to database", LogCategory.General,
                TraceEventType.Information);
            return nResult;
        }

        public void FinalizePackage(lastDownload infLastUpdate)
        {
        }
    }

    #endregion

    #region PK Class (CustomerTbl)

    /// <summary>
    /// One customer record from the package, mapped onto a customer_tbl row. CopyTo is the
    /// diff-and-copy step for the row: each field is compared with the row and written only when it
    /// differs, and the return value tells whether any compared field changed. A few fields are
    /// written without any comparison.
    /// </summary>
    [Serializable]
    public class CustomerTbl : EntityTableMapBase<customer_tbl>
    {
        /// <summary>
        /// Hours added by AddHours to the membership-period dates before storing them. The four
        /// dates it shifts are effected, start, points-start and expiry, plus the consent date.
        /// </summary>
        private readonly double VIETNAM_GMT = 7.0;

        /// <summary>
        /// Used only as KeyID and never written into the row; the row itself is found by
        /// customerCode.
        /// </summary>
        public long customerId;

        public string customerCode;
        public string customerGroupCode;
        public int customerType;
        public string companyName;
        public string title;
        public string firstName;
        public string middleName;
        public string lastName;
        public string fullName;
        public int sex;
        public string birthday;
        public string birthPlace;
        public string passportNumber;
        public string personalId;
        public string email;
        public string facebookId;
        public string tel1;
        public string tel2;
        public string tel3;
        public string fax;
        public string imagePath;
        public string baCode;
        /// <summary>
        /// Date fields arrive as strings and are parsed by convertDate. A value that fails
        /// isValidDate leaves the stored column as it was instead of clearing it.
        /// </summary>
        public string crmJoinDate;
        public string joinDate;
        public string lastVisitedDate;
        public string referalCode;
        public int status;
        public string allergiesInfo;
        public string skinType;
        public string address1;
        public string address2;
        public string street;
        public string ward;
        public string district;
        public string province;
        public string sourceOrigin;
        public string country;
        public string note;
        public string storeCode;
        public string brandCode;
        public string regionCode;
        public string skinConcern;
        public string interestedIn;
        public string createdBy;
        public int birthdayDay;
        public int birthdayMonth;
        public int birthdayYear;
        public bool dirtyFlag;
        public bool loyaltyFlag;
        public string joinClubs;
        public string channel;
        public bool changeChannelFlag;
        public bool allowContactedFlag;
        public bool updateFlag;
        public string attachmentsJson;
        public string levelName;
        public string membershipName;
        public string crpvCustomerCode;
        public string levelCode;
        public string membershipCode;

        public string effectedDate;
        public string startDate;
        public string pointsStartDate;
        public string expiredDate;
        /// <summary>
        /// Nullable point totals: CopyTo lets a null here overwrite a stored value, while
        /// ExtractMembershipHistory turns some of them into 0.
        /// </summary>
        public decimal? accumulationPoints;
        public decimal? totalPoints;
        public decimal? redeemPoints;
        public decimal? remainPoints;
        public string nextLevel;
        public decimal nextUpPoints;
        public decimal? expiredPoints;
        public decimal earningPoints;
        /// <summary>
        /// Written into the row on every CopyTo, null included, without taking part in the dirty
        /// check.
        /// </summary>
        public int? consentAt;
        public CustomerExtraInfo customerExtraInfo;
        public string consentDate;
        public string memberCardNumber;

        /// <summary>
        /// Key text made from the numeric id, e.g. customerId 42 gives "42", while GetQuery matches
        /// rows by customer code instead.
        /// </summary>
        [XmlIgnore]
        public override string KeyID
        {
            get { return customerId.ToString(); }
        }


        /// <summary>
        /// Copies this record into obj field by field, setting bDirty whenever a compared value
        /// differs. Strings compare ignoring case under the current culture, value types use
        /// Equals, nullable decimals go through an explicit null-aware check, and dates are copied
        /// only when they parse. update_date, consent_at and, when present, extra_info are assigned
        /// without affecting the result.
        /// </summary>
        public override bool CopyTo(customer_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            DateTime? dateValue;
            var bDirty = false;

            // string.Compare treats two nulls as equal and null as less than any string, so null
            // against "" counts as a change. A case-only change such as "john" against "John"
            // compares equal and is not copied.
            if (string.Compare(obj.customer_code, customerCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.customer_code = customerCode;
            }

            if (string.Compare(obj.customer_group_code, customerGroupCode, StringComparison.CurrentCultureIgnoreCase) !=
                0)
            {
                bDirty = true;
                obj.customer_group_code = customerGroupCode;
            }

            // Value-type fields compare with Equals, so any numeric difference, e.g. type 1
            // against 2, marks the row dirty and is copied.
            if (!obj.customer_type.Equals(customerType))
            {
                bDirty = true;
                obj.customer_type = customerType;
            }

            if (string.Compare(obj.company_name, companyName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.company_name = companyName;
            }

            if (string.Compare(obj.title, title, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.title = title;
            }

            if (string.Compare(obj.first_name, firstName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.first_name = firstName;
            }

            if (string.Compare(obj.middle_name, middleName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.middle_name = middleName;
            }

            if (string.Compare(obj.last_name, lastName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.last_name = lastName;
            }

            if (string.Compare(obj.full_name, fullName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.full_name = fullName;
            }

            if (!sex.Equals(obj.sex))
            {
                bDirty = true;
                obj.sex = sex;
            }

            if (string.Compare(obj.birth_place, birthPlace, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.birth_place = birthPlace;
            }

            if (string.Compare(obj.passport_number, passportNumber, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.passport_number = passportNumber;
            }

            if (string.Compare(obj.personal_id, personalId, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.personal_id = personalId;
            }

            if (string.Compare(obj.email, email, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.email = email;
            }

            if (string.Compare(obj.facebook_id, facebookId, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.facebook_id = facebookId;
            }

            if (string.Compare(obj.tel_1, tel1, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.tel_1 = tel1;
            }

            if (string.Compare(obj.tel_2, tel2, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.tel_2 = tel2;
            }

            if (string.Compare(obj.tel_3, tel3, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.tel_3 = tel3;
            }

            if (string.Compare(obj.fax, fax, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.fax = fax;
            }

            if (string.Compare(obj.image_path, imagePath, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.image_path = imagePath;
            }

            if (string.Compare(obj.ba_code, baCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.ba_code = baCode;
            }

            if (string.Compare(obj.referal_code, referalCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.referal_code = referalCode;
            }

            if (!status.Equals(obj.status))
            {
                bDirty = true;
                obj.status = status;
            }

            if (string.Compare(obj.allergies_info, allergiesInfo, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.allergies_info = allergiesInfo;
            }

            if (string.Compare(obj.skin_type, skinType, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.skin_type = skinType;
            }

            if (string.Compare(obj.region_code, regionCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.region_code = regionCode;
            }

            if (string.Compare(obj.address_1, address1, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.address_1 = address1;
            }

            if (string.Compare(obj.address_2, address2, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.address_2 = address2;
            }

            if (string.Compare(obj.street, street, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.street = street;
            }

            if (string.Compare(obj.ward, ward, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.ward = ward;
            }

            if (string.Compare(obj.district, district, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.district = district;
            }

            if (string.Compare(obj.province, province, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.province = province;
            }

            if (string.Compare(obj.source_origin, sourceOrigin, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.source_origin = sourceOrigin;
            }

            if (string.Compare(obj.country, country, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.country = country;
            }

            if (string.Compare(obj.note, note, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.note = note;
            }

            if (string.Compare(obj.store_code, storeCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.store_code = storeCode;
            }

            if (string.Compare(obj.brand_code, brandCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.brand_code = brandCode;
            }

            if (string.Compare(obj.skin_concern, skinConcern, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.skin_concern = skinConcern;
            }

            if (string.Compare(obj.interested_in, interestedIn, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.interested_in = interestedIn;
            }


            if (string.Compare(obj.created_by, createdBy, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.created_by = createdBy;
            }

            // Boolean flags follow the same Equals rule, so flipping a flag either way counts as a
            // change.
            if (!obj.dirty_flag.Equals(dirtyFlag))
            {
                bDirty = true;
                obj.dirty_flag = dirtyFlag;
            }

            if (!obj.loyalty_flag.Equals(loyaltyFlag))
            {
                bDirty = true;
                obj.loyalty_flag = loyaltyFlag;
            }

            if (!birthdayDay.Equals(obj.birthday_day))
            {
                bDirty = true;
                obj.birthday_day = birthdayDay;
            }

            if (!birthdayMonth.Equals(obj.birthday_month))
            {
                bDirty = true;
                obj.birthday_month = birthdayMonth;
            }

            if (!birthdayYear.Equals(obj.birthday_year))
            {
                bDirty = true;
                obj.birthday_year = birthdayYear;
            }

            if (!obj.delete_flag.Equals(deleteFlag))
            {
                bDirty = true;
                obj.delete_flag = deleteFlag;
            }

            if (string.Compare(obj.join_clubs, joinClubs, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.join_clubs = joinClubs;
            }

            if (!obj.change_channel_flag.Equals(changeChannelFlag))
            {
                bDirty = true;
                obj.change_channel_flag = changeChannelFlag;
            }

            if (string.Compare(obj.channel, channel, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.channel = channel;
            }


            if (!obj.allow_contacted_flag.Equals(allowContactedFlag))
            {
                bDirty = true;
                obj.allow_contacted_flag = allowContactedFlag;
            }

            if (!obj.update_flag.Equals(updateFlag))
            {
                bDirty = true;
                obj.update_flag = updateFlag;
            }

            // The attachments JSON is stored as the raw string, and it too is compared ignoring
            // case, so a change of letter case alone inside it is not copied.
            if (string.Compare(obj.attachments, attachmentsJson, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.attachments = attachmentsJson;
            }

            if (string.Compare(obj.level_name, levelName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.level_name = levelName;
            }

            if (string.Compare(obj.membership_name, membershipName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.membership_name = membershipName;
            }

            if (string.Compare(obj.crpv_customer_code, crpvCustomerCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.crpv_customer_code = crpvCustomerCode;
            }

            if (string.Compare(obj.level_code, levelCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.level_code = levelCode;
            }

            if (string.Compare(obj.level_name, levelName, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.level_name = levelName;
            }

            if (string.Compare(obj.membership_code, membershipCode, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.membership_code = membershipCode;
            }

            if (string.Compare(obj.next_level, nextLevel, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                bDirty = true;
                obj.next_level = nextLevel;
            }


            // True when exactly one side is null or both have values that differ. Example: stored
            // 10 against incoming null copies null. Stored 10.0 against incoming 10.00 is no
            // change, since decimal equality ignores scale.
            if (obj.accumulation_points == null && accumulationPoints != null ||
                (obj.accumulation_points != null && accumulationPoints == null || obj.accumulation_points != null &&
                 accumulationPoints != null && !obj.accumulation_points.Value.Equals(accumulationPoints.Value)))
            {
                bDirty = true;
                obj.accumulation_points = accumulationPoints;
            }

            if (obj.total_points == null && totalPoints != null ||
                (obj.total_points != null && totalPoints == null ||
                 obj.total_points != null && totalPoints != null && !obj.total_points.Value.Equals(totalPoints.Value)))
            {
                bDirty = true;
                obj.total_points = totalPoints;
            }

            if (obj.redeem_points == null && redeemPoints != null ||
                (obj.redeem_points != null && redeemPoints == null || obj.redeem_points != null && redeemPoints != null &&
                 !obj.redeem_points.Value.Equals(redeemPoints.Value)))
            {
                bDirty = true;
                obj.redeem_points = redeemPoints;
            }

            if (obj.remain_points == null && remainPoints != null ||
                (obj.remain_points != null && remainPoints == null || obj.remain_points != null && remainPoints != null &&
                 !obj.remain_points.Value.Equals(remainPoints.Value)))
            {
                bDirty = true;
                obj.remain_points = remainPoints;
            }

            if (obj.expired_points == null && expiredPoints != null ||
                (obj.expired_points != null && expiredPoints == null ||
                 obj.expired_points != null && expiredPoints != null &&
                 !obj.expired_points.Value.Equals(expiredPoints.Value)))
            {
                bDirty = true;
                obj.expired_points = expiredPoints;
            }

            // Non-nullable decimals compare directly. An absent value in the package arrives as 0,
            // and 0 is then copied over any stored amount.
            if (!obj.earning_points.Equals(earningPoints))
            {
                bDirty = true;
                obj.earning_points = earningPoints;
            }

            if (!obj.next_up_points.Equals(nextUpPoints))
            {
                bDirty = true;
                obj.next_up_points = nextUpPoints;
            }

            // The same parse-then-compare steps repeat for each date. The parsed value is compared
            // with the stored column, and join, last-visited, CRM-join and birthday dates are
            // stored without any shift.
            dateValue = convertDate(joinDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.join_date))
                {
                    bDirty = true;
                    obj.join_date = dateValue.Value;
                }
            }

            dateValue = convertDate(lastVisitedDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.last_visited_date))
                {
                    bDirty = true;
                    obj.last_visited_date = dateValue.Value;
                }
            }

            dateValue = convertDate(crmJoinDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.crm_join_date))
                {
                    bDirty = true;
                    obj.crm_join_date = dateValue.Value;
                }
            }

            dateValue = convertDate(birthday);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.birthday))
                {
                    bDirty = true;
                    obj.birthday = dateValue.Value;
                }
            }

            // Membership-period dates are stored shifted by VIETNAM_GMT, so a parsed 00:00 is
            // written as 07:00 the same day. The comparison just above uses the parsed value
            // before that shift.
            dateValue = convertDate(effectedDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.effected_date))
                {
                    bDirty = true;
                    obj.effected_date = dateValue.Value.AddHours(VIETNAM_GMT);
                }
            }

            dateValue = convertDate(expiredDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.expired_date))
                {
                    bDirty = true;
                    obj.expired_date = dateValue.Value.AddHours(VIETNAM_GMT);
                }
            }

            dateValue = convertDate(startDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.start_date))
                {
                    bDirty = true;
                    obj.start_date = dateValue.Value.AddHours(VIETNAM_GMT);
                }
            }

            dateValue = convertDate(pointsStartDate);
            if (isValidDate(dateValue))
            {
                if (!dateValue.Equals(obj.points_start_date))
                {
                    bDirty = true;
                    obj.points_start_date = dateValue.Value.AddHours(VIETNAM_GMT);
                }
            }

            // Stamped on every call, whether or not any field changed.
            obj.update_date = LastUpdateDate;
            obj.consent_at = consentAt;
            // A null customerExtraInfo keeps whatever JSON the row already holds. Otherwise the
            // whole object is serialized by Newtonsoft using its field names, and the XML
            // attributes on ConsentForm play no part.
            if (customerExtraInfo != null) {
                obj.extra_info = JsonConvert.SerializeObject(customerExtraInfo);
            }

            // Any valid consent date marks the row dirty, even when it matches the stored value,
            // so records carrying one report a change every time.
            dateValue = convertDate(consentDate);
            if (isValidDate(dateValue))
            {
                bDirty = true;
                obj.consent_date = dateValue.Value.AddHours(VIETNAM_GMT);
            }

            if (string.Compare(obj.member_card_number, memberCardNumber, StringComparison.CurrentCultureIgnoreCase) !=
                0)
            {
                bDirty = true;
                obj.member_card_number = memberCardNumber;
            }

            return bDirty;
        }


        /// <summary>
        /// Matches rows on customer_code with a plain equality. LINQ to Entities turns this into a
        /// SQL comparison, so whether case matters depends on the database collation, not on the
        /// culture rule used in CopyTo.
        /// </summary>
        public override IQueryable<customer_tbl> GetQuery(DbSet<customer_tbl> tables,
            RmsEntities pEntity)
        {
            return (tables.Where(tbl => tbl.customer_code == customerCode));
        }


        /// <summary>
        /// Fills a membership history row from this customer record. OnCommitCustomer uses it both
        /// for an existing row and for a new one before adding it. Dates are copied only when they
        /// parse, shifted by VIETNAM_GMT like the customer's own membership dates.
        /// </summary>
        public void ExtractMembershipHistory(membership_history_tbl obj)
        {
            if (null == obj)
            {
                obj = new membership_history_tbl();
            }

            // Ties the history row to the customer and its current level. OnCommitCustomer calls
            // this only when levelCode is not blank.
            obj.customer_code = customerCode;
            obj.membership_level_code = levelCode;

            var dateValue = convertDate(effectedDate);
            if (isValidDate(dateValue))
                obj.effected_date = dateValue.Value.AddHours(VIETNAM_GMT);

            dateValue = convertDate(startDate);
            if (isValidDate(dateValue))
                obj.start_date = dateValue.Value.AddHours(VIETNAM_GMT);

            dateValue = convertDate(pointsStartDate);
            if (isValidDate(dateValue))
                obj.points_start_date = dateValue.Value.AddHours(VIETNAM_GMT);

            dateValue = convertDate(expiredDate);
            if (isValidDate(dateValue))
                obj.expired_date = dateValue.Value.AddHours(VIETNAM_GMT);

            // Null expired and remaining points are stored as 0. Example: expiredPoints null with
            // remainPoints 5.5 stores 0 and 5.5.
            obj.expired_points = expiredPoints == null ? 0 : expiredPoints.Value;
            obj.earning_points = earningPoints;

            // A null totalPoints is stored as 0.
            obj.points = totalPoints == null ? 0 : totalPoints.Value;

            // Unlike the totals above, accumulation and redeem points are passed through as
            // nullable values.
            obj.accumulation_points = accumulationPoints;
            obj.remain_points = remainPoints == null ? 0 : remainPoints.Value;
            obj.redeem_points = redeemPoints;
            obj.created_by = createdBy;
            // Uses the same LastUpdateDate stamp that CopyTo puts on the customer row.
            obj.update_date = LastUpdateDate;
            obj.next_up_points = nextUpPoints;
            obj.next_level = nextLevel;
            obj.status = status;
        }
    }

    /// <summary>
    /// Extra customer data that CopyTo serializes to JSON into extra_info. It is not copied
    /// anywhere else in this code.
    /// </summary>
    [Serializable]
    public class CustomerExtraInfo
    {
        public ConsentForm consentFormVO;
    }

    [Serializable]
    public class ConsentForm
    {
        /// <summary>
        /// Each detail is read and written under the full dotted element name given here. In the
        /// JSON written by CopyTo, the list appears under the field name consentDetails instead.
        /// </summary>
        [XmlArray("consentDetails")]
        [XmlArrayItem("com.ralvoria.briviren.rms.vo.ConsentDetailVO", typeof(ConsentDetail))]
        public ArrayList consentDetails = new ArrayList();
    }

    /// <summary>
    /// One consent entry: a consent type and whether it was allowed.
    /// </summary>
    [Serializable]
    public class ConsentDetail
    {
        public string consentType;
        public bool allowedFlag;
    }

    #endregion
}
