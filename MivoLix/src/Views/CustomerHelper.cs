/*
 * Fills three observable suggestion lists from customer_tbl queries keyed on the current
 * CustomerID, CustomerName or CustomerPhone text, and loads one customer's details into the
 * properties through DoSearch. Callers set the matching search property first, then call the
 * Refresh method or DoSearch that reads it. Each query method opens an entity context, skips rows
 * whose delete_flag is set, caps its list at MAX_ITEM entries, logs any exception instead of
 * rethrowing it, and calls SQLConnectionManager.CloseSharedConnections in a finally block. Clear
 * resets the loaded state, and convertToCustomerVO maps a table row onto the service's customerVO.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Models.Sales;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MivoLix.Views
{
    /// <summary>
    /// Name: MivoLix.Views.CustomerHelper
    /// Description: CustomerHelper Class
    /// </summary>
    public class CustomerHelper
    {
        /// <summary>
        /// Caps every suggestion list; it is static and assignable, so a change applies to the next
        /// refresh of every instance. With 20, each loop stops right after the twentieth entry is
        /// added.
        /// </summary>
        public static Int32 MAX_ITEM = 20;

        public String CustomerID { get; set; }

        public String CustomerName { get; set; }

        public String CustomerBarcode { get; set; }

        public String CustomerFirstName { get; set; }

        public String CustomerLastName { get; set; }

        public String CustomerPhone { get; set; }

        public string CustomerCode { get; set; }

        public Nullable<System.Int32> BirthDay_Day { get; set; }

        public Nullable<System.Int32> BirthDay_Month { get; set; }

        public Nullable<System.Int32> BirthDay_Year { get; set; }

        private string allergiesInfo;
        
        /// <summary>
        /// Rebuilt by the AllergiesInfo setter whenever a non-null value is assigned, and set to
        /// null by Clear.
        /// </summary>
        public Dictionary<string, string> AllergiesMap;

        public string AllergiesInfo
        {
            get { return allergiesInfo; }
            // Splits on ';' and keys each entry to itself, keeping duplicates once, so
            // "peanut;milk;peanut" yields the keys peanut and milk. Entries are not trimmed, so
            // "milk; egg" yields " egg". A null value leaves the previous AllergiesMap in place.
            set
            {
                allergiesInfo = value;
                if (value != null)
                {
                    string[] allergyList = value.Split(';');
                    AllergiesMap = new Dictionary<string, string>();
                    foreach (string allergy in allergyList)
                    {
                        if (!AllergiesMap.ContainsKey(allergy))
                        {
                            AllergiesMap.Add(allergy, allergy);
                        }
                    }
                }
            }
        }

        public Boolean LoyaltyFlag { get; set; }

        public String RefCustomerCode { get; set; }

        public String Email { get; set; }

        /// <summary>
        /// Only DoSearch assigns this, from the loaded row or 0 when CustomerID is blank.
        /// </summary>
        public Int32 CustomerType { get; private set; }

        public String CustomerChannel { get; set; }

        public Boolean IsChangeChannel { get; set; }

        public ObservableCollection<String> LstCustomerCode { get; set; }

        public ObservableCollection<Person> LstCustomerName { get; set; }

        public ObservableCollection<String> LstCustomerPhone { get; set; }

        /// <summary>
        /// Becomes true only after DoSearch loads a row. DoSearch and Clear reset it to false.
        /// </summary>
        public Boolean HasResult { get; set; }

        #region CustomerHelper members

        /// <summary>
        /// Creating the lists here keeps the Refresh methods from returning early on their null
        /// checks.
        /// </summary>
        public CustomerHelper()
        {
            LstCustomerCode = new ObservableCollection<string>();
            LstCustomerName = new ObservableCollection<Person>();
            LstCustomerPhone = new ObservableCollection<string>();
            
            this.HasResult = false;
        }

        /// <summary>
        /// Refresh list for auto comple CustomerCode
        /// </summary>
        public void RefreshCustomerCode()
        {
            try
            {
                // The list has a public setter, so it can be null; the refresh then does nothing,
                // though the finally block still closes the shared connections.
                if (LstCustomerCode == null)
                {
                    return;
                }
                using (RmsEntities caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // The query is deferred and runs only when the foreach below enumerates it.
                    // The prefix match uses the current CustomerID.
                    var query = from c in caldavio.customer_tbl
                                where c.delete_flag == false && c.customer_code.StartsWith(this.CustomerID)
                                select new { customer_code = c.customer_code };

                    if (query != null)
                    {
                        // && binds tighter than ||, so the list is refilled when it is empty or
                        // when its first entry no longer starts with CustomerID. Example: after
                        // typing "C1" the list holds C100, C101 and so on. Typing "C10" keeps it
                        // because C100 starts with "C10", while typing "C2" clears and reloads it.
                        if (LstCustomerCode.Count > 0 && !(LstCustomerCode[0].StartsWith(this.CustomerID)) || LstCustomerCode.Count == 0)
                        {
                            LstCustomerCode.Clear();

                            Int32 i = 0;
                            // Enumerating here sends the query to the database. Because the list
                            // was cleared first, a failure partway through leaves only the entries
                            // added before it.
                            foreach (var item in query)
                            {
                                LstCustomerCode.Add(item.customer_code);
                                i++;
                                if (MAX_ITEM == i)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception is logged and swallowed, with category "General" and priority 3,
                // so callers see no error, only a list that may be empty or partial.
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(
                        String.Format("[POS] An exception was thrown when loading LstCustomerCode, ex = [{0}]", exp.ToString()),
                        "General", 3
                    );
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early return and the
                // logged-exception path.
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Refresh list for auto complete CustomerName
        /// </summary>
        public void RefreshCustomerName(ToStringProperty p_ToStringProperty, string p_strDisplayTextFormat)
        {
            try
            {
                if (LstCustomerName == null)
                {
                    return;
                }
                using (RmsEntities caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Matches the text anywhere in the first or last name. The display name is
                    // "last first", with a null part replaced by an empty string, so last "Doe"
                    // with a null first name gives "Doe ".
                    var query = from c in caldavio.customer_tbl
                                where c.delete_flag == false && (c.first_name.Contains(CustomerName) || c.last_name.Contains(CustomerName))
                                select new { Name = (c.last_name ?? String.Empty) + " " + (c.first_name ?? String.Empty) , Code = c.customer_code };

                    if (query != null)
                    {
                        // Same refill rule as the code list, but the comparison ignores case and
                        // uses the first entry's DisplayText. With a format such as "@person_code@
                        // @person_name@", that text begins with the code, so the prefix test
                        // compares the code against CustomerName.
                        if ((LstCustomerName.Count > 0 && !((LstCustomerName[0].DisplayText.ToLower()).StartsWith(this.CustomerName.ToLower()))) || LstCustomerName.Count == 0)
                        {
                            LstCustomerName.Clear();

                            Int32 i = 0;
                            foreach (var item in query)
                            {
                                Person p = new Person(p_ToStringProperty);
                                // Placeholders in the format are replaced textually: with the
                                // format "@person_code@ - @person_name@", code "C1" and name "Doe
                                // Jane", DisplayText becomes "C1 - Doe Jane". A blank format falls
                                // back to the plain name.
                                if(!String.IsNullOrWhiteSpace(p_strDisplayTextFormat))
                                {
                                    String strDisplayText = p_strDisplayTextFormat.Replace("@person_code@", item.Code);
                                    strDisplayText = strDisplayText.Replace("@person_name@", item.Name);
                                    p.DisplayText = strDisplayText;
                                }
                                else
                                {
                                    p.DisplayText = item.Name;
                                }
                                p.Code = item.Code;
                                p.Name = item.Name;

                                LstCustomerName.Add(p);
                                i++;
                                if (MAX_ITEM == i)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(
                        String.Format("[POS] An exception was thrown when loading LstCustomerName, ex = [{0}]", exp.ToString()),
                        "General", 3
                    );
                }
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Refresh list for auto complete CustomerPhone
        /// </summary>
        public void RefreshCustomerPhone()
        {
            try
            {
                if (LstCustomerPhone == null)
                {
                    return;
                }
                using (RmsEntities caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Matches the text anywhere in tel_1 and maps a null tel_1 to an empty string.
                    // The refill test below still checks only that the first cached entry starts
                    // with the text.
                    var query = from c in caldavio.customer_tbl
                                where c.delete_flag == false && c.tel_1.Contains(this.CustomerPhone)
                                select new { Phone1 = c.tel_1 ?? String.Empty };

                    if (query != null)
                    {
                        if ((LstCustomerPhone.Count > 0 && !((LstCustomerPhone[0]).StartsWith(this.CustomerPhone))) || LstCustomerPhone.Count == 0)
                        {
                            // Distinct is applied to the query before it runs, so duplicate
                            // numbers are removed in the database before the cap is counted.
                            query = query.Distinct();

                            LstCustomerPhone.Clear();
                            Int32 i = 0;
                            foreach (var item in query)
                            {
                                // Blank numbers are skipped and do not count toward MAX_ITEM, so
                                // up to 20 non-blank numbers are kept.
                                if (!String.IsNullOrWhiteSpace(item.Phone1))
                                {
                                    LstCustomerPhone.Add(item.Phone1);
                                    i++;
                                }
                                if (MAX_ITEM == i)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(
                        String.Format("[POS] An exception was thrown when loading LstCustomerPhone, ex = [{0}]", exp.ToString()),
                        "General", 3
                    );
                }
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        public void DoSearch()
        {
            // Reset first so an empty result or an exception leaves HasResult false. When no row
            // matches, every other property keeps its earlier value.
            this.HasResult = false;
            try
            {
                if (!String.IsNullOrWhiteSpace(CustomerID))
                {
                    using (RmsEntities caldavio = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        // Exact match on customer_code, excluding rows whose delete_flag is set.
                        var query = from customer in caldavio.customer_tbl
                                    where customer.customer_code == CustomerID
                                    && customer.delete_flag == false
                                    select customer;

                        if (query != null)
                        {
                            // Count and First each run a separate query against the database.
                            if (query.Count() > 0)
                            {
                                customer_tbl result = query.First();
                                if (result != null)
                                {
                                    customer_tbl crmCustomer = result;
                                    if (crmCustomer != null)
                                    {
                                        // Joins the non-blank numbers among tel_1, tel_2 and tel_3
                                        // with PoSHelper.SEPARATOR placed only between values.
                                        // Example: with tel_1 blank, tel_2 "111" and tel_3 "222",
                                        // the result is "111", the separator, then "222".
                                        CustomerPhone = "";
                                        if (!string.IsNullOrWhiteSpace(crmCustomer.tel_1))
                                        {
                                            CustomerPhone += crmCustomer.tel_1;
                                        }

                                        if (!string.IsNullOrWhiteSpace(crmCustomer.tel_2))
                                        {
                                            if (!string.IsNullOrWhiteSpace(CustomerPhone))
                                            {
                                                CustomerPhone += PoSHelper.SEPARATOR;
                                            }
                                            CustomerPhone += crmCustomer.tel_2;
                                        }

                                        if (!string.IsNullOrWhiteSpace(crmCustomer.tel_3))
                                        {
                                            if (!string.IsNullOrWhiteSpace(CustomerPhone))
                                            {
                                                CustomerPhone += PoSHelper.SEPARATOR;
                                            }
                                            CustomerPhone += crmCustomer.tel_3;
                                        }

                                        CustomerFirstName = crmCustomer.first_name;
                                        CustomerLastName = crmCustomer.last_name;

                                        // Formats "last first" and trims, so a null first name
                                        // with last name "Doe" gives "Doe" rather than "Doe ".
                                        CustomerName = String.Format("{0} {1}", crmCustomer.last_name, crmCustomer.first_name);
                                        CustomerName = CustomerName.Trim();

                                        CustomerType = crmCustomer.customer_type;
                                        BirthDay_Day = crmCustomer.birthday_day;
                                        BirthDay_Month = crmCustomer.birthday_month;
                                        BirthDay_Year = crmCustomer.birthday_year;
                                        // Goes through the setter, which rebuilds AllergiesMap. A
                                        // null allergies_info leaves the map from any earlier load
                                        // in place.
                                        AllergiesInfo = result.allergies_info;
                                        LoyaltyFlag = crmCustomer.loyalty_flag;
                                        Email = crmCustomer.email;
                                        CustomerChannel = crmCustomer.channel;
                                        IsChangeChannel = crmCustomer.change_channel_flag;
                                        this.HasResult = true;
                                        this.RefCustomerCode = crmCustomer.referal_code;
                                        this.CustomerBarcode = crmCustomer.crpv_customer_code;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A blank CustomerID clears the loaded fields instead of querying.
                    // AllergiesInfo is assigned through its setter, so AllergiesMap is rebuilt
                    // from the empty string.
                    CustomerPhone = "";
                    CustomerFirstName = "";
                    CustomerLastName = "";
                    CustomerName = "";
                    CustomerType = 0;
                    BirthDay_Day = null;
                    BirthDay_Month = null;
                    BirthDay_Year = null;
                    AllergiesInfo = "";
                    LoyaltyFlag = false;
                    Email = "";
                    CustomerChannel = "";
                    this.HasResult = false;
                    this.RefCustomerCode = "";
                    this.CustomerBarcode = "";
                }
            }
            catch (Exception exp)
            {
                // Fields assigned before the failure keep their new values; only HasResult is
                // forced back to false.
                this.HasResult = false;
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(
                        String.Format("[POS] An exception was thrown when searching a customer [{0}], ex = [{1}]", CustomerID, exp.ToString()),
                        "General", 3
                    );
                }
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// With clearAlertInfoOny true, only the birthday and allergy fields reset. With false, the
        /// identity, phone, loyalty and HasResult fields reset as well. Email, channel,
        /// CustomerType, RefCustomerCode and the suggestion lists are left unchanged in both cases.
        /// </summary>
        public void Clear(Boolean clearAlertInfoOny = false)
        {
            if(!clearAlertInfoOny)
            {
                this.CustomerID = "";
                this.CustomerName = "";
                this.CustomerPhone = "";
                this.CustomerFirstName = "";
                this.CustomerLastName = "";
                this.CustomerBarcode = "";
                this.LoyaltyFlag = false;
                this.HasResult = false;
            }

            this.BirthDay_Day = null;
            this.BirthDay_Month = null;
            this.BirthDay_Year = null;
            this.AllergiesInfo = "";
            // Must follow the AllergiesInfo assignment, because that setter builds a new map from
            // the empty string; setting it afterwards leaves the map null.
            this.AllergiesMap = null;
        }

        public int GetReferralNumber()
        {
            try
            {
                return 0;
            }
            catch (Exception exp)
            {
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(
                        String.Format("[POS] An exception was thrown when get referral number of customer, ex = [{0}]", exp.ToString()),
                        "General", 3
                    );
                }
                return 0;
            }
        }

        /// <summary>
        /// Copies only the fields below onto a new customerVO, taking phone numbers from tel_2 and
        /// tel_3. A null customerTbl throws at the first member access.
        /// </summary>
        public customerVO convertToCustomerVO(customer_tbl customerTbl)
        {
            customerVO customerVO = new customerVO();
            customerVO.customerCode = customerTbl.customer_code;
            customerVO.firstName = customerTbl.first_name;
            customerVO.lastName = customerTbl.last_name;
            customerVO.facebookId = customerTbl.facebook_id;
            customerVO.allergiesInfo = customerTbl.allergies_info;
            customerVO.baCode = customerTbl.ba_code;
            // birthday is nullable on the row; without a value, the customerVO keeps whatever its
            // constructor set.
            if (customerTbl.birthday.HasValue)
            {
                customerVO.birthday = customerTbl.birthday.Value;
            }
            customerVO.country = customerTbl.country;
            customerVO.province = customerTbl.province;
            customerVO.district = customerTbl.district;
            customerVO.ward = customerTbl.ward;
            customerVO.street = customerTbl.street;
            customerVO.address1 = customerTbl.address_1;
            customerVO.address2 = customerTbl.address_2;
            customerVO.tel2 = customerTbl.tel_2;
            customerVO.tel3 = customerTbl.tel_3;
            customerVO.note = customerTbl.note;

            return customerVO;
        }

        #endregion
    }
}
