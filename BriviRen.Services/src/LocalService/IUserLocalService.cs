using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfUserService;
namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Provides the community of services for the user and rule
    /// </summary>
    public interface IUserLocalService
    {      
        /// <summary>
        /// Get staff from local
        /// </summary>
        /// <returns> List of staff <see cref="staff_tbl"/></returns>
        staff_tbl[] GetAllStaff();

        /// <summary>
        /// Search staff base on counter code
        /// </summary>
        /// <param name="counterCode"> counter code </param>
        /// <returns> List of staff <see cref="staff_tbl"/></returns>
        staff_tbl[] SearchStaffByCounterCode(string counterCode);

        /// <summary>
        /// Search staff base on counter codes
        /// </summary>
        /// <param name="counterCodes"> array of counter codes </param>
        /// <returns> List of staff <see cref="staff_tbl"/></returns>
        staff_tbl[] SearchStaffByCounterCodes(string[] counterCodes);

        /// <summary>
        /// Search staff on counter  base on title
        /// </summary>
        /// <param name="title"> Title </param>
        /// <returns> List of staff <see cref="staff_tbl"/></returns>
        staff_tbl[] SearchStaffByTitle(string title);

        /// <summary>
        /// Get staff on counter  base on Criteria
        /// </summary>
        /// <param name="staffCriteria"> StaffCriteria <see cref="staffSCO"/></param>
        /// <returns> List of staff <see cref="staffVO"/></returns>
        List<staffVO> SearchStaff(staffSCO staffCriteria);


        /// <summary>
        /// Count Staff on counter  base on Criteria
        /// </summary>
        /// <param name="staffCriteria"> StaffCriteria <see cref="staffSCO"/></param>
        /// <returns> Integer - The number of result </returns>
        long CountStaff(staffSCO staffCriteria);
    }
}
