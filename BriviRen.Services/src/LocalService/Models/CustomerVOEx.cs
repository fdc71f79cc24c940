/*
 * Extends the WCF proxy customerVO with one string, so it can be passed wherever customerVO is
 * expected.
 */
using BriviRen.WSProxy.WcfCustomerService;

namespace BriviRen.Services.LocalService.Models
{
    public class CustomerVOEx : customerVO
    {
        public string BAResponsible { get; set; }
    }
}
