/*
 * Looks up the distributor code of the inventory record whose code equals the given store code,
 * returning an empty string when no record matches.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using System.Linq;

namespace BriviRen.Services.LocalService.Impl
{
    public class ConfigLocalService : IConfigLocalService
    {
        public string GetDistributorCode(string storeCode)
        {
            string distributorCode = string.Empty;
            using (RmsEntities lDbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var store = (from t in lDbContext.inventory_tbl
                              where t.inventory_code.Equals(storeCode)
                              select t.distributor_code);
				// When several records share the code, only the first match's distributor code is
				// returned.
				if (store != null && store.Count() > 0) {
					distributorCode = store.FirstOrDefault();
				}
            }
            // Runs after the context has been disposed at the end of the using block.
            SQLConnectionManager.CloseSharedConnections();
            return distributorCode;
        }
    }
}
