/*
 * Supplies lookup data for the promotion screens through static properties. DiscountTypes is a
 * fixed two-entry list, built on first read and reused afterwards. ListInventorySuffix is loaded
 * once from the master data service, which it resolves from the container, and is then cached.
 * SchemeGroupList is fetched again on every read. DiscountType holds four integer codes.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Collections.Generic;

namespace BriviRen.Promotion.Infrastructure
{
    public class MasterData
    {
        static BindableCollection<string> _discountType;
        public static BindableCollection<string> DiscountTypes
        {
            get
            {
                if (null == _discountType)
                {
                    _discountType = new BindableCollection<string>(new List<string>() { 
                        "Percent (%)",
                        "Amount ($)"
                    });
                }
                return _discountType;
            }
        }

        public static BindableCollection<InventorySimple> _ivtList;
        public static BindableCollection<InventorySimple> ListInventorySuffix
        {
            get
            {
                if (null == _ivtList)
                {
                    var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                    // If the service returns null, _ivtList stays null and the getter returns
                    // null, so the next read queries the service again.
                    var lstSuffix = service.GetTypeByClass(CategoryConstant.INVENTORY_SUFFIX);
                    if (lstSuffix != null)
                    {
                        // The collection has to be assigned before Apply runs, because the lambda
                        // adds items through the ListInventorySuffix getter; while the field is
                        // still null, that getter would enter this branch again.
                        _ivtList = new BindableCollection<InventorySimple>();
                        lstSuffix.Apply(x => ListInventorySuffix.Add(new InventorySimple { Name = x.name, Code = x.code }));
                    }
                }
                return _ivtList;
            }
        }

        public static categoryVO[] SchemeGroupList
        {
            get
            {
                var catagoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                // Nothing is cached here, so each read of the property makes a new service call.
                return catagoryService.GetCategoryByClass("SCHEMA_GROUP");
            }
        }
    }

    public class DiscountType
    {
        public const int ToPercent = 0;
        public const int ToAmount = 1;
        public const int ByPercent = 2;
        public const int ByAmount = 3;
    }
}
