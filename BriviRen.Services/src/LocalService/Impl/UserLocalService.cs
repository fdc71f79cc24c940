/*
 * Queries staff_tbl through an RmsEntities context from CALDAVIOCommonServicesProvider.Current,
 * and every query leaves out staff whose delete_flag is true. The array-returning searches each
 * open a context, filter on related counter or title rows, materialize an array and then close
 * shared connections. SearchStaff and CountStaff both build on CreateStaffCriteria, which composes
 * a lazy IQueryable of staffVO with one filter per criterion supplied. Because that query only
 * runs when enumerated, both callers enumerate it inside their own using block on the provider's
 * context. SearchStaff can additionally page the result.
 */
using System.Collections.Generic;
using System.Linq;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework.Utils;

namespace BriviRen.Services.LocalService.Impl
{
    public class UserLocalService : IUserLocalService
    {
        public staff_tbl[] GetAllStaff()
        {
            staff_tbl[] listStaff = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                listStaff = (from x in caldavioEntities.staff_tbl where x.delete_flag == false select x).ToArray();                
            }
            SQLConnectionManager.CloseSharedConnections();
            return listStaff;
        }

        /// <summary>
        /// A staff member matches when at least one of their counter rows has exactly this code.
        /// </summary>
        public staff_tbl[] SearchStaffByCounterCode(string counterCode)
        {
            staff_tbl[] listStaff = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                listStaff = (from x in caldavioEntities.staff_tbl
                             where x.staff_counter_tbl.Where(y => y.counter_code == counterCode).Count() != 0
                             && x.delete_flag == false
                             select x).ToArray();                
            }
            SQLConnectionManager.CloseSharedConnections();
            return listStaff;
        }

        /// <summary>
        /// A staff member matches if any counter row's code is in the array, so an empty array
        /// matches nobody.
        /// </summary>
        public staff_tbl[] SearchStaffByCounterCodes(string[] counterCodes)
        {
            staff_tbl[] listStaff = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                listStaff = (from x in caldavioEntities.staff_tbl
                             where x.staff_counter_tbl.Where(y => counterCodes.Contains(y.counter_code)).Count() != 0 
                             && x.delete_flag == false
                             select x).ToArray();                
            }
            SQLConnectionManager.CloseSharedConnections();
            return listStaff;
        }

        /// <summary>
        /// The test is substring containment in the given string, so title "MGR,SUP" matches staff
        /// with title code "MGR" or "SUP", and also any shorter code such as "SU".
        /// </summary>
        public staff_tbl[] SearchStaffByTitle(string title)
        {
            staff_tbl[] listStaff = null;
            using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                listStaff = (from x in caldavioEntities.staff_tbl
                             where x.staff_title_tbl.Where(y => title.Contains(y.title_code)).Count() != 0 
                             && x.delete_flag == false
                             select x).ToArray();                                
            }
            SQLConnectionManager.CloseSharedConnections();
            return listStaff;
        }

        public List<staffVO> SearchStaff(staffSCO staffCriteria)
        {
            List<staffVO> listStaff = new List<staffVO>();

            using (CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var caldavio = CreateStaffCriteria(staffCriteria);
                // Paging applies only when currentPage is above 0; a currentPage of 0 or below
                // returns every match.
                if (staffCriteria.currentPage > 0)
                {
                    if (staffCriteria.maxResult > 0)
                    {
                        // Pages are 1-based: currentPage 3 with maxResult 20 skips 40 rows and
                        // takes the next 20.
                        var skip = (staffCriteria.currentPage - 1) * staffCriteria.maxResult;
                        var take = staffCriteria.maxResult;
                        // LINQ to Entities needs an ordering before Skip, so rows are sorted by
                        // staffCode to keep pages stable.
                        var calcResult = caldavio.OrderBy(x => x.staffCode).Skip(skip).Take(take);
                        if (calcResult != null && calcResult.Count() > 0)
                        {
                            listStaff.AddRange(calcResult);
                        }
                    }
                    else
                    {
                        // A positive page with no positive maxResult returns all matches, without
                        // the staffCode ordering.
                        listStaff.AddRange(caldavio);
                    }
                }
                else
                {
                    listStaff.AddRange(caldavio.ToList());
                }                
            }

            return listStaff;
        }

        /// <summary>
        /// Applies the same criteria as SearchStaff without paging, so it gives the total used to
        /// work out the page count.
        /// </summary>
        public long CountStaff(staffSCO staffCriteria)
        {
            var calcResult = (long)0;
            using (CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                calcResult = CreateStaffCriteria(staffCriteria).LongCount();
            }
            return calcResult;
        }

        public System.Linq.IQueryable<staffVO> CreateStaffCriteria(staffSCO staffCriteria)
        {
            // The lock only covers building the query, not running it, and it only serialises
            // calls on the same instance because _lock is an instance field.
            lock (_lock)
            {
                var result = from s in CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities.staff_tbl
                        where s.delete_flag == false
                        select new staffVO
                        {
                            staffId = s.staff_id,
                            staffCode = s.staff_code,
                            firstName = s.first_name,
                            lastName = s.last_name,
                            enumCounterCode = (from x in s.staff_counter_tbl select x.counter_code),
                            enumTitleCode = (from x in s.staff_title_tbl select x.title_code),
                            enumBrandCode = (from x in s.staff_brand_tbl select x.brand_code),
                        };

                // Exact match against the criterion's eq value.
                if (staffCriteria.staffCode != null)
                {
                    result = result.Where(x => x.staffCode.Equals(staffCriteria.staffCode.eq));

                }

                // Builds "LASTNAME FIRSTNAME" in upper case and keeps rows where it contains
                // either the input with diacritics removed or the input as given; for example
                // "NGUYEN AN" matches "YEN A".
                if (!string.IsNullOrWhiteSpace(staffCriteria.FullName)) // LIKE
                {
                    string normalizeName = StringUtils.RemoveDiacritics(staffCriteria.FullName);
                    result = result.Where(x => (x.lastName.ToUpper() + " " + x.firstName.ToUpper()).Contains(normalizeName)
                                            || (x.lastName.ToUpper() + " " + x.firstName.ToUpper()).Contains(staffCriteria.FullName));
                }

                // Counter codes combine with OR: staff having any one of the listed codes match.
                if (staffCriteria.counterCodes != null && staffCriteria.counterCodes.Count() > 0)
                {
                    result = result.Where(x => staffCriteria.counterCodes.Any(y => x.enumCounterCode.Contains(y)));
                }

                if (staffCriteria.brandCodes != null && staffCriteria.brandCodes.Count() > 0)
                {
                    // Each brand code adds its own Where, so brand codes combine with AND: staff
                    // must have every listed brand.
                    foreach (var bCode in staffCriteria.brandCodes)
                    {
                        result = result.Where(x => x.enumBrandCode.Contains(bCode));
                    }
                }

                if (staffCriteria.titleCodes != null)
                {
                    // Title codes come from the criterion's @in array and combine with OR; a null
                    // or empty array adds no filter.
                    var titles = staffCriteria.titleCodes.@in;
                    if ((titles != null) && (titles.Length > 0))
                    {
                        result = result.Where(x => titles.Any(y => x.enumTitleCode.Contains(y)));
                    }
                }

                return result;
            }

        }

        private object _lock = new object();
    }
}
