/*
 * Static helpers for the point-of-sale views: they load staff into observable collections of
 * Person, split merged "code - name" values and full names, handle a text box default and a grid
 * row hit test, and look up customer membership and group data. The database lookups open an
 * RmsEntities context from the common services provider, dispose it with using, and then call
 * SQLConnectionManager.CloseSharedConnections. The staff loaders append to a collection the caller
 * supplies and return true or false. They write any exception to the shared log writer instead of
 * throwing it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Cache;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Report.Template;
using BriviRen.Transformer;
using dragonz.actb;
using MivoLix.Views;
using MivoLix.Models.Sales;
using BriviRen.Security;
using Microsoft.Win32;
using System.IO.Compression;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Report;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using BriviRen.Transformer.Report;

namespace MivoLix.Views
{
    class PoSHelper
    {
        public static string REFERENCE_GIFT = "refer_to_gift";
        /// <summary>
        /// Sits between the code and the name in merged display values. GetCodeFromMeargedValue
        /// splits on its first occurrence, so the code part must not itself contain " - ".
        /// </summary>
        public static string SEPARATOR = " - ";

        /// <summary>
        /// Resolved once from the Enterprise Library container when the class is first used. Each
        /// logging site checks it for null and writes to the "General" category with priority 3.
        /// </summary>
        public static Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter m_logWriter = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter>();


        /// <summary>
        /// Returns local clock time (DateTime.Now), not UTC.
        /// </summary>
        public static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Appends one Person to p_pLstOutput for each staff_tbl row whose delete_flag is false.
        /// Existing items are kept, and rows added before a failure stay in the collection. Returns
        /// false for a null collection or any exception, otherwise true.
        /// </summary>
        public static bool GetListStaffByPosition(string p_strStaffType, ObservableCollection<Person> p_pLstOutput, string p_strDisplayTextFormat, ToStringProperty p_ToStringProperty)
        {
            bool r_bolHasSucceeded = false;

            try
            {
                // Returns before any database access, but the finally block below still closes the
                // shared connections.
                if (p_pLstOutput == null)
                {
                    return r_bolHasSucceeded;
                }


                using (RmsEntities l_CALDAVIOEntities = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var l_lstType = l_CALDAVIOEntities.type_tbl;

                    // Null first and last names are coalesced to "" in the projection, so the
                    // formatted full name never holds null parts.
                    var l_lstStaffTable = (from staff in l_CALDAVIOEntities.staff_tbl where staff.delete_flag == false select new { StaffCode = staff.staff_code, FirstName = staff.first_name ?? "", LastName = staff.last_name ?? "" });

                    if (l_lstStaffTable != null)
                    {
                        foreach (var l_itemStaff in l_lstStaffTable)
                        {
                            // The full name is the last name, a space, then the first name: last
                            // "Aa Bb" and first "Cc" give "Aa Bb Cc". SeperateFirstLastName splits
                            // this back at the last space.
                            string l_strFullName = string.Format("{0} {1}", l_itemStaff.LastName, l_itemStaff.FirstName);
                            Person l_PosPerson = new Person(p_ToStringProperty);
                            l_PosPerson.Name = l_strFullName;
                            l_PosPerson.Code = l_itemStaff.StaffCode;

                            // The format may contain the placeholders @staff_code@ and
                            // @staff_name@. With format "@staff_code@ - @staff_name@", code "S01"
                            // and name "Aa Cc", DisplayText becomes "S01 - Aa Cc", and
                            // GetCodeFromMeargedValue turns that back into "S01".
                            if (!string.IsNullOrWhiteSpace(p_strDisplayTextFormat))
                            {
                                // If the substitution throws, the person is still added with its
                                // Name and Code, but without DisplayText.
                                try
                                {
                                    string l_strDisplayText = p_strDisplayTextFormat.Replace("@staff_code@", l_itemStaff.StaffCode);
                                    l_strDisplayText = l_strDisplayText.Replace("@staff_name@", l_strFullName);
                                    l_PosPerson.DisplayText = l_strDisplayText;
                                }
                                catch (Exception)
                                {
                                    l_PosPerson.Code = l_itemStaff.StaffCode;
                                }
                            }
                            else
                            {
                                l_PosPerson.Code = l_itemStaff.StaffCode;
                            }

                            p_pLstOutput.Add(l_PosPerson);

                        }
                    }
                    // Set only after the enumeration finishes, so an empty staff table still
                    // counts as success.
                    r_bolHasSucceeded = true;
                }
            }
            catch (Exception p_e)
            {
                // Exceptions are logged, not rethrown. The caller sees only the false return
                // value.
                if (m_logWriter != null)
                {
                    m_logWriter.Write(string.Format("An exception was thrown when executing GetListStaffByPosition, ex = [{0}]", p_e.ToString()), "General", 3);
                }
            }
            finally
            {
                // Runs on every path, including the early return for a null collection.
                SQLConnectionManager.CloseSharedConnections();
            }

            return r_bolHasSucceeded;
        }

        /// <summary>
        /// Appends staff to p_pLstOutput, filtered by staff title codes configured under
        /// config_key. There are three sources: the local user service for counter terminals with
        /// the feedback key, the local database for counter terminals with any other key, and the
        /// remote master-data and user services for every other client type. A null title filter
        /// means no title restriction in all three paths.
        /// </summary>
        public static bool GetListStaff(ObservableCollection<Person> p_pLstOutput, string p_strDisplayTextFormat, ToStringProperty p_ToStringProperty, string config_key)
        {
            bool r_bolHasSucceeded = false;

            try
            {
                if (p_pLstOutput == null)
                {
                    return r_bolHasSucceeded;
                }

                string[] l_strTitleFillter = null;
                // Counter terminals read from local services and the local database. Every other
                // client type takes the service branch further down.
                if (Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                {
                    // Only this exact key uses the local user service, scoped to the current
                    // store. Any other key joins the local staff and title tables.
                    if ("staff_title_group_accoubtable_feedback".Equals(config_key))
                    {
                        var l_userService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IUserLocalService>();
                        // deleteFlagSpecified must be true for the false deleteFlag to go out with
                        // the request. counterCodes limits the search to the store ID in this
                        // terminal's configuration.
                        var l_staffSCO = new BriviRen.WSProxy.WcfUserService.staffSCO
                        {
                            maxResult = 0,
                            currentPage = 0,
                            deleteFlag = false,
                            deleteFlagSpecified = true,
                            counterCodes = new string[] { Config.GetInstance.Store.ID }
                        };
                        var l_masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IMasterLocalService>();
                        l_strTitleFillter = l_masterLocalService.GetConfigArrayValueByKey(config_key);
                        // The configured titles are sent as the "in" list of titleCodes. When no
                        // titles are configured, no title condition is set and all non-deleted
                        // staff of the store qualify.
                        if (l_strTitleFillter != null)
                        {
                            var searchTextVO = new BriviRen.WSProxy.WcfUserService.searchTextVO();
                            searchTextVO.@in = l_strTitleFillter;
                            l_staffSCO.titleCodes = searchTextVO;
                        }
                        var l_lstStaffTable = l_userService.SearchStaff(l_staffSCO);
                        // A null or empty search result is not an error, and success is still
                        // reported below.
                        if (l_lstStaffTable != null && l_lstStaffTable.Count > 0)
                        {
                            foreach (var l_itemStaff in l_lstStaffTable)
                            {
                                string l_strFullName = string.Format("{0} {1}", l_itemStaff.lastName, l_itemStaff.firstName);
                                Person l_PosPerson = new Person(p_ToStringProperty);
                                l_PosPerson.Name = l_strFullName;
                                l_PosPerson.Code = l_itemStaff.staffCode;

                                if (!string.IsNullOrWhiteSpace(p_strDisplayTextFormat))
                                {
                                    try
                                    {
                                        string l_strDisplayText = p_strDisplayTextFormat.Replace("@staff_code@", l_itemStaff.staffCode);
                                        l_strDisplayText = l_strDisplayText.Replace("@staff_name@", l_strFullName);
                                        l_PosPerson.DisplayText = l_strDisplayText;
                                    }
                                    catch (Exception)
                                    {
                                        l_PosPerson.Code = l_itemStaff.staffCode;
                                    }
                                }
                                else
                                {
                                    l_PosPerson.Code = l_itemStaff.staffCode;
                                }

                                p_pLstOutput.Add(l_PosPerson);

                            }
                        }
                        r_bolHasSucceeded = true;
                    }
                    else
                    {
                        var l_masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IMasterLocalService>();
                        // The title list is read before the context opens, and the filter lambda
                        // captures it.
                        l_strTitleFillter = l_masterLocalService.GetConfigArrayValueByKey(config_key);
                        using (RmsEntities l_CALDAVIOEntities = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                        {
                            var l_lstStaffTitleTable = l_CALDAVIOEntities.staff_title_tbl;
                            var l_lstStaffTable = l_CALDAVIOEntities.staff_tbl;
                            // This is an inner join on staff_id. Staff with no row in
                            // staff_title_tbl are excluded even when there is no title filter, and
                            // staff holding several titles come out once per title.
                            var l_query = from staff in l_lstStaffTable
                                          join title in l_lstStaffTitleTable
                                              on staff.staff_id equals title.staff_id
                                          where staff.delete_flag == false
                                          select new { StaffCode = staff.staff_code, FirstName = staff.first_name ?? "", LastName = staff.last_name ?? "", Title = title.title_code ?? "" };

                            if (l_query != null)
                            {
                                if (l_strTitleFillter != null)
                                {
                                    // Keeps only rows whose title is in the configured array. With
                                    // titles {"T1","T2"}, a row titled T2 stays and one titled T3
                                    // is dropped.
                                    l_query = l_query.Where(x => l_strTitleFillter.Contains(x.Title));
                                }
                                // Dropping Title before Distinct collapses the per-title
                                // duplicates. Staff holding both T1 and T2 under the filter above
                                // produce one Person, not two.
                                foreach (var l_itemStaff in l_query.Select(x => new { x.StaffCode, x.FirstName, x.LastName }).Distinct())
                                {
                                    string l_strFullName = string.Format("{0} {1}", l_itemStaff.LastName, l_itemStaff.FirstName);
                                    Person l_PosPerson = new Person(p_ToStringProperty);
                                    l_PosPerson.Name = l_strFullName;
                                    l_PosPerson.Code = l_itemStaff.StaffCode;

                                    if (!string.IsNullOrWhiteSpace(p_strDisplayTextFormat))
                                    {
                                        try
                                        {
                                            string l_strDisplayText = p_strDisplayTextFormat.Replace("@staff_code@", l_itemStaff.StaffCode);
                                            l_strDisplayText = l_strDisplayText.Replace("@staff_name@", l_strFullName);
                                            l_PosPerson.DisplayText = l_strDisplayText;
                                        }
                                        catch (Exception)
                                        {
                                            l_PosPerson.Code = l_itemStaff.StaffCode;
                                        }
                                    }
                                    else
                                    {
                                        l_PosPerson.Code = l_itemStaff.StaffCode;
                                    }

                                    p_pLstOutput.Add(l_PosPerson);

                                }

                                p_pLstOutput.Distinct();
                            }
                            r_bolHasSucceeded = true;
                        }
                    }
                }
                else
                {
                    // The title filter comes from the master-data service. If that service cannot
                    // be resolved, the filter stays null and staff are not restricted by title.
                    var l_masterDataService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();
                    if (l_masterDataService != null)
                    {
                        l_strTitleFillter = l_masterDataService.GetStaffTiltesFromConfig(config_key);
                    }

                    // Resolved as the concrete UserService and cast to IUserService to call
                    // searchStaff. If it resolves to null, nothing is added and the method returns
                    // false without logging.
                    var l_userService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.UserService>();
                    if (l_userService != null)
                    {
                        // Unlike the counter path, this search sets no counterCodes, paging values
                        // or store scope. It filters only on the delete flag and the optional
                        // titles.
                        var l_staffSCO = new BriviRen.WSProxy.WcfUserService.staffSCO
                        {
                            deleteFlag = false,
                            deleteFlagSpecified = true
                        };

                        if (l_strTitleFillter != null)
                        {
                            l_staffSCO.titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO();
                            l_staffSCO.titleCodes.@in = l_strTitleFillter;
                        }
                        var l_lstStaffs = ((BriviRen.Services.UserServices.IUserService)l_userService).searchStaff(l_staffSCO);

                        // A null result leaves the collection unchanged, and success is still
                        // reported.
                        if (l_lstStaffs != null)
                        {
                            foreach (var l_itemStaff in l_lstStaffs)
                            {
                                string l_strFullName = string.Format("{0} {1}", l_itemStaff.lastName, l_itemStaff.firstName);
                                Person l_PosPerson = new Person(p_ToStringProperty);
                                l_PosPerson.Name = l_strFullName;
                                l_PosPerson.Code = l_itemStaff.staffCode;

                                if (!string.IsNullOrWhiteSpace(p_strDisplayTextFormat))
                                {
                                    try
                                    {
                                        string l_strDisplayText = p_strDisplayTextFormat.Replace("@staff_code@", l_itemStaff.staffCode);
                                        l_strDisplayText = l_strDisplayText.Replace("@staff_name@", l_strFullName);
                                        l_PosPerson.DisplayText = l_strDisplayText;
                                    }
                                    catch (Exception)
                                    {
                                        l_PosPerson.Code = l_itemStaff.staffCode;
                                    }
                                }
                                else
                                {
                                    l_PosPerson.Code = l_itemStaff.staffCode;
                                }

                                p_pLstOutput.Add(l_PosPerson);

                            }
                        }
                        r_bolHasSucceeded = true;
                    }
                }
            }
            catch (Exception p_e)
            {
                if (m_logWriter != null)
                {
                    m_logWriter.Write(string.Format("An exception was thrown when executing GetListStaffByPosition, ex = [{0}]", p_e.ToString()), "General", 3);
                }
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            return r_bolHasSucceeded;
        }




        /// <summary>
        /// Returns the text before the first SEPARATOR. "S01 - Aa Cc" gives "S01", and " - Aa"
        /// gives "". A null, blank or separator-free value is returned unchanged.
        /// </summary>
        public static string GetCodeFromMeargedValue(string p_strMeargedValue)
        {
            string r_strCode = p_strMeargedValue;

            if (!string.IsNullOrWhiteSpace(p_strMeargedValue))
            {
                int l_indSeperateIndex = p_strMeargedValue.IndexOf(SEPARATOR);
                if (-1 != l_indSeperateIndex)
                {
                    r_strCode = p_strMeargedValue.Substring(0, l_indSeperateIndex);
                }
            }

            return r_strCode;
        }

        /// <summary>
        /// Splits a "last first" full name at its last space. "Aa Bb Cc" gives last "Aa Bb" and
        /// first "Cc". A single word sets only the first name and leaves the last name as the
        /// caller passed it. A null or blank input leaves both ref values untouched.
        /// </summary>
        public static void SeperateFirstLastName(string p_strFullName, ref string p_strFirstName, ref string p_strLastName)
        {
            if (!string.IsNullOrWhiteSpace(p_strFullName))
            {
                // Trimming first matters: otherwise a trailing space would make LastIndexOf find
                // it, giving an empty first name and the whole name as the last name.
                p_strFullName = p_strFullName.Trim();

                int l_indSpaceIndex = p_strFullName.LastIndexOf(' ');

                if (-1 != l_indSpaceIndex)
                {
                    p_strLastName = p_strFullName.Substring(0, l_indSpaceIndex);
                    p_strFirstName = p_strFullName.Substring(l_indSpaceIndex + 1);
                }
                else
                {
                    p_strFirstName = p_strFullName;
                }
            }
        }

        /// <summary>
        /// Key-up handler that refills an emptied text box with p_strDefaultValue. Selecting all
        /// means the next keystroke replaces the default instead of appending to it. Senders that
        /// are not a TextBox are ignored.
        /// </summary>
        public static void TextBox_PreviewKeyUp(object sender, KeyEventArgs e, string p_strDefaultValue)
        {
            TextBox l_TextBox = sender as TextBox;

            if (l_TextBox != null && l_TextBox.Text.Length == 0)
            {
                l_TextBox.Text = p_strDefaultValue;
                l_TextBox.SelectAll();
            }
        }

        /// <summary>
        /// Returns the DataGridRow that contains the element the mouse event started on. It returns
        /// null when the context is null, the source is not a DataGrid, the arguments are not
        /// MouseButtonEventArgs, or the click lands outside any row, such as on a header or the
        /// empty area.
        /// </summary>
        public static DataGridRow IsUserDoubleClickOnRow(ActionExecutionContext p_ActionExecutionContext)
        {
            DataGridRow r_tagrow = null;

            if (p_ActionExecutionContext != null)
            {

                DataGrid grid = p_ActionExecutionContext.Source as DataGrid;
                MouseButtonEventArgs eventArgs = p_ActionExecutionContext.EventArgs as MouseButtonEventArgs;
                if ((grid == null) || (eventArgs == null))
                    return r_tagrow; // do nothing here and do default actions

                // ContainerFromElement walks up from the original source to the grid's item
                // container. The cast yields null when that container is not a DataGridRow.
                r_tagrow = System.Windows.Controls.ItemsControl.ContainerFromElement(grid, eventArgs.OriginalSource as DependencyObject) as DataGridRow;

            }

            return r_tagrow;

        }

        /// <summary>
        /// Reads the customer's latest active membership from history rows with status 1, newest
        /// effected_date first, joined to the level table for the name. A blank code or no matching
        /// row returns a new CUSTOMER_MEMBERSHIP_LEVEL with its default values, so callers never
        /// get null.
        /// </summary>
        public static CUSTOMER_MEMBERSHIP_LEVEL SearchCustomerMembershipInfo(string customerCode)
        {
            CUSTOMER_MEMBERSHIP_LEVEL r_membershipLevel = new CUSTOMER_MEMBERSHIP_LEVEL();
            if (string.IsNullOrWhiteSpace(customerCode))
            {
                return r_membershipLevel;
            }


            using (RmsEntities l_CALDAVIOEntites = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // FirstOrDefault after the descending order picks the most recent row. If two
                // active rows share the same date, which one comes first is not fixed by this
                // query.
                var query = (from mh in l_CALDAVIOEntites.membership_history_tbl
                             join ml in l_CALDAVIOEntites.membership_level_tbl
                             on mh.membership_level_code equals ml.level_code
                             where mh.customer_code == customerCode && mh.status == 1
                             orderby mh.effected_date descending
                             select new { LevelCode = ml.level_code, LevelName = ml.level_name, Point = mh.points, NextUpPoints = mh.next_up_points, NextLevel = mh.next_level, ExpiredPoints = mh.expired_points, EarningPoints = mh.earning_points }).FirstOrDefault();


                if (query != null)
                {

                    r_membershipLevel.LevelName = query.LevelName;
                    r_membershipLevel.LevelCode = query.LevelCode;
                    r_membershipLevel.Points = query.Point;
                    // A null next_up_points or earning_points becomes 0. Points, NextLevel and
                    // ExpiredPoints are copied as they are.
                    r_membershipLevel.NextUpPoints = query.NextUpPoints.HasValue ? query.NextUpPoints.Value : 0;
                    r_membershipLevel.NextLevel = query.NextLevel;
                    r_membershipLevel.ExpiredPoints = query.ExpiredPoints;
                    r_membershipLevel.EarningPoints = query.EarningPoints.HasValue ? query.EarningPoints.Value : 0;

                }
            }
            // Called after the context is disposed, only when the query completes without
            // throwing.
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return r_membershipLevel;
        }

        /// <summary>
        /// Code of the customer's current membership level (the latest active history row), or
        /// null for a blank code or a customer without membership.
        /// </summary>
        public static string SearchCustomerMembership(string customerCode)
        {
            return SearchCustomerMembershipInfo(customerCode).LevelCode;
        }

        /// <summary>
        /// Looks up the display name of a membership level code. It returns "" for a blank code or
        /// a code with no row in membership_level_tbl.
        /// </summary>
        public static string GetLevelName(string levelCode)
        {
            string r_membershipLevelName = "";
            if (string.IsNullOrWhiteSpace(levelCode))
            {
                return r_membershipLevelName;
            }

            using (RmsEntities l_CALDAVIOEntites = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Only level_name is projected, so a single column is read for the first matching
                // level.
                var query = l_CALDAVIOEntites.membership_level_tbl.Where(ml => ml.level_code == levelCode).Select(ml => new
                {
                    LevelName = ml.level_name
                }).FirstOrDefault();



                if (query != null)
                {
                    r_membershipLevelName = query.LevelName;
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return r_membershipLevelName;
        }

        /// <summary>
        /// Returns the customer's group code when that code exists as a CUSTOMER_GROUP category. It
        /// returns an empty string for a blank customer code, an unknown customer, or a group code
        /// with no such category.
        /// </summary>
        public static string SearchCustomerGroup(string p_strCustomerCode)
        {
            string r_strCustomerGroup = string.Empty;

            if (string.IsNullOrWhiteSpace(p_strCustomerCode))
            {
                return r_strCustomerGroup;
            }

            using (RmsEntities l_CALDAVIOEntities = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var l_lstCustomerTable = l_CALDAVIOEntities.customer_tbl;
                var l_lstCategoryTable = l_CALDAVIOEntities.category_tbl;
                // This is a cross join filtered down to the one category equal to the customer's
                // customer_group_code. The result is therefore that group code itself, and only if
                // it is a registered category.
                var query = from cus in l_lstCustomerTable
                            from cg in l_lstCategoryTable
                            where cg.category_class.Equals("CUSTOMER_GROUP") && cus.customer_code.Equals(p_strCustomerCode) && cus.customer_group_code.Equals(cg.category_code)
                            select new { Category_Code = cg.category_code };

                var l_cg = query.FirstOrDefault();
                if (l_cg != null)
                {
                    // Appending to the empty string amounts to assigning the category code.
                    r_strCustomerGroup += l_cg.Category_Code;
                }

            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return r_strCustomerGroup;
        }

        /// <summary>
        /// Returns string.Empty for a blank customer code.
        /// </summary>
        public static string SearchDisplayMark(string p_strCustomerCode)
        {
            string r_strDisplayMark = string.Empty;

            if (string.IsNullOrWhiteSpace(p_strCustomerCode))
            {
                return r_strDisplayMark;
            }
            using (RmsEntities l_CALDAVIOEntities = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
            }

            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return r_strDisplayMark;
        }
    }
}
