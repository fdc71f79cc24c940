/*
 * Carries one customer's data as settable properties with no logic; the comment names its source
 * table. ISaleLocalService.ConvertToCustomerWSVO turns it into the proxy customerVO.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class CustomerVO
    {
        // CUSTOMER_TBL
        public string CustomerCode { get; set; }

        public int CustomerType { get; set; }

        public int Sex { get; set; }

        public int Status { get; set; }

        public string StoreCode { get; set; }

        public bool LoyaltyFlag { get; set; }

        public DateTime UpdateDate { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName { get; set; }

        public string Telephone { get; set; }

        public string Channel { get; set; }

        /// <summary>
        /// These three flags are plain bools and default to false when not set.
        /// </summary>
        public bool ChangeChannelFlag { get; set; }

        public bool AllowContactFlag { get; set; }
        public string CprvCustomerCode { get; set; }
    }
}
