/*
 * Overrides ToString on priceRuleVO so it always returns an empty string.
 */
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class priceRuleVO
    {        
        public override string ToString()
        {
            return "";
        }
    }
}
