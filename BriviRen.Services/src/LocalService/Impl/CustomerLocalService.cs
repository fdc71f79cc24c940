/*
 * Reads and writes customer, complaint, reward, point and e-wallet data in the local database
 * through Entity Framework, taking an RmsEntities context from CALDAVIOCommonServicesProvider for
 * each call. Read paths project rows into the WCF proxy view objects, with buildCustomerQueryInfo
 * and CreateCustomerFeedbackCriteria building the filters that the search and count methods then
 * page or count. Write paths copy view objects back onto table rows and save.
 * ChangeCustomerChannel and addRewardHistory then push the saved result through
 * ISyncUploadServices. Point totals come from earning_point_history_tbl, where earning_type 3
 * entries are summed apart from all others. Many methods call
 * SQLConnectionManager.CloseSharedConnections once their context is disposed, and errors are
 * logged, passed to the Enterprise Library exception policy, or left to propagate depending on the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Framework;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Diagnostics;
using BriviRen.Framework.Utils;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Services.SyncUploadServices;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Newtonsoft.Json;
using System.Data.Entity;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class CustomerLocalService : ICustomerLocalService {

        /// <summary>
        /// Logger taken from the Enterprise Library container when the service is constructed.
        /// CountCustomerFeedbacks and SearchCustomerFeedBack write through it at priority 3, while
        /// the other methods use the static Logger or ExceptionPolicy.
        /// </summary>
        protected LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Finds undeleted customers by up to three optional criteria, each applied only when not
        /// blank and combined with AND. With all three blank it returns every undeleted customer.
        /// The list is materialised before the context is disposed, so callers never hold a live
        /// query.
        /// </summary>
        public List<customer_tbl> SearchCustomer(string customerCode, string customerTel, string customerName) {
            List<customer_tbl> customers = null;
            
                using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                    IQueryable<customer_tbl> cusQuery = dataContext.customer_tbl;
                    // Deleted rows are excluded before any other filter, so a code that belongs
                    // only to a deleted customer returns an empty list.
                    cusQuery = cusQuery.Where(x => !x.delete_flag);
                    if (!string.IsNullOrWhiteSpace(customerCode)) {
                        cusQuery = cusQuery.Where(x => x.customer_code.Equals(customerCode));
                    }

                    if (!string.IsNullOrWhiteSpace(customerTel)) {
                        // The phone may sit in any of the three telephone columns, so a
                        // whole-value match on one of them is enough.
                        cusQuery = cusQuery.Where(x => string.Equals(x.tel_2, customerTel) || string.Equals(x.tel_1, customerTel)
                             || string.Equals(x.tel_3, customerTel)
                            );
                    }

                    if (!string.IsNullOrWhiteSpace(customerName)) {
                        // The name is compared both as typed and with its diacritics stripped, so
                        // a name typed with accents also finds a row stored without them. Both are
                        // whole-value comparisons, not substring matches.
                        string enName = Framework.Utils.StringUtils.RemoveDiacritics(customerName);
                        cusQuery = cusQuery.Where(x => string.Equals(x.full_name, customerName)
                            || string.Equals(x.full_name, enName));
                    }
                    customers = cusQuery.ToList();
                }
                // Runs after the context is disposed; the same call follows many of the read and
                // write methods in this class.
                Framework.SQLConnectionManager.CloseSharedConnections();
                return customers;

        }

        /// <summary>
        /// Returns the first staff row with exactly this code, or null when none exists; no delete
        /// flag is checked.
        /// </summary>
        public staff_tbl SearchStaff(string staffCode) {
            staff_tbl staff = null;
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                staff = dataContext.staff_tbl.Where(s => s.staff_code == staffCode).FirstOrDefault();
            }
            Framework.SQLConnectionManager.CloseSharedConnections();
            return staff;
        }
        /// <summary>
        /// Joins the address parts into one display line in the order address_1, street, ward,
        /// district, province, country. Blank parts are skipped, and a comma separator is added
        /// only when something precedes. Example: address_1 "12", ward "B", district "C", rest
        /// blank gives "12, Phường B, C". When every part after address_1 is blank, the result is
        /// address_1 itself, possibly null.
        /// </summary>
        public String GetAddress(customer_tbl customerTbl) {
            String address = "";
            address = customerTbl.address_1;

            if (!string.IsNullOrWhiteSpace(customerTbl.street)) {
                if (!string.IsNullOrWhiteSpace(address)) {
                    address += ", ";
                }
                // The street value gets a fixed prefix and a trailing separator of its own.
                address += "Đường " + customerTbl.street + ", ";
            }
            if (!string.IsNullOrWhiteSpace(customerTbl.ward)) {
                if (!string.IsNullOrWhiteSpace(address)) {
                    // The ward prefix is added only together with the comma, so a ward that starts
                    // the line carries no prefix: ward "B" alone gives "B".
                    address += ", Phường ";
                }
                address += customerTbl.ward;
            }
            if (!string.IsNullOrWhiteSpace(customerTbl.district)) {
                if (!string.IsNullOrWhiteSpace(address)) {
                    address += ", ";
                }
                address += customerTbl.district;
            }
            if (!string.IsNullOrWhiteSpace(customerTbl.province)) {
                if (!string.IsNullOrWhiteSpace(address)) {
                    address += ", ";
                }
                address += customerTbl.province;
            }
            if (!string.IsNullOrWhiteSpace(customerTbl.country)) {
                if (!string.IsNullOrWhiteSpace(address)) {
                    address += ", ";
                }
                address += customerTbl.country;
            }
            return address;
        }
        /// <summary>
        /// Copies a customer row into the proxy customerVO for display, without setting the
        /// ...Specified flags that convertFromTbl sets. first_name and last_name are trimmed, so
        /// both must be non-null here. Nullable birthday parts and consent_at become 0 when
        /// missing.
        /// </summary>
        public WSProxy.WcfCustomerService.customerVO convertToCustomerVO(customer_tbl customerTbl) {

            WSProxy.WcfCustomerService.customerVO customerVO = new WSProxy.WcfCustomerService.customerVO();
            customerVO.customerCode = customerTbl.customer_code;
            customerVO.firstName = customerTbl.first_name.Trim();
            customerVO.lastName = customerTbl.last_name.Trim();
            customerVO.fullName = customerTbl.full_name;
            customerVO.sex = customerTbl.sex;
            customerVO.facebookId = customerTbl.facebook_id;
            customerVO.personalId = customerTbl.personal_id;
            customerVO.passportNumber = customerTbl.passport_number;
            customerVO.email = customerTbl.email;
            if (customerTbl.join_date.HasValue) {
                customerVO.joinDate = customerTbl.join_date.Value;
            }
            if (!string.IsNullOrEmpty(customerTbl.allergies_info)) {
                // The view gets these lists with ',' in place of the stored ';' separator; a null
                // or empty value leaves the view field unset.
                customerVO.allergiesInfo = customerTbl.allergies_info.Replace(';', ',');
            }
            if (!string.IsNullOrEmpty(customerTbl.skin_concern)) {
                customerVO.skinConcern = customerTbl.skin_concern.Replace(';', ',');
            }
            if (!string.IsNullOrEmpty(customerTbl.skin_type)) {
                customerVO.skinType = customerTbl.skin_type.Replace(';', ',');
            }
            customerVO.sourceOrigin = customerTbl.source_origin;
            customerVO.baCode = customerTbl.ba_code;
            customerVO.referalCode = customerTbl.referal_code;
            customerVO.storeCode = customerTbl.store_code;
            customerVO.customerGroupCode = customerTbl.customer_group_code;
            customerVO.birthdayDay = customerTbl.birthday_day.HasValue ? customerTbl.birthday_day.Value : 0;
            customerVO.birthdayMonth = customerTbl.birthday_month.HasValue ? customerTbl.birthday_month.Value : 0;
            customerVO.birthdayYear = customerTbl.birthday_year.HasValue ? customerTbl.birthday_year.Value : 0;
            customerVO.country = customerTbl.country;
            customerVO.province = customerTbl.province;
            customerVO.district = customerTbl.district;
            customerVO.ward = customerTbl.ward;
            customerVO.street = customerTbl.street;
            customerVO.address1 = customerTbl.address_1;
            customerVO.address2 = customerTbl.address_2;
            customerVO.tel1 = customerTbl.tel_1;
            customerVO.tel2 = customerTbl.tel_2;
            customerVO.tel3 = customerTbl.tel_3;
            customerVO.note = customerTbl.note;
            customerVO.status = customerTbl.status;      
            customerVO.consentAt = customerTbl.consent_at.HasValue ? customerTbl.consent_at.Value : 0;
            return customerVO;
        }

        /// <summary>
        /// Formats a date as dd/MM/yyyy, except that a date in year 1900 drops the year and gives
        /// dd/MM. The '/' in a custom .NET format string is the culture's date separator, so the
        /// output follows the current culture.
        /// </summary>
        public string GetDate(DateTime date) {
            string birthday;
            if (date.Year == 1900) {
                birthday = date.ToString("dd/MM");
            }
            else {
                birthday = date.ToString("dd/MM/yyyy");
            }
                                
            return birthday;
        }

        /// <summary>
        /// Sums the points of this customer's reward_history_tbl rows whose reward_status is 1, and
        /// returns 0 when there are none. For a referrer this counts the one-point rows that
        /// addRewardHistory writes under the referrer's code. Count and Sum run as two separate
        /// queries.
        /// </summary>
        public int CountReferral(string customerCode) {
            int totalCount = 0;

            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                var ListAmount = dataContext.reward_history_tbl.Where(r => r.customer_code.Equals(customerCode) && 1 == r.reward_status).Select(r => r.points);
                if (ListAmount != null && ListAmount.Count() > 0) {
                    totalCount = ListAmount.Sum().Value;
                }
                
            }
            Framework.SQLConnectionManager.CloseSharedConnections();
            return totalCount;
        }

        /// <summary>
        /// Returns every feedback row for the customer code as stored, with no delete filter and no
        /// mapping; an unknown code gives an empty list.
        /// </summary>
        public List<feedback_tbl> SearchCustomerFeedback(string customerCode) {
            List<feedback_tbl> feedbackList = new List<feedback_tbl>();
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                IQueryable<feedback_tbl> fbQuery = dataContext.feedback_tbl.Where(f => f.customer_code == customerCode);
                if (fbQuery != null) {
                    feedbackList.AddRange(fbQuery.ToList());
                }
            }
            Framework.SQLConnectionManager.CloseSharedConnections();
            return feedbackList;
        }

        /// <summary>
        /// Looks for other undeleted customers that share identifying data with customerTbl. It
        /// builds raw SQL from the comma-separated tokens in the CUS_CHECK_DUPLICATE config value.
        /// Each recognised token adds one OR-terminated clause, and unknown tokens add nothing. The
        /// method returns null when the config value is blank or when any step throws, since the
        /// exception is only logged. Otherwise it returns a list, possibly empty.
        /// </summary>
        public List<customer_tbl> CheckDuplicate(customer_tbl customerTbl) {
            List<customer_tbl> foundCustomers = null;
            try {
                using (var dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                    IMasterLocalService masterLocalService = new MasterLocalService();
                    var checkDupValue = masterLocalService.LoadConfig()["CUS_CHECK_DUPLICATE"];
                    if (!string.IsNullOrWhiteSpace(checkDupValue)) {
                        var detectFieldArr = checkDupValue.Split(',');
                        List<object> sqlParameters = new List<object>();
                        // Every value goes through AddSqlParameter as an @pN placeholder bound
                        // from sqlParameters, so only column names and operators are written into
                        // the SQL text itself.
                        StringBuilder queryString = new StringBuilder("SELECT * FROM customer_tbl WHERE ");
                        queryString.AppendFormat("delete_flag = 0 ");
                        // The customer's own code is always @p0 and is excluded, so checking an
                        // existing customer does not report the record as its own duplicate.
                        queryString.AppendFormat("AND customer_code != {0} AND (", AddSqlParameter(sqlParameters, customerTbl.customer_code));
                        for (int i = 0; i < detectFieldArr.Length; i++) {
                            // Only this token is trimmed; the other tokens must match exactly
                            // apart from case. A config value with spaces after the commas
                            // therefore still matches TELEPHONE but not, for example, EMAIL.
                            if (detectFieldArr[i].Trim().Equals("TELEPHONE", StringComparison.OrdinalIgnoreCase)) {
                                // tel_2 is always added, as an empty string when null, and its one
                                // placeholder is reused for all three columns. tel_3 adds a second
                                // group of the same shape only when it is not empty.
                                queryString.AppendFormat("tel_1 = {0} OR tel_2 = {0} OR tel_3 = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.tel_2));
                                if (!string.IsNullOrEmpty(customerTbl.tel_3)) {
                                    queryString.AppendFormat("tel_1 = {0} OR tel_2= {0} OR tel_3 = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.tel_3));
                                }
                            }
                            else if (detectFieldArr[i].Equals("EMAIL", StringComparison.OrdinalIgnoreCase)) {
                                if (!string.IsNullOrEmpty(customerTbl.email)) {
                                    queryString.AppendFormat("email = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.email));
                                }
                            }
                            else if (detectFieldArr[i].Equals("FACEBOOK", StringComparison.OrdinalIgnoreCase)) {
                                if (!string.IsNullOrEmpty(customerTbl.facebook_id)) {
                                    queryString.AppendFormat("facebook_id = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.facebook_id));
                                }
                            }
                            else if (detectFieldArr[i].Equals("PASSPORT", StringComparison.OrdinalIgnoreCase)) {
                                if (!string.IsNullOrEmpty(customerTbl.passport_number)) {
                                    queryString.AppendFormat("passport_number = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.passport_number));
                                }
                            }
                            else if (detectFieldArr[i].Equals("PID", StringComparison.OrdinalIgnoreCase)) {
                                if (!string.IsNullOrEmpty(customerTbl.personal_id)) {
                                    queryString.AppendFormat("personal_id = {0} OR ", AddSqlParameter(sqlParameters, customerTbl.personal_id));

                                }
                            }
                            else if (detectFieldArr[i].Equals("ADDRESS", StringComparison.OrdinalIgnoreCase)) {
                                // ADDRESS needs all six parts to match together inside one
                                // parenthesised group, which counts as a single OR term; null
                                // parts are compared as empty strings.
                                queryString.AppendFormat("(country = {0}", AddSqlParameter(sqlParameters, customerTbl.country));
                                queryString.AppendFormat(" AND province = {0}", AddSqlParameter(sqlParameters, customerTbl.province));
                                queryString.AppendFormat(" AND district = {0}", AddSqlParameter(sqlParameters, customerTbl.district));
                                queryString.AppendFormat(" AND ward = {0}", AddSqlParameter(sqlParameters, customerTbl.ward));
                                queryString.AppendFormat(" AND street = {0}", AddSqlParameter(sqlParameters, customerTbl.street));
                                queryString.AppendFormat(" AND address_1 = {0}", AddSqlParameter(sqlParameters, customerTbl.address_1));
                                queryString.Append(") OR ");
                            }
                        }
                        // Closes the OR group opened after the customer code test, so the delete
                        // and self-exclusion tests apply to every duplicate clause.
                        queryString.Append(")");
                        queryString.Append(";");
                        string strQuery = queryString.ToString();
                        // Removes the last OR, which is the trailing one from the final clause.
                        // Example with tokens "EMAIL,PID" and both values set: "... customer_code
                        // != @p0 AND (email = @p1 OR personal_id = @p2 OR );" becomes "... (email
                        // = @p1 OR personal_id = @p2  );". When no clause was appended there is no
                        // OR to find, so Remove throws and the catch below leaves the result null.
                        var orIndex = strQuery.LastIndexOf("OR");
                        strQuery = strQuery.Remove(orIndex, 2);
                        // SqlQuery maps result columns onto customer_tbl by name. The object
                        // values are bound in order to @p0, @p1 and so on, matching the order in
                        // which AddSqlParameter added them. ToList runs the query while the
                        // context is still open.
                        var results = dataContext.Database.SqlQuery<customer_tbl>(strQuery, sqlParameters.ToArray());
                        if (results != null) {
                            foundCustomers = results.ToList();
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Errors are only logged, so the caller sees null, the same as when the check is
                // switched off in config.
                Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + ex.InnerException?.StackTrace + "\n", "General");
            }
            finally {
                // Runs on success and failure alike.
                Framework.SQLConnectionManager.CloseSharedConnections();
            }
            return foundCustomers;
        }

        private static string AddSqlParameter(List<object> parameters, string value) {
            parameters.Add(value ?? string.Empty);
            return "@p" + (parameters.Count - 1);
        }

        /// <summary>
        /// Runs the advanced customer search one page at a time, ordered by customer code
        /// descending. It then fills in the group name, birthday text and membership expiry text,
        /// which the query does not compute. currentPage counts from 1, and a maxResult of 0 or
        /// less returns every row from the start position. Any exception goes to the General
        /// policy, and the list built so far is returned.
        /// </summary>
        public List<customerVO> SearchCustomer(customerSCO sco) {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<customerVO> customers = new List<customerVO>();
            try {
                using (var dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                    var criteria = buildCustomerQueryInfo(sco, dataContext);
                    var startSearchPosition = 0;
                    if (sco.currentPage > 0) {
                        // Example: currentPage 3 and maxResult 20 skip 40 rows and take the next
                        // 20. A currentPage of 0 or below starts from the first row.
                        startSearchPosition = (sco.currentPage - 1) * sco.maxResult;
                    }
                    var maxResult = sco.maxResult;
                    if (maxResult > 0) {
                        // Ordering comes before Skip and Take because Entity Framework only pages
                        // sorted queries, and the fixed order keeps pages consistent between
                        // calls.
                        criteria = criteria.OrderByDescending(c => c.customerCode).Skip(startSearchPosition).Take(maxResult);
                    }
                    else {
                        criteria = criteria.OrderByDescending(c => c.customerCode).Skip(startSearchPosition);
                    }
                    // ToList runs the paged query; group names, birthday text and expiry text are
                    // then filled in memory for just this page.
                    customers = criteria.ToList();

                    // Group names come from category_tbl rows of class CUSTOMER_GROUP, keyed by
                    // category_code. Dictionary.Add throws on a repeated code, which lands in the
                    // catch below after the page has already been read.
                    var customerGroups = dataContext.category_tbl.Where(c => c.category_class.Equals("CUSTOMER_GROUP"));
                    Dictionary<string, string> catDics = new Dictionary<string, string>();
                    foreach (var catItem in customerGroups) {
                        catDics.Add(catItem.category_code, catItem.category_name);

                    }
                    string catAttr = "";
                    foreach (var item in customers) {
                        // Customers with no group code, or with a code missing from category_tbl,
                        // keep customerGroupName unset.
                        if (item.customerGroupCode != null && catDics.TryGetValue(item.customerGroupCode, out catAttr)) {
                            item.customerGroupName = catAttr;
                        }
                        // The projected birthday parts are 0 when the column is null, and GetDay
                        // skips values that are not positive, so a missing part adds no digits.
                        item.sBirthday = GetDay(item.birthdayDay, item.birthdayMonth, item.birthdayYear);
                        // currentLevel is always created by buildCustomerQueryInfo; the expiry
                        // text is set only when the customer row has an expired_date.
                        if (item.currentLevel != null && item.currentLevel.expiredDateSpecified) {
                            item.ExpirationDate = item.currentLevel.expiredDate.ToString("dd/MM/yyyy");
                        }
                    }
                }
            }
            catch (Exception ex) {

                ExceptionPolicy.HandleException(ex, "General");
            }
            stopWatch.Stop();
            return customers;
        }
        /// <summary>
        /// Builds birthday text from the optional parts, padding day and month to two digits and
        /// skipping any part that is missing or not positive. Example: day 5 and month 3 with no
        /// year give "05/03". A missing day with month 11 gives "/11", and all parts missing give
        /// "".
        /// </summary>
        private string GetDay(int? day, int? month, int? year)
        {
            string dobStr = "";
            if (day.HasValue && day.Value > 0)
            {
                // '0' is a char, and char plus string concatenates in C#, so 7 becomes "07".
                if (day.Value < 10)
                    dobStr += '0' + day.Value.ToString();
                else
                    dobStr += day.Value.ToString();
            }
            if (month.HasValue && month.Value > 0)
            {
                if (month.Value < 10)
                    dobStr += "/0" + month.Value.ToString();
                else
                    dobStr += "/" + month.Value.ToString();
            }
            if (year.HasValue && year.Value > 0)
            {
                dobStr += "/" + year.Value.ToString();
            }
            return dobStr;
        }

        /// <summary>
        /// Count customer feedbacks data 
        /// </summary>
        /// <param name="sco"></param>
        /// <returns></returns>
        public long CountCustomerFeedbacks(feedbackSCO sco)
        {
            long count = 0;
            try
            {
                using (var dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // CreateCustomerFeedbackCriteria already runs its query and returns an
                    // in-memory sequence of finished views. The count is therefore the length of
                    // that fully built list, not a SQL COUNT.
                    var contactQuery = CreateCustomerFeedbackCriteria(sco);

                    var contacts = contactQuery.ToList();

                    if (contacts != null && contacts.Count > 0)
                    {
                        count = contacts.Count;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // A failure is logged with its stack trace and the method returns 0, the same as
                // an empty result.
                m_logWriter.Write(string.Format("An exception was thrown while counting customer to tables {0}", ex.StackTrace), "General", 3);
            }

            return count;
        }

        /// <summary>
        /// Counts the same filtered customers that SearchCustomer(customerSCO) pages through, as
        /// one SQL COUNT over the query from buildCustomerQueryInfo. Errors go to the General
        /// policy and give 0.
        /// </summary>
        public long CountCustomer(customerSCO sco)
        {
            long count = 0;
            try
            {
                using (var dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var criteria = buildCustomerQueryInfo(sco, dataContext);
                    if (criteria != null)
                    {
                        count = criteria.Count();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
            return count;
        }

        /// <summary>
        /// Adds TotalPoints and RedeemPoints as GetEarningPoint computes them at the current time,
        /// which is the same sum that GetEarningPoint stores in RemainPoints.
        /// </summary>
        private decimal GetActualPoints(string customerCode)
        {
            decimal totalActualPoints = 0;

            var earningPoint = GetEarningPoint(customerCode, DateTime.Now);
            if (earningPoint != null)
            {
                totalActualPoints = Convert.ToDecimal(earningPoint.TotalPoints + earningPoint.RedeemPoints);

            }

            return totalActualPoints;
        }


        public List<eWalletItemVO> SearchService(eWalletSCO sco)
        {
            List<eWalletItemVO> returnVal = null;

            return returnVal;
        }

        /// <summary>
        /// Inserts one onetime_customer_tbl row for the given code with fixed values: customer_type
        /// 1, sex 0, status 1, a fixed last name and the current store from Config. No existence
        /// check is made first.
        /// </summary>
        public void AddOneTimeCustomerDefault(string customerCode)
        {
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                DbSet<onetime_customer_tbl> otcTable = dataContext.onetime_customer_tbl;
                onetime_customer_tbl oneTimeCustomer = new onetime_customer_tbl();
                oneTimeCustomer.customer_code = customerCode;
                oneTimeCustomer.customer_type = 1;
                oneTimeCustomer.last_name = "Khách Vãng Lai";
                oneTimeCustomer.sex = 0;
                oneTimeCustomer.status = 1;
                oneTimeCustomer.update_date = DateTime.Now;
                oneTimeCustomer.store_code = Config.GetInstance.Store.ID;

                otcTable.Add(oneTimeCustomer);
                dataContext.SaveChanges();
            }
        }
        ///<summary>
        ///for update status after solve feedback case
        ///</summary>
        public void UpdateCustomerFeedback(feedbackVO pFeedback)
        {
            // Finds the complaint by feedback_number and overwrites the resolved date, action text
            // and status with the view's values, stamping update_date with local time. An unknown
            // number changes nothing and raises no error.
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<feedback_tbl> fdQuery = dataContext.feedback_tbl.Where(f => f.feedback_number.Equals(pFeedback.feedbackNumber));
                if (fdQuery != null && fdQuery.Count() > 0)
                {
                    var feedbackTbl = fdQuery.FirstOrDefault();
                    if (feedbackTbl != null)
                    {
                        feedbackTbl.resolved_date = pFeedback.resolvedDate;
                        feedbackTbl.action_description = pFeedback.actionDescription;
                        feedbackTbl.status = pFeedback.status;
                        feedbackTbl.update_date = DateTime.Now;
                        dataContext.SaveChanges();
                    }
                }
            }
        }

        ///<summary>
        ///for adding new customer feedback
        ///</summary>
        public void AddCustomerFeedBack(feedbackVO pFeedback)
        {
            // Inserts a new feedback_tbl row copied field by field from the view, with
            // feedback_number supplied by the caller and update_date set to now. Failures are
            // logged and swallowed, so the caller cannot tell whether the row was saved.
            try
            {
                using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    DbSet<feedback_tbl> fbTable = dataContext.feedback_tbl;
                    feedback_tbl feedbackItem = new feedback_tbl();

                    feedbackItem.feedback_number = pFeedback.feedbackNumber;
                    feedbackItem.accountable_staff_code = pFeedback.accountableStaffCode;
                    feedbackItem.action_description = pFeedback.actionDescription;
                    feedbackItem.assigned_staff_code = pFeedback.assignedStaffCode;
                    feedbackItem.create_date = pFeedback.createDate;
                    feedbackItem.customer_code = pFeedback.customerCode;
                    feedbackItem.description = pFeedback.description;
                    feedbackItem.feedback_category = pFeedback.feedbackCategory;
                    feedbackItem.feedback_type = pFeedback.feedbackType;
                    feedbackItem.note = pFeedback.note;
                    feedbackItem.priority = pFeedback.priority;
                    feedbackItem.received_date = pFeedback.receivedDate;
                    feedbackItem.resolved_date = pFeedback.resolvedDate;
                    feedbackItem.status = pFeedback.status;
                    feedbackItem.store_code = pFeedback.storeCode;
                    feedbackItem.update_date = DateTime.Now;

                    fbTable.Add(feedbackItem);

                    dataContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in AddCustomerFeedBack {0}\n{1}", ex.Message, ex.StackTrace), "General");

            }
            finally {
                // Runs whether or not the insert succeeded.
                Framework.SQLConnectionManager.CloseSharedConnections();
            }            
        }

        public WSProxy.WcfCustomerService.staffVO ConvertStaffTblToStaffVO(staff_tbl pStaff)
        {
            // Copies the basic staff fields, then asks UserLocalService for the staff member's
            // counter codes. A null pStaff throws on the first field; the exception is logged and
            // an empty staffVO is returned. A failed counter lookup leaves the basic fields
            // already copied in place.
            WSProxy.WcfCustomerService.staffVO staffVO = new WSProxy.WcfCustomerService.staffVO();
            try
            {
                staffVO.accountStatus = pStaff.account_status;
                staffVO.staffCode = pStaff.staff_code;
                staffVO.address1 = pStaff.address_1;
                staffVO.address2 = pStaff.address_2;
                staffVO.email1 = pStaff.email_1;
                staffVO.email2 = pStaff.email_2;
                staffVO.firstName = pStaff.first_name;
                staffVO.lastName = pStaff.last_name;

                WSProxy.WcfUserService.staffSCO staffsco = new WSProxy.WcfUserService.staffSCO();
                var localProxy = new UserLocalService();
                var value = new WSProxy.WcfUserService.searchTextVO { eq = pStaff.staff_code };
                staffsco.staffCode = value;
                // CreateStaffCriteria gets an exact-match searchTextVO on staff_code, and only the
                // first result's counter codes are used.
                var staffvos = localProxy.CreateStaffCriteria(staffsco);
                if(staffvos != null && staffvos.Count() > 0)
                {
                    staffVO.counterCodes = staffvos.FirstOrDefault().counterCodes;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in ConvertStaffTblToStaffVO {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return staffVO;
        }
        public feedbackVOView ConvertFeedbackTblTofeedbackVOView(feedback_tbl pfeedbacktbl)
        {
            // Builds a view from one feedback row, looking up the customer and both staff members
            // with one query each. Fields are filled in the order written. Any exception stops
            // filling at that point, and the view is returned with the fields already set.
            feedbackVOView feedbackVOView = new feedbackVOView();
            try
            {

                // An unknown or deleted customer code gives an empty list. cusTbl is then null,
                // and convertToCustomerVO throws into the catch below before any staff field is
                // filled.
                var cusVOs = SearchCustomer(pfeedbacktbl.customer_code, null, null);
                if (cusVOs != null)
                {
                    var cusTbl = cusVOs.FirstOrDefault();
                    feedbackVOView.customerVO = convertToCustomerVO(cusTbl);
                }

                // Each staff lookup goes through SearchStaff and ConvertStaffTblToStaffVO. An
                // unknown staff code therefore gives an empty staffVO rather than an exception
                // here.
                var accountantStaffVO = SearchStaff(pfeedbacktbl.accountable_staff_code);
                feedbackVOView.accountableStaffVO = ConvertStaffTblToStaffVO(accountantStaffVO);
                feedbackVOView.actionDescription = pfeedbacktbl.action_description;
                var assignstaffVO = SearchStaff(pfeedbacktbl.assigned_staff_code);
                feedbackVOView.assignedStaffVO = ConvertStaffTblToStaffVO(assignstaffVO);
          
                typeVO feedbackCategory = new typeVO();
                // ToString on an unset nullable number returns an empty string, so these codes
                // become "" rather than throwing.
                feedbackCategory.code = pfeedbacktbl.feedback_category.ToString();
                feedbackVOView.feedbackCategory = feedbackCategory;

                typeVO feedbackType = new typeVO();
                feedbackType.code = pfeedbacktbl.feedback_type.ToString();
                feedbackVOView.feedbackType = feedbackType;

                feedbackVOView.note = pfeedbacktbl.note;

                typeVO priority = new typeVO();
                priority.code = pfeedbacktbl.priority.ToString();
                feedbackVOView.priority = priority;
                // The received, resolved and update dates are read with .Value. A null date
                // therefore throws into the catch and leaves the later fields unset.
                feedbackVOView.receivedDate = pfeedbacktbl.received_date.Value;
                feedbackVOView.resolvedDate = pfeedbacktbl.resolved_date.Value;
                typeVO status = new typeVO();
                status.code = pfeedbacktbl.status.ToString();
                feedbackVOView.status = status;
                feedbackVOView.updateDate = pfeedbacktbl.update_date.Value;


            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in ConvertFeedbackTblTofeedbackVOView {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return feedbackVOView;
        }
        public List<feedbackVOView> SearchCustomerFeedBack(feedbackSCO feedbackSCO)
        {
            // Returns one page of complaints, newest feedback id first, with the display names of
            // status, priority, category and type filled from type_tbl. Any exception is logged,
            // and whatever was added to the list so far is returned.
            List<feedbackVOView> feedbackVOViewList = new List<feedbackVOView>();
            try
            {
                using (var dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    IQueryable<feedbackVOView> criteria = CreateCustomerFeedbackCriteria(feedbackSCO);
                    // currentPage counts from 1: page 2 with maxResult 10 skips 10 and takes 10.
                    // The criteria are already materialised, so this ordering and paging run in
                    // memory over every matching complaint.
                    int startSearchPosition = (feedbackSCO.currentPage - 1) * feedbackSCO.maxResult;
                    int maxResult = feedbackSCO.maxResult;
                    List<feedbackVOView> feedbackVOViewslist = criteria.OrderByDescending(c => c.feedbackId).Skip(startSearchPosition).Take(maxResult).ToList();

                    if (feedbackVOViewslist != null && feedbackVOViewslist.Count > 0)
                    {
                        feedbackVOViewList.AddRange(feedbackVOViewslist);
                    
                        // The four type_tbl reads run once per page, not once per row.
                        var statusTypes = GetCustomerFeedbackType("FEEDBACK_STATUS");
                        var priorityTypes = GetCustomerFeedbackType("FEEDBACK_PRIORITY");
                        var categoryTypes = GetCustomerFeedbackType("FEEDBACK_CATEGORY");
                        var typeTypes = GetCustomerFeedbackType("FEEDBACK_TYPE");



                        // For each row, the first type whose type_code equals the stored code
                        // supplies the name. Codes with no match, including the empty codes given
                        // to unset numbers, keep an unset name.
                        for (int i = 0; i < feedbackVOViewList.Count; i++)
                        {
                            foreach (type_tbl statusItem in statusTypes)
                            {
                                if (feedbackVOViewList[i].status.code.Equals(statusItem.type_code))
                                {
                                    feedbackVOViewList[i].status.name = statusItem.type_name;
                                    break;
                                }
                            }
                            foreach (type_tbl priorityItem in priorityTypes)
                            {
                                if (feedbackVOViewList[i].priority.code.Equals(priorityItem.type_code))
                                {
                                    feedbackVOViewList[i].priority.name = priorityItem.type_name;
                                    break;
                                }
                            }
                            foreach (type_tbl categoryItem in categoryTypes)
                            {
                                if (feedbackVOViewList[i].feedbackCategory.code.Equals(categoryItem.type_code))
                                {
                                    feedbackVOViewList[i].feedbackCategory.name = categoryItem.type_name;
                                    break;
                                }
                            }
                            foreach (type_tbl typeItem in typeTypes)
                            {
                                if (feedbackVOViewList[i].feedbackType.code.Equals(typeItem.type_code))
                                {
                                    feedbackVOViewList[i].feedbackType.name = typeItem.type_name;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("An exception was thrown while searching customer {0}", ex.StackTrace), "General", 3);
            }
            // Also runs after a logged exception, since the catch does not rethrow.
            Framework.SQLConnectionManager.CloseSharedConnections();

            return feedbackVOViewList;
        }


        private List<type_tbl> GetCustomerFeedbackType(string key)
        {
            // Returns all type_tbl rows of the given type_class, or null when there are none, so
            // callers that iterate the result need at least one row per class. Count and ToList
            // run as two queries.
            IQueryable<type_tbl> results = null;
            results = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.type_tbl.Where(f => f.type_class.Equals(key));
            if (results != null && results.Count() > 0)
            {
                return results.ToList();
            }

            return null;
        }

        public void AddEarningPoint(earningPointHistoryVO earningPointVO)
        {
            // Writes one earning_point_history_tbl row from the view. earningType is cast to byte,
            // so it must be within 0 to 255. value is stored as given, sign included.
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                DbSet<earning_point_history_tbl> earningPointHistories = dataContext.earning_point_history_tbl;
                earning_point_history_tbl epht = new earning_point_history_tbl();

                epht.created_date = earningPointVO.createdDate;
                epht.customer_code = earningPointVO.customerCode;
                epht.earning_type = (byte)earningPointVO.earningType;
                epht.level_code = earningPointVO.levelCode;
                epht.ref_doc_number = earningPointVO.refDocNumber;
                epht.store_code = earningPointVO.storeCode;
                epht.transaction_number = earningPointVO.transactionNumber;
                epht.update_date = earningPointVO.updateDate;
                epht.value = earningPointVO.value;
                
                earningPointHistories.Add(epht);
                dataContext.SaveChanges();
            }
            Framework.SQLConnectionManager.CloseSharedConnections();
        }

        public EarningPointVO GetEarningPoint(string customerCode, DateTime date) {
            // Computes point totals for a customer whose current membership history has Status 1.
            // For any other status, or no history, it returns a fresh EarningPointVO with default
            // values, never null. Entries with earning_type 3 are summed separately as
            // RedeemPoints, and all other types as earned points. EarningPoints uses a window
            // starting 364 days before the membership start. TotalPoints and RedeemPoints start at
            // a division-dependent date.
            EarningPointVO earningPointVO = new EarningPointVO();
            var membershipLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMembershipLocalService>();
            var membershipVO = membershipLocalService.GetMembershipByCounterCode(Config.GetInstance.Store.ID);
            if (membershipVO != null) {
                var membershipSetup = membershipVO[0];
            }
            var membershipHistory = membershipLocalService.GetMembershipHistoryByCustomerCode(customerCode);
            if (membershipHistory != null && membershipHistory.Status == 1) {
                // The level is set before any point query, so a member with no history entries
                // still reports the level with zero points.
                earningPointVO.level = membershipHistory.MembershipLevelCode;
                using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                    IQueryable<earning_point_history_tbl> query = dataContext.earning_point_history_tbl
                        .Where(ep => ep.customer_code.Equals(customerCode));

                    // Query date range
                    var queryStartTime = membershipHistory.StartDate;
                    IQueryable<earning_point_history_tbl> queryWithRedeemable;
                    // The bound is midnight of the membership start day minus 364 days, with no
                    // upper end. A start at 15:30 on day D gives 00:00 on D minus 364, and entries
                    // after the start are counted too.
                    DateTime dateRollBack = queryStartTime.Date.AddDays(-364);
                    queryWithRedeemable = query.Where(x => DateTime.Compare(x.created_date, dateRollBack) >= 0);
                    // Each Count() runs a query before the matching Sum, so an empty set never
                    // reaches Sum(...).Value. An Entity Framework Sum over no rows of a nullable
                    // column yields null.
                    if (queryWithRedeemable != null && queryWithRedeemable.Count() > 0) {
                        queryWithRedeemable = queryWithRedeemable.Where(x => x.earning_type != 3);
                        if (queryWithRedeemable != null && queryWithRedeemable.Count() > 0) {
                            earningPointVO.EarningPoints = queryWithRedeemable.Sum(x => x.value).Value;
                        }

                    }
                    string division = Config.GetInstance.Terminal.Division;
                    // The division code "BRIDATO" counts totals from PointsStartDate; every other
                    // division counts from the membership StartDate. Milliseconds are trimmed
                    // before the bound is compared with created_date.
                    if (division.Equals("BRIDATO")) {
                        var startDate = membershipHistory.PointsStartDate;
                        startDate = DateUtils.TrimMilliseconds(startDate);
                        query = query.Where(x => DateTime.Compare(x.created_date, startDate) >= 0);

                    }
                    else {
                        var startDate = membershipHistory.StartDate;
                        startDate = DateUtils.TrimMilliseconds(startDate);
                        query = query.Where(x => DateTime.Compare(x.created_date, startDate) >= 0);
                    }
                    // End query date range

                    if (query != null && query.Count() > 0) {
                        var queryEarnedValues = query.Where(x => x.earning_type != 3);
                        if (queryEarnedValues != null && queryEarnedValues.Count() > 0) {
                            earningPointVO.TotalPoints = queryEarnedValues.Sum(x => x.value).Value;
                        }

                        // Redeem entries are summed as stored, without changing their sign.
                        var queryUsedValues = query.Where(x => x.earning_type == 3);
                        if (queryUsedValues != null && queryUsedValues.Count() > 0) {
                            earningPointVO.RedeemPoints = queryUsedValues.Sum(x => x.value).Value;
                        }

                        // Adds the two totals as stored: earned 500 and a redeem sum of -200 give
                        // 300.
                        earningPointVO.RemainPoints = earningPointVO.TotalPoints + earningPointVO.RedeemPoints;

                    }

                }

            }
            Framework.SQLConnectionManager.CloseSharedConnections();
            return earningPointVO;
        }

        /// <summary>
        /// Sums every non-redeem entry of the customer over all time, with no date window and no
        /// membership check. It returns 0 when there are none.
        /// </summary>
        public decimal GetAccumulationPoint(string customerCode) {
            decimal accPoints = 0;

            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                IQueryable<earning_point_history_tbl> query = dataContext.earning_point_history_tbl
                    .Where(ep => ep.customer_code.Equals(customerCode));

                if (query != null && query.Count() > 0) {
                    query = query.Where(x => x.earning_type != 3);
                    if (query != null && query.Count() > 0) {
                        accPoints = (decimal)query.Sum(x => x.value);
                    }
                }
            }
            Framework.SQLConnectionManager.CloseSharedConnections();
            return accPoints;
        }

        public List<WSProxy.WcfInventoryService.itemVO> LoadListService() {
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                // Lists undeleted items of item_type 1 whose sku does not end in F, S or T. Each
                // item becomes an itemVO holding the sku and a label built from the sku and
                // item_name_vn, stored in itemNameEn. The list is built before the context is
                // disposed.
                var queryLookup = dataContext.item_tbl
                                .Where(i => i.item_type == 1 && i.delete_flag == false
                               && !i.sku.EndsWith("F") && !i.sku.EndsWith("S") && !i.sku.EndsWith("T"))
                                .Select(i => new WSProxy.WcfInventoryService.itemVO { sku = i.sku, itemNameEn = i.sku + " - " + i.item_name_vn });
                if (queryLookup != null) {
                    return queryLookup.ToList();
                }

            }
            return null;
        }

        public decimal GetTotalAvailbleMoney(string customerCode) {
            decimal avaiMoney = 0;

            // Sums available_value over the customer's vouchers of voucher_gift_type 1 and status
            // 1, and returns 0 when there are none.
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                var queryLookup = dataContext.voucher_gift_tbl
                        .Where(v => v.customer_code == customerCode && v.voucher_gift_type == 1 && v.status == 1);

                if (queryLookup != null && queryLookup.Count() > 0) {
                    queryLookup = queryLookup.OrderByDescending(x => x.valid_to);
                    avaiMoney = queryLookup.Sum(x => x.available_value);
                }
            }
            return avaiMoney;
        }
        public long CoutService(string cusCode, string serSku)
        {
            // Counts the customer's active service vouchers from CreateServiceCriteria, optionally
            // limited to one sku. Exceptions are passed to the General policy and then thrown
            // again.
            long count = 0;
            try
            {
                count = CreateServiceCriteria(cusCode, serSku).Count();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return count;
        }
        private IQueryable<eWalletItemVO> CreateServiceCriteria(string customerCode, string serSku)
        {
            // Joins active vouchers of voucher_gift_type 2 to item_tbl on ref_sku = sku, and
            // projects each pair into an eWalletItemVO. A voucher whose ref_sku matches no item is
            // dropped by the inner join. The sku filter is added only when serSku is not empty and
            // the unfiltered set has rows, which costs one COUNT query while building. The
            // returned query stays bound to the context and runs when the caller enumerates it.
            RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
            var results = dataContext.voucher_gift_tbl.Join(dataContext.item_tbl,
                v => v.ref_sku, i => i.sku,
                (v, i) => new { v, i })
                .Where(h => h.v.customer_code == customerCode && h.v.status == 1 && h.v.voucher_gift_type == 2);

            IQueryable<eWalletItemVO> eWalletItemVOs = results.Select(h => new eWalletItemVO
            {
                serviceSku = h.i.sku,
                serviceName = h.i.item_name_en,
                createdDate = h.v.update_date,
                value = (int)h.v.available_value,
                expiredDate = h.v.valid_to.Value,
            });
            if (eWalletItemVOs != null && eWalletItemVOs.Count() > 0 && !string.IsNullOrEmpty(serSku))
            {
                eWalletItemVOs = eWalletItemVOs.Where(x => x.serviceSku == serSku);
            }
            return eWalletItemVOs;
        }

        public List<eWalletItemVO> SearchService(string cusCode, string sku, int currentPage)
        {
            // Pages the customer's service vouchers Constants.MAX_RECORD rows at a time, newest
            // update_date first. currentPage counts from 1, so page 2 skips MAX_RECORD rows.
            // Errors go to the General policy and are thrown again.
            List<eWalletItemVO> eWalletItemVOList = new List<eWalletItemVO>();
            try
            {
                var criteria = CreateServiceCriteria(cusCode, sku);
                int startSearchPosition = (currentPage - 1) * Constants.MAX_RECORD;
                int maxResult = Constants.MAX_RECORD;
                var results = criteria.OrderByDescending(c => c.createdDate).Skip(startSearchPosition).Take(maxResult).ToList();
                if (results != null && results.Count > 0)
                {
                    eWalletItemVOList.AddRange(results);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }

            return eWalletItemVOList;
        }
        public int? CalculateTotalAvaiQty(string customerCode, string serSku)
        {
            // Returns the sum of value over the matching service vouchers, or null rather than 0
            // when there are none.
            int? totalQty = null;
            try
            {
                var criteria = CreateServiceCriteria(customerCode, serSku);
                if (criteria != null && criteria.Count() > 0)
                {
                    totalQty = (int)criteria.Sum(x => x.value);
                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            return totalQty;
        }

        public DateTime? GetServiceMaxValidTo(string customerCode)
        {
            // Returns valid_to of the first voucher when sorted by valid_to descending. It uses
            // the same voucher_gift_type 1, status 1 set that GetTotalAvailbleMoney sums, and
            // returns null when the customer has no such vouchers.
            DateTime? dateMax = null;
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var queryLookup = dataContext.voucher_gift_tbl
                        .Where(v => v.customer_code == customerCode && v.voucher_gift_type == 1 && v.status == 1);

                if (queryLookup != null && queryLookup.Count() > 0)
                {
                    queryLookup = queryLookup.OrderByDescending(x => x.valid_to);
                    dateMax = queryLookup.First().valid_to;
                }
            }
            return dateMax;
        }

        public void ChangeCustomerChannel(string customerCode, bool pushServer=false) {
            // Moves an existing customer to channel "R" at the current store, clears
            // change_channel_flag, stamps update_date and saves. An unknown code does nothing.
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                IQueryable<customer_tbl> fdQuery = dataContext.customer_tbl.Where(c => c.customer_code.Equals(customerCode));
                if (fdQuery != null && fdQuery.Any()) {
                    customer_tbl customer = fdQuery.FirstOrDefault();
                    customer.channel = "R";
                    customer.change_channel_flag = false;
                    customer.store_code = Framework.Config.GetInstance.Store.ID;
                    customer.update_date = DateTime.Now;
                    dataContext.SaveChanges();


                    // The upload happens only after the local save. If UpdateCustomer throws, the
                    // local change stays and the exception reaches the caller.
                    if (pushServer) {
                        customerVO customerDTO = this.convertFromTbl(customer);
                        var syncService = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                        syncService.UpdateCustomer(customerDTO);
                    }
                }
            }
        }

        private customerVO convertFromTbl(customer_tbl cusTbl) {
            // Copies every mapped customer column into a proxy customerVO, and returns null for a
            // null row. Each nullable column sets its ...Specified flag only when it holds a
            // value, while customerId and updateDate are always marked specified. Unlike
            // convertToCustomerVO, list fields keep their ';' separators and names are not
            // trimmed.
            customerVO customerDTO = null;
            if (cusTbl != null) {
                customerDTO = new customerVO();
                customerDTO.address1 = cusTbl.address_1;
                customerDTO.address2 = cusTbl.address_2;
                customerDTO.allergiesInfo = cusTbl.allergies_info;
                customerDTO.baCode = cusTbl.ba_code;
                if (cusTbl.birthday.HasValue) {
                    customerDTO.birthday = cusTbl.birthday.Value;
                    customerDTO.birthdaySpecified = true;
                }

                if (cusTbl.birthday_day.HasValue) {
                    customerDTO.birthdayDay = cusTbl.birthday_day.Value;
                    customerDTO.birthdayDaySpecified = true;
                }

                if (cusTbl.birthday_month.HasValue) {
                    customerDTO.birthdayMonth = cusTbl.birthday_month.Value;
                    customerDTO.birthdayMonthSpecified = true;
                }

                if (cusTbl.birthday_year.HasValue) {
                    customerDTO.birthdayYear = cusTbl.birthday_year.Value;
                    customerDTO.birthdayYearSpecified = true;
                }

                customerDTO.birthPlace = cusTbl.birth_place;
                customerDTO.brandCode = cusTbl.brand_code;
                customerDTO.changeChannelFlag = cusTbl.change_channel_flag;
                customerDTO.channel = cusTbl.channel;
                customerDTO.companyName = cusTbl.company_name;
                customerDTO.country = cusTbl.country;
                customerDTO.createdBy = cusTbl.created_by;
                if (cusTbl.crm_join_date.HasValue) {
                    customerDTO.crmJoinDate = cusTbl.crm_join_date.Value;
                    customerDTO.crmJoinDateSpecified = true;
                }
                customerDTO.customerCode = cusTbl.customer_code;
                customerDTO.customerGroupCode = cusTbl.customer_group_code;
                customerDTO.customerId = cusTbl.customer_id;
                customerDTO.customerIdSpecified = true;
                customerDTO.customerType = cusTbl.customer_type;
                customerDTO.deleteFlag = cusTbl.delete_flag;
                customerDTO.dirtyFlag = cusTbl.dirty_flag;
                customerDTO.district = cusTbl.district;
                customerDTO.email = cusTbl.email;
                customerDTO.facebookId = cusTbl.facebook_id;
                customerDTO.fax = cusTbl.fax;
                customerDTO.firstName = cusTbl.first_name;
                customerDTO.fullName = cusTbl.full_name;
                customerDTO.imagePath = cusTbl.image_path;
                customerDTO.interestedIn = cusTbl.interested_in;
                customerDTO.joinClubs = cusTbl.join_clubs;

                if (cusTbl.join_date.HasValue) {
                    customerDTO.joinDate = cusTbl.join_date.Value;
                    customerDTO.joinDateSpecified = true;
                }
                customerDTO.lastName = cusTbl.last_name;
                if (cusTbl.last_visited_date.HasValue) {
                    customerDTO.lastVisitedDate = cusTbl.last_visited_date.Value;
                    customerDTO.lastVisitedDateSpecified = true;
                }

                customerDTO.loyaltyFlag = cusTbl.loyalty_flag;
                customerDTO.middleName = cusTbl.middle_name;
                customerDTO.note = cusTbl.note;
                customerDTO.passportNumber = cusTbl.passport_number;
                customerDTO.personalId = cusTbl.personal_id;
                customerDTO.province = cusTbl.province;
                customerDTO.referalCode = cusTbl.referal_code;
                customerDTO.regionCode = cusTbl.region_code;
                customerDTO.sex = cusTbl.sex;
                customerDTO.skinConcern = cusTbl.skin_concern;
                customerDTO.skinType = cusTbl.skin_type;
                customerDTO.sourceOrigin = cusTbl.source_origin;
                customerDTO.status = cusTbl.status;
                customerDTO.storeCode = cusTbl.store_code;
                customerDTO.street = cusTbl.street;
                customerDTO.tel1 = cusTbl.tel_1;
                customerDTO.tel2 = cusTbl.tel_2;
                customerDTO.tel3 = cusTbl.tel_3;
                customerDTO.title = cusTbl.title;
                customerDTO.updateDate = cusTbl.update_date;
                customerDTO.updateDateSpecified = true;
                customerDTO.ward = cusTbl.ward;

            }
            return customerDTO;
        }

        public bool AddCustomer(customerVO customerInfo, bool isEdit) {
            // Inserts or updates a customer row from customerInfo and always returns true. An
            // existing row with the same code is updated in place whatever isEdit says. A new row
            // is added only when isEdit is false, so an edit of an unknown code saves nothing.
            bool isExisting = false;
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                // Add a new entity:
                DbSet<customer_tbl> cusTbl = dataContext.customer_tbl;
                customer_tbl cusTblForLocal = this.getCustomer(dataContext, customerInfo.customerCode);
                if (cusTblForLocal == null) {
                    cusTblForLocal = new customer_tbl();
                }
                else {
                    isExisting = true;
                }
                this.GetCustomerVOInfoToTbl(customerInfo, cusTblForLocal, isEdit);
                if (!isEdit && !isExisting) {
                    cusTbl.Add(cusTblForLocal);
                }
                // The customer row is saved before the reward step, so the reward only follows a
                // customer already stored.
                dataContext.SaveChanges();

                // A referral reward is written at sign-up only when add_reward_when_buying is
                // false. When it is true, rewards are handled through AddRewardHistory instead.
                // The reward is created only when a new customer with a referral code is added,
                // not on edits.
                if (!isEdit && !isExisting && !string.IsNullOrEmpty(customerInfo.referalCode) && !ConfigUtils.ConvertToBoolean(CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("add_reward_when_buying"))) {
                    // The referral code is passed as the reward's customer_code and the new
                    // customer's code as ref_customer_code. The reward row therefore belongs to
                    // the referrer and names the new customer.
                    addRewardHistory(dataContext, customerInfo.referalCode, customerInfo.customerCode);
                }
            }
            return true;
        }

        private customer_tbl getCustomer(RmsEntities dataContext, string customerCode) {
            // Exact code lookup that includes deleted rows and returns null when the code is
            // absent. The row is tracked by the given context, so SaveChanges on that context
            // writes any edits to it.
            return dataContext.customer_tbl.Where(c => c.customer_code == customerCode).FirstOrDefault();
        }

        private customer_tbl GetCustomerVOInfoToTbl(customerVO CustomerInfo, customer_tbl customer_entity, bool isEdit) {
            // Copies customerInfo onto the entity in place and returns the same entity. On an
            // edit, join_date, store_code, channel and change_channel_flag keep their stored
            // values. Birthday parts, consent_at, consent_date and join_date are written only when
            // their ...Specified flag is set, so an unspecified value never clears a stored one.
            // The other fields are overwritten, even with null.
            customer_entity.customer_code = CustomerInfo.customerCode;
            customer_entity.first_name = CustomerInfo.firstName;
            customer_entity.last_name = CustomerInfo.lastName;
            customer_entity.full_name = CustomerInfo.fullName;
            customer_entity.facebook_id = CustomerInfo.facebookId;
            customer_entity.email = CustomerInfo.email;
            customer_entity.tel_2 = CustomerInfo.tel2;
            customer_entity.tel_3 = CustomerInfo.tel3;
            customer_entity.status = CustomerInfo.status;
            customer_entity.update_date = CustomerInfo.updateDate;
            customer_entity.note = CustomerInfo.note;
            customer_entity.address_1 = CustomerInfo.address1;
            customer_entity.country = CustomerInfo.country;
            customer_entity.province = CustomerInfo.province;
            customer_entity.district = CustomerInfo.district;
            customer_entity.ward = CustomerInfo.ward;
            customer_entity.street = CustomerInfo.street;
            customer_entity.customer_type = CustomerInfo.customerType;
            customer_entity.personal_id = CustomerInfo.personalId;
            customer_entity.allow_contacted_flag = CustomerInfo.allowContactedFlag;
            if (!isEdit)
            {
                if (CustomerInfo.joinDateSpecified) {
                    customer_entity.join_date = CustomerInfo.joinDate;
                }

                customer_entity.store_code = CustomerInfo.storeCode;
                customer_entity.channel = CustomerInfo.channel;
                customer_entity.change_channel_flag = CustomerInfo.changeChannelFlag;
            }
            customer_entity.customer_group_code = CustomerInfo.customerGroupCode;
            customer_entity.skin_type = CustomerInfo.skinType;
            customer_entity.skin_concern = CustomerInfo.skinConcern;
            customer_entity.allergies_info = CustomerInfo.allergiesInfo;
            customer_entity.referal_code = CustomerInfo.referalCode;
            customer_entity.join_clubs = CustomerInfo.joinClubs;
            customer_entity.sex = CustomerInfo.sex;
            if (CustomerInfo.birthdayDaySpecified) {
                customer_entity.birthday_day = CustomerInfo.birthdayDay;
            }
            if (CustomerInfo.birthdayMonthSpecified) {
                customer_entity.birthday_month = CustomerInfo.birthdayMonth;
            }
            if (CustomerInfo.birthdayYearSpecified) {
                customer_entity.birthday_year = CustomerInfo.birthdayYear;
            }
            customer_entity.ba_code = CustomerInfo.baCode;
            customer_entity.source_origin = CustomerInfo.sourceOrigin;
            customer_entity.loyalty_flag = CustomerInfo.loyaltyFlag;
            customer_entity.region_code = CustomerInfo.regionCode;
            customer_entity.brand_code = CustomerInfo.brandCode;
            if (CustomerInfo.consentAtSpecified) {
                customer_entity.consent_at = CustomerInfo.consentAt;
            }
            if (CustomerInfo.consentDateSpecified) {
                customer_entity.consent_date = CustomerInfo.consentDate;
            }

            if (CustomerInfo.customerExtraInfo != null) {
                // The extra info is stored as a JSON string; when it is null, the stored
                // extra_info is left unchanged.
                customer_entity.extra_info = JsonConvert.SerializeObject(CustomerInfo.customerExtraInfo);
            }
            return customer_entity;
        }

        public void AddRewardHistory(reward_history_tbl rhTbl) {
            // Inserts the given reward row and saves it. When the row has reward_status 1 and
            // add_reward_when_buying is true, a second statement updates reward_link_tbl. Every
            // link whose used_reward_number belongs to an active reward with ref_customer_code
            // equal to this row's customer_code then gets this row's reward_number.
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                DbSet<reward_history_tbl> rhTable = dataContext.reward_history_tbl;
                bool isAddRewardWhenBuying = ConfigUtils.ConvertToBoolean(CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("add_reward_when_buying"));
                rhTable.Add(rhTbl);
                dataContext.SaveChanges();

                if (rhTbl.reward_status == 1 && isAddRewardWhenBuying) {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("UPDATE reward_link_tbl SET used_reward_number = @p0 WHERE ");
                    sb.Append(" used_reward_number IN (SELECT reward_number FROM reward_history_tbl ");
                    sb.Append(" WHERE ref_customer_code=@p1 AND reward_status=1);");

                    string query = sb.ToString();

                    // The two values bind positionally to @p0 and @p1, with nulls passed as empty
                    // strings. The statement runs after SaveChanges, so the inserted reward stays
                    // even if this update fails.
                    dataContext.Database.ExecuteSqlCommand(query, rhTbl.reward_number ?? string.Empty, rhTbl.customer_code ?? string.Empty);

                }
            }
        }

        public customerVO GetCustomerByCode(string customerCode) {
            // Returns the full converted customer, deleted or not. It returns null for an unknown
            // code, because convertFromTbl passes null through.
            customerVO customerVO = null;
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                customer_tbl cusTbl = this.getCustomer(dataContext, customerCode);
                customerVO = this.convertFromTbl(cusTbl);
            }
            return customerVO;
        }

        private void addRewardHistory(RmsEntities dataContext, string customerCode, string refCustomerCode) {
            // Writes one active reward worth 1 point, with an empty receipt number and a new id
            // from GenerateID with prefix "RW" and the store's DB code. It saves the reward, then
            // uploads it through ISyncUploadServices. Because the save comes first, an upload
            // failure leaves the reward stored and propagates after the customer has already been
            // saved.
            DbSet<reward_history_tbl> rhTable = dataContext.reward_history_tbl;
            string rewardNumber = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GenerateID("RW",
                Config.GetInstance.Store.DBCode, 20);
            reward_history_tbl rh = new reward_history_tbl();
            rh.reward_number = rewardNumber;
            rh.customer_code = customerCode;
            rh.ref_customer_code = refCustomerCode;
            rh.points = 1;
            rh.create_date = DateTime.Now;
            rh.update_date = DateTime.Now;
            rh.reward_status = 1;
            rh.receipt_number = "";
            rhTable.Add(rh);
            dataContext.SaveChanges();
            var rhVO = ConvertToRewardHistoyVO(rh);
            var syncService = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
            syncService.AddRewardHistory(rhVO);
        }

        public rewardHistoryVO ConvertToRewardHistoyVO(reward_history_tbl rhTbl) {
            // Maps a reward row for upload and returns null for null. points, create_date and
            // update_date are read with .Value, so they must be set, while a missing reward_status
            // defaults to 1.
            rewardHistoryVO rhVO = null;
            if (rhTbl != null) {
                rhVO = new rewardHistoryVO();
                rhVO.customerCode = rhTbl.customer_code;
                rhVO.refCustomerCode = rhTbl.ref_customer_code;
                rhVO.rewardNumber = rhTbl.reward_number;
                rhVO.points = rhTbl.points.Value;
                rhVO.pointsSpecified = true;
                rhVO.createDate = rhTbl.create_date.Value;
                rhVO.createDateSpecified = true;
                rhVO.updateDate = rhTbl.update_date.Value;
                rhVO.updateDateSpecified = true;
                rhVO.receiptNumber = rhTbl.receipt_number;
                rhVO.rewardStatus = rhTbl.reward_status.HasValue ? rhTbl.reward_status.Value : 1;
                rhVO.rewardStatusSpecified = true;
            }
            return rhVO;
        }

        public rewardHistoryVO GetRewardHistory(string rewardNumber) {
            // Looks up one reward by number, projecting only its number, customer codes, receipt
            // number and status. A missing status becomes 0 here, unlike the default of 1 in
            // ConvertToRewardHistoyVO. It returns null for an unknown number.
            rewardHistoryVO rhVO = null;
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                var results = dataContext.reward_history_tbl
                    .Where(rh => rh.reward_number.Equals(rewardNumber))
                    .Select(rh => new rewardHistoryVO {
                        rewardNumber = rh.reward_number,
                        customerCode = rh.customer_code,
                        refCustomerCode = rh.ref_customer_code,
                        receiptNumber = rh.receipt_number,
                        rewardStatus = rh.reward_status != null ? rh.reward_status.Value : 0
                    });
                // Count and FirstOrDefault run as two queries; returning inside the using block
                // disposes the context once the value is read.
                if(results.Count() > 0) {
                    rhVO = results.FirstOrDefault();
                }
                return rhVO;
            }
        }

        public List<earningPointHistoryVO> GetEarningPointHistory(string receiptNumber, sbyte? pEarningType) {
            // Returns one entry per history row with this ref_doc_number and earning type. Each
            // entry carries only value, with null mapped to 0, and every other field at its
            // default. The list is empty rather than null when nothing matches.
            List<earningPointHistoryVO> epVOList = new List<earningPointHistoryVO>();
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                var results = dataContext.earning_point_history_tbl
                    .Where(rh => rh.ref_doc_number.Equals(receiptNumber) && pEarningType == rh.earning_type)
                    .Select(rh => new earningPointHistoryVO {
                        value = rh.value == null ? 0 : rh.value.Value
                    });
                if (results.Count() > 0) {
                    epVOList = results.ToList<earningPointHistoryVO>();
                }
                return epVOList;
            }
        }

        /// <summary>
        /// Builds the customer search of the advanced search and its export on the local
        /// customers: each text criterion of customerSCO matches by eq, like (contains) and in; phone matches any of the three telephone columns and address any
        /// part of the address; createDate is the join date, calculationDate the start of the
        /// current membership, lastTransactionDate the last visit. Deleted customers are left out
        /// unless deleteFlag is specified. The query is not run here; the membership and point
        /// columns kept on customer_tbl fill currentLevel, and the responsible BA's name comes from
        /// staff_tbl.
        /// </summary>
        private IQueryable<customerVO> buildCustomerQueryInfo(customerSCO sco, RmsEntities dataContext) {
            IQueryable<customer_tbl> query = dataContext.customer_tbl;
            // Without the flag only undeleted customers match. With it the given value is matched,
            // so deleteFlag true returns only deleted customers.
            if (sco.deleteFlagSpecified) {
                bool deleteFlag = sco.deleteFlag;
                query = query.Where(c => c.delete_flag == deleteFlag);
            }
            else {
                query = query.Where(c => !c.delete_flag);
            }
            query = LocalQueryHelper.WhereText(query, sco.customerCode, "customer_code");
            query = LocalQueryHelper.WhereText(query, sco.firstName, "first_name");
            query = LocalQueryHelper.WhereText(query, sco.lastName, "last_name");
            if (sco.fullName != null && !string.IsNullOrEmpty(sco.fullName.like)) {
                // The name is also tried without its diacritics, as SearchCustomer does.
                string likeName = sco.fullName.like;
                string enName = Framework.Utils.StringUtils.RemoveDiacritics(likeName);
                // fullName.like is passed as null here so that WhereText applies only eq and in;
                // the contains test on the next line takes the place of like.
                query = LocalQueryHelper.WhereText(query, sco.fullName.eq, null, sco.fullName.@in, "full_name");
                query = query.Where(c => c.full_name.Contains(likeName) || c.full_name.Contains(enName));
            }
            else {
                query = LocalQueryHelper.WhereText(query, sco.fullName, "full_name");
            }
            query = LocalQueryHelper.WhereText(query, sco.phone, "tel_1", "tel_2", "tel_3");
            query = LocalQueryHelper.WhereText(query, sco.note, "note");
            query = LocalQueryHelper.WhereText(query, sco.address, "address_1", "address_2", "street", "ward", "district", "province");
            query = LocalQueryHelper.WhereText(query, sco.country, "country");
            query = LocalQueryHelper.WhereText(query, sco.province, "province");
            query = LocalQueryHelper.WhereText(query, sco.district, "district");
            query = LocalQueryHelper.WhereText(query, sco.ward, "ward");
            query = LocalQueryHelper.WhereText(query, sco.storeCode, "store_code");
            query = LocalQueryHelper.WhereText(query, sco.customerGroup, "customer_group_code");
            query = LocalQueryHelper.WhereText(query, sco.baCodes, "ba_code");
            query = LocalQueryHelper.WhereText(query, sco.brand, "brand_code");
            query = LocalQueryHelper.WhereText(query, sco.introducerCode, "referal_code");
            query = LocalQueryHelper.WhereText(query, sco.membershipCode, "membership_code");
            query = LocalQueryHelper.WhereText(query, sco.membershipLevelCode, "level_code");
            query = LocalQueryHelper.WhereText(query, sco.allergies, "allergies_info");
            query = LocalQueryHelper.WhereText(query, sco.skinType, "skin_type");
            query = LocalQueryHelper.WhereText(query, sco.skinConcern, "skin_concern");
            if (sco.allowContactedFlagSpecified) {
                bool allowContacted = sco.allowContactedFlag;
                query = query.Where(c => c.allow_contacted_flag == allowContacted);
            }
            if (sco.dob != null) {
                if (sco.dob.daySpecified) {
                    int day = sco.dob.day;
                    query = query.Where(c => c.birthday_day == day);
                }
                if (sco.dob.monthSpecified) {
                    int month = sco.dob.month;
                    query = query.Where(c => c.birthday_month == month);
                }
                if (sco.dob.yearSpecified) {
                    int year = sco.dob.year;
                    query = query.Where(c => c.birthday_year == year);
                }
            }
            // Null entries are ignored. A customer must have a stored birthday_month in the
            // remaining set, so customers without a month never match this filter.
            if (sco.monthOfBirth != null && sco.monthOfBirth.Any(m => m.HasValue)) {
                List<int> months = sco.monthOfBirth.Where(m => m.HasValue).Select(m => m.Value).ToList();
                query = query.Where(c => c.birthday_month.HasValue && months.Contains(c.birthday_month.Value));
            }
            // eq, ge and le can be combined and are ANDed: ge 0 together with le 1 keeps sex 0 and
            // 1.
            if (sco.sex != null) {
                if (sco.sex.eqSpecified) {
                    int sex = (int)sco.sex.eq;
                    query = query.Where(c => c.sex == sex);
                }
                if (sco.sex.geSpecified) {
                    int sexFrom = (int)sco.sex.ge;
                    query = query.Where(c => c.sex >= sexFrom);
                }
                if (sco.sex.leSpecified) {
                    int sexTo = (int)sco.sex.le;
                    query = query.Where(c => c.sex <= sexTo);
                }
            }
            // The point filters compare remain_points, and a null remain_points satisfies none of
            // the comparisons.
            if (sco.currentPoints != null) {
                if (sco.currentPoints.eqSpecified) {
                    decimal points = (decimal)sco.currentPoints.eq;
                    query = query.Where(c => c.remain_points == points);
                }
                if (sco.currentPoints.geSpecified) {
                    decimal pointsFrom = (decimal)sco.currentPoints.ge;
                    query = query.Where(c => c.remain_points >= pointsFrom);
                }
                if (sco.currentPoints.leSpecified) {
                    decimal pointsTo = (decimal)sco.currentPoints.le;
                    query = query.Where(c => c.remain_points <= pointsTo);
                }
            }
            // Entries that are not whole numbers are skipped. If none parse, the list is empty and
            // no customer matches, while a null or empty array leaves this filter off.
            if (sco.consentAt != null && sco.consentAt.Length > 0) {
                List<int> consentAts = new List<int>();
                foreach (string consent in sco.consentAt) {
                    int consentAt;
                    if (int.TryParse(consent, out consentAt)) {
                        consentAts.Add(consentAt);
                    }
                }
                query = query.Where(c => c.consent_at.HasValue && consentAts.Contains(c.consent_at.Value));
            }
            query = LocalQueryHelper.WhereDate(query, sco.createDate, "join_date");
            query = LocalQueryHelper.WhereDate(query, sco.calculationDate, "start_date");
            query = LocalQueryHelper.WhereDate(query, sco.lastTransactionDate, "last_visited_date");

            // Null dates project as DateTime.MinValue, and the paired ...Specified flag is false
            // in exactly those cases, so readers should check the flag before using the date.
            DateTime noDate = DateTime.MinValue;
            // The projection stays a query that callers page or count before it runs. baName
            // becomes a correlated subquery per customer, giving "last_name first_name" of the
            // first staff row with that BA code, or null.
            return query.Select(c => new customerVO {
                customerId = c.customer_id,
                customerIdSpecified = true,
                customerCode = c.customer_code,
                customerType = c.customer_type,
                customerGroupCode = c.customer_group_code,
                title = c.title,
                firstName = c.first_name,
                middleName = c.middle_name,
                lastName = c.last_name,
                fullName = c.full_name,
                sex = c.sex,
                birthdayDay = c.birthday_day ?? 0,
                birthdayDaySpecified = c.birthday_day.HasValue,
                birthdayMonth = c.birthday_month ?? 0,
                birthdayMonthSpecified = c.birthday_month.HasValue,
                birthdayYear = c.birthday_year ?? 0,
                birthdayYearSpecified = c.birthday_year.HasValue,
                personalId = c.personal_id,
                passportNumber = c.passport_number,
                email = c.email,
                facebookId = c.facebook_id,
                tel1 = c.tel_1,
                tel2 = c.tel_2,
                tel3 = c.tel_3,
                address1 = c.address_1,
                address2 = c.address_2,
                street = c.street,
                ward = c.ward,
                district = c.district,
                province = c.province,
                country = c.country,
                note = c.note,
                storeCode = c.store_code,
                brandCode = c.brand_code,
                regionCode = c.region_code,
                channel = c.channel,
                baCode = c.ba_code,
                baName = dataContext.staff_tbl.Where(s => s.staff_code == c.ba_code).Select(s => s.last_name + " " + s.first_name).FirstOrDefault(),
                referalCode = c.referal_code,
                allergiesInfo = c.allergies_info,
                skinType = c.skin_type,
                skinConcern = c.skin_concern,
                sourceOrigin = c.source_origin,
                joinClubs = c.join_clubs,
                loyaltyFlag = c.loyalty_flag,
                allowContactedFlag = c.allow_contacted_flag,
                memberCardNumber = c.member_card_number,
                status = c.status,
                joinDate = c.join_date ?? noDate,
                joinDateSpecified = c.join_date.HasValue,
                JoinDate = c.join_date ?? noDate,
                MembershipName = c.level_name,
                MembershipLevel = c.level_name,
                ActualPts = c.remain_points ?? 0,
                AccumulationPts = c.accumulation_points ?? 0,
                currentLevel = new membershipHistoryVO {
                    membershipCode = c.membership_code,
                    effectedDate = c.effected_date ?? noDate,
                    effectedDateSpecified = c.effected_date.HasValue,
                    expiredDate = c.expired_date ?? noDate,
                    expiredDateSpecified = c.expired_date.HasValue,
                    accumulationPoints = c.accumulation_points ?? 0,
                    totalPoints = c.total_points ?? 0,
                    redeemPoints = c.redeem_points ?? 0,
                    remainPoints = c.remain_points ?? 0,
                    membershipLevelVO = new membershipLevelVO {
                        membershipCode = c.membership_code,
                        membershipName = c.membership_name,
                        levelName = c.level_name
                    }
                },
                updateDate = c.update_date,
                updateDateSpecified = true
            });
        }

        /// <summary>
        /// Reads the complaints of the feedback search on the local feedback table and returns
        /// them as views: customer, accountable and assigned staff are looked up by code (an
        /// unknown code gives an object holding only the code), and status, priority, category
        /// and type carry their number as code (empty when unset). Criteria: feedback id, customer
        /// code, customer name (contains, also without diacritics), customer phone (contains, any
        /// telephone), staff codes, store codes, the numeric fields when specified, and the
        /// received and resolved dates (same calendar day). Deleted complaints are left out.
        /// </summary>
        private IQueryable<feedbackVOView> CreateCustomerFeedbackCriteria(feedbackSCO sco) {
            // Unlike buildCustomerQueryInfo, this method runs the query itself and wraps the
            // finished views with AsQueryable. Callers' ordering, paging and counting therefore
            // run in memory over every matching complaint.
            List<feedbackVOView> views = new List<feedbackVOView>();
            using (RmsEntities dataContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities) {
                IQueryable<feedback_tbl> query = dataContext.feedback_tbl.Where(f => f.delete_flag != true);
                if (sco.feedbackIdSpecified) {
                    long feedbackId = sco.feedbackId;
                    query = query.Where(f => f.feedback_id == feedbackId);
                }
                if (!string.IsNullOrEmpty(sco.feedbackNumber)) {
                    string feedbackNumber = sco.feedbackNumber;
                    query = query.Where(f => f.feedback_number == feedbackNumber);
                }
                if (!string.IsNullOrEmpty(sco.customerCode)) {
                    string customerCode = sco.customerCode;
                    query = query.Where(f => f.customer_code == customerCode);
                }
                if (!string.IsNullOrEmpty(sco.customerName)) {
                    string name = sco.customerName;
                    string enName = Framework.Utils.StringUtils.RemoveDiacritics(name);
                    // The name test is an EXISTS on customer_tbl for the complaint's customer
                    // code. It matches full_name as typed or without diacritics, or "last_name
                    // first_name" as typed.
                    query = query.Where(f => dataContext.customer_tbl.Any(c => c.customer_code == f.customer_code
                        && (c.full_name.Contains(name) || c.full_name.Contains(enName)
                            || (c.last_name + " " + c.first_name).Contains(name))));
                }
                if (!string.IsNullOrEmpty(sco.customerPhone)) {
                    string phone = sco.customerPhone;
                    // A substring test on any of the three telephone columns, so a partial number
                    // matches.
                    query = query.Where(f => dataContext.customer_tbl.Any(c => c.customer_code == f.customer_code
                        && (c.tel_1.Contains(phone) || c.tel_2.Contains(phone) || c.tel_3.Contains(phone))));
                }
                if (!string.IsNullOrEmpty(sco.accountableStaffCode)) {
                    string accountable = sco.accountableStaffCode;
                    query = query.Where(f => f.accountable_staff_code == accountable);
                }
                if (!string.IsNullOrEmpty(sco.assignedStaffCode)) {
                    string assigned = sco.assignedStaffCode;
                    query = query.Where(f => f.assigned_staff_code == assigned);
                }
                // Store codes form an IN list; a null or empty array leaves the filter off.
                if (sco.storeCode != null && sco.storeCode.Length > 0) {
                    List<string> storeCodes = sco.storeCode.ToList();
                    query = query.Where(f => storeCodes.Contains(f.store_code));
                }
                if (sco.feedbackCategorySpecified) {
                    int category = sco.feedbackCategory;
                    query = query.Where(f => f.feedback_category == category);
                }
                if (sco.feedbackTypeSpecified) {
                    int type = sco.feedbackType;
                    query = query.Where(f => f.feedback_type == type);
                }
                if (sco.prioritySpecified) {
                    int priority = sco.priority;
                    query = query.Where(f => f.priority == priority);
                }
                if (sco.statusSpecified) {
                    int status = sco.status;
                    query = query.Where(f => f.status == status);
                }
                if (sco.receivedDateSpecified) {
                    query = LocalQueryHelper.WhereDate(query, sco.receivedDate, null, null, "received_date");
                }
                if (sco.resolvedDateSpecified) {
                    query = LocalQueryHelper.WhereDate(query, sco.resolvedDate, null, null, "resolved_date");
                }

                // One SQL query returns each complaint together with its customer, both staff rows
                // and the store name as correlated lookups. Each lookup is null when nothing
                // matches, and ToList runs the query while the context is open.
                var rows = query.Select(f => new {
                    feedback = f,
                    customer = dataContext.customer_tbl.Where(c => c.customer_code == f.customer_code).FirstOrDefault(),
                    accountable = dataContext.staff_tbl.Where(s => s.staff_code == f.accountable_staff_code).FirstOrDefault(),
                    assigned = dataContext.staff_tbl.Where(s => s.staff_code == f.assigned_staff_code).FirstOrDefault(),
                    storeName = dataContext.inventory_tbl.Where(i => i.inventory_code == f.store_code).Select(i => i.inventory_name).FirstOrDefault()
                }).ToList();

                // Views are built in C# after the query, so convertFromTbl and ToFeedbackStaffVO
                // never have to translate into SQL.
                foreach (var row in rows) {
                    feedback_tbl f = row.feedback;
                    feedbackVOView view = new feedbackVOView();
                    view.feedbackId = f.feedback_id;
                    view.feedbackNumber = f.feedback_number;
                    // A missing customer row still gives a customerVO carrying the code, so the
                    // view's customerVO is never null.
                    view.customerVO = row.customer != null ? convertFromTbl(row.customer) : new customerVO { customerCode = f.customer_code };
                    view.accountableStaffVO = ToFeedbackStaffVO(row.accountable, f.accountable_staff_code);
                    view.assignedStaffVO = ToFeedbackStaffVO(row.assigned, f.assigned_staff_code);
                    view.description = f.description;
                    view.note = f.note;
                    view.actionDescription = f.action_description;
                    // Unset numbers become empty-string codes, and set numbers become their
                    // decimal text for the name lookup in SearchCustomerFeedBack.
                    view.feedbackCategory = new typeVO { code = f.feedback_category.HasValue ? f.feedback_category.Value.ToString() : string.Empty };
                    view.feedbackType = new typeVO { code = f.feedback_type.HasValue ? f.feedback_type.Value.ToString() : string.Empty };
                    view.priority = new typeVO { code = f.priority.HasValue ? f.priority.Value.ToString() : string.Empty };
                    view.status = new typeVO { code = f.status.HasValue ? f.status.Value.ToString() : string.Empty };
                    if (f.received_date.HasValue) {
                        view.receivedDate = f.received_date.Value;
                        view.receivedDateSpecified = true;
                    }
                    if (f.resolved_date.HasValue) {
                        view.resolvedDate = f.resolved_date.Value;
                        view.resolvedDateSpecified = true;
                    }
                    view.storeCode = f.store_code;
                    view.storeName = row.storeName;
                    if (f.update_date.HasValue) {
                        view.updateDate = f.update_date.Value;
                        view.updateDateSpecified = true;
                    }
                    views.Add(view);
                }
            }
            // Runs once the context is disposed and before the views are handed back.
            Framework.SQLConnectionManager.CloseSharedConnections();
            return views.AsQueryable();
        }

        /// <summary>
        /// Staff shown on a complaint: code and names of the staff row, or only the code when no
        /// local staff has it.
        /// </summary>
        private static WSProxy.WcfCustomerService.staffVO ToFeedbackStaffVO(staff_tbl staff, string staffCode) {
            WSProxy.WcfCustomerService.staffVO staffVO = new WSProxy.WcfCustomerService.staffVO();
            // The code comes from the complaint, so it is kept even when the staff row is missing.
            // Counter codes are not looked up here, unlike in ConvertStaffTblToStaffVO.
            staffVO.staffCode = staffCode;
            if (staff != null) {
                staffVO.firstName = staff.first_name;
                staffVO.lastName = staff.last_name;
                staffVO.accountStatus = staff.account_status;
                staffVO.email1 = staff.email_1;
            }
            return staffVO;
        }
    }
}
