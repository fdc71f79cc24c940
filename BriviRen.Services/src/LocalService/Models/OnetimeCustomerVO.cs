/*
 * Carries a one-time customer's data, a smaller set than CustomerVO (last name only, no phone or
 * flags); ISaleLocalService.ConvertToOnetimeCustomerWSVO takes it.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class OnetimeCustomerVO
    {
        // ONETIME_CUSTOMER_TBL
        public string CustomerCode { get; set; }

        public int CustomerType { get; set; }

        public string LastName { get; set; }

        public int Sex { get; set; }

        public int Status { get; set; }

        public string StoreCode { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
