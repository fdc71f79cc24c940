/*
 * Caches lookup lists for the procurement screens in static, lazily filled collections. Most
 * getters fetch on first read through a service resolved from CALDAVIOUnityContainer, wrap the
 * returned array in a BindableCollection and hand back that same instance afterward. When the
 * service returns null, the field stays null, null is returned and the next read tries again.
 * CounterClasses and Distributors query on every read instead. The region tree is built locally
 * from Constants IDs and localized names, and RootID is derived from it, so both keep the names
 * resolved at first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.UserServices;
using BriviRen.Services.PurchaseServices;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Language;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;

namespace BriviRen.Procurement.Infrastructure
{
    public class MasterData
    {
        /// <summary>
        /// Static, so one dictionary is shared by every caller for the life of the process; it maps
        /// string keys to PR item value objects and starts empty.
        /// </summary>
        public static Dictionary<string, Infrastructure.VO.PurchasingRequest.PRItemVO> CounterDictionary = new Dictionary<string, Infrastructure.VO.PurchasingRequest.PRItemVO>();


        /// <summary>
        /// Reads the configured list through the master data service under the key
        /// "deactive_item_status", the same text as Constants.DEACTIVE_ITEM_STATUS; nothing is
        /// cached, so each call goes to the service.
        /// </summary>
        public static String[] DeactiveItemStatus()
        {
            return MasterDataService.GetStaffTiltesFromConfig("deactive_item_status");
        }
        private static BindableCollection<typeVO> _prStatus;
        public static BindableCollection<typeVO> PRStatus
        {
            get
            {
                // Loaded once; the class key Constants.PR_STATUS selects which type list the
                // service returns.
                if (_prStatus == null)
                {
                    typeVO[] data = MasterDataService.GetTypeByClass(Constants.PR_STATUS);
                    if (data != null)
                    {
                        _prStatus = new BindableCollection<typeVO>(data);
                    }
                }

                return _prStatus;
            }
        }

        private static BindableCollection<typeVO> _poStatus;
        public static BindableCollection<typeVO> POStatus
        {
            get
            {
                if (_poStatus == null)
                {
                    typeVO[] data = MasterDataService.GetTypeByClass(Constants.PO_STATUS);
                    if (data != null)
                    {
                        _poStatus = new BindableCollection<typeVO>(data);
                    }
                }

                return _poStatus;
            }
        }
        
        private static BindableCollection<typeVO> _orderType; 
        public static BindableCollection<typeVO> OrderTypes
        {
            get 
            {
                if (_orderType == null)
                {
                    typeVO[] data = MasterDataService.GetTypeByClass(Constants.ORDER_TYPE);
                    if (data != null)
                    {
                        _orderType = new BindableCollection<typeVO>(data);
                    }
                }

                return _orderType; 
            }
        }

        private static BindableCollection<staffVO> _staffs;
        public static BindableCollection<staffVO> Staffs
        {
            get
            {
                if (_staffs == null)
                {
                    // Only staff whose delete flag is false are requested; deleteFlagSpecified
                    // marks deleteFlag as set, following the usual pattern for optional fields in
                    // generated service proxies.
                    staffVO[] listStaff = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(new staffSCO { deleteFlag = false, deleteFlagSpecified = true });
                    if (listStaff != null)
                    {
                        _staffs = new BindableCollection<staffVO>(listStaff);
                    }
                }

                return _staffs;
            }
        }
        
        private static BindableCollection<inventoryVO> _counters; 
        public static BindableCollection<inventoryVO> Counters
        {
            get
            {
                if (_counters == null)
                {
                    // Filters to inventories that are not deleted and whose inventoryType equals
                    // 1; eqSpecified marks the equality value as set.
                    var inventorySCO = new inventorySCO { deleteFlag = false, deleteFlagSpecified = true, inventoryType = new searchNumberVO { eq=1, eqSpecified=true } };
                    inventoryVO[] inventories = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(inventorySCO);

                    if (inventories != null)
                    {
                        _counters = new BindableCollection<inventoryVO>(inventories);
                    }
                }

                return _counters;
            }
        }
        
        private static IPurchaseService purchaseService;
        public static IPurchaseService PurchaseService
        {
            get
            {
                if (purchaseService == null)
                {
                    // Resolved from the container on the first read and reused for every later
                    // read.
                    purchaseService = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
                }
                return purchaseService;
            }
        }
        
        private static ISSMMasterDataService masterDataService;
        public static ISSMMasterDataService MasterDataService
        {
            get
            {
                if (masterDataService == null)
                {
                    // Every getter in this class that calls the master data service goes through
                    // this property, so the first such read resolves the service.
                    masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                }
                return masterDataService;
            }
        }

        private static BindableCollection<counterBrandVO> _brands;
        public static BindableCollection<counterBrandVO> Brands
        {
            get
            {
                
                // Counter brands come from GetCounterBrands with no filter.
                if (_brands == null)
                {
                    counterBrandVO[] listBrand = MasterDataService.GetCounterBrands();
                    if (listBrand != null)
                    {
                        _brands = new BindableCollection<counterBrandVO>(listBrand);
                    }
                }

                return _brands;
            }
        }

        private static BindableCollection<string> _status;
        public static BindableCollection<string> Status
        {
            get
            {
                if (_status == null)
                {
                    // Built locally without a service call, with Active first and Deactive second;
                    // the list position does not equal the numeric code, since position 0 is
                    // Active while Constants.STATUS_ACTIVE is 1.
                    _status = new BindableCollection<string>();
                    _status.Add(Constants.STATUS_ACTIVEC);
                    _status.Add(Constants.STATUS_DEACTIVEC);
                }

                return _status;
            }
        }

        private static List<VarianceProgramItemVO> _listData;
        /// <summary>
        /// Builds a four-node tree once: a nationwide root with ParentID 0, and three regions whose
        /// ParentID is the root's ID, each with a short counter code and a localized name.
        /// </summary>
        public static List<VarianceProgramItemVO> GetVarianceProgramRootData()
        {

            
            // Names are looked up through LanguageManager only on the first call, so they stay as
            // resolved at that time.
            if (_listData == null)
            {
                _listData = new List<VarianceProgramItemVO>();
                _listData.Add(new VarianceProgramItemVO { ID = Constants.PARENT_ID_ROOT, ParentID = 0, counterCode = "NW",
                    counterName = LanguageManager.GetResource("ReplenishmentProgram_NationWide") });
                _listData.Add(new VarianceProgramItemVO { ID = Constants.PARENT_ID_SOUTH, ParentID = Constants.PARENT_ID_ROOT, 
                    counterCode = "S", counterName = LanguageManager.GetResource("ReplenishmentProgram_South") });
                _listData.Add(new VarianceProgramItemVO { ID = Constants.PARENT_ID_NORTH, ParentID = Constants.PARENT_ID_ROOT, 
                    counterCode = "N", counterName = LanguageManager.GetResource("ReplenishmentProgram_North") });
                _listData.Add(new VarianceProgramItemVO { ID = Constants.PARENT_ID_CENTER, 
                    ParentID = Constants.PARENT_ID_ROOT, counterCode = "C", 
                    counterName = LanguageManager.GetResource("ReplenishmentProgram_Center") });
            }
            // A new list is returned on each call, so callers can add or remove entries without
            // altering the cached list.
            return new List<VarianceProgramItemVO>(_listData);
        }

        private static Int64[] _rootID;
        public static Int64[] RootID
        {
            get
            {
                if (_rootID == null)
                {
                    // With the current Constants values this yields [1, 2, 3, 4], in the order the
                    // nodes were added; the array is cached after the first read.
                    _rootID = GetVarianceProgramRootData().Select(x => x.ID).ToArray<Int64>();
                }
                return _rootID;
            }
        }

        private static BindableCollection<categoryVO> _regionList;
        public static BindableCollection<categoryVO> Regions
        {
            get
            {
                if (_regionList == null)
                {
                    // Loaded once with categoryClass ASSOCIATION, authorize set and deleted
                    // entries excluded.
                    _regionList = new BindableCollection<categoryVO>(MasterDataService.SearchCategory(new categorySCO { categoryClass = CategoryConstant.ASSOCIATION, authorize = true, deleteFlag = false, deleteFlagSpecified = true }));
                }

                return _regionList;
            }
        }

        private static BindableCollection<categoryVO> _counterClass;
        public static BindableCollection<categoryVO> CounterClasses
        {
            get
            {
                // Queried on every read, so each access makes a service call and returns a new
                // collection; the field only holds the latest result.
                _counterClass = new BindableCollection<categoryVO>(MasterDataService.SearchCategory(new categorySCO { categoryClass = CategoryConstant.COUNTER_CLASS, authorize = true, deleteFlag = false, deleteFlagSpecified = true }));

                return _counterClass;
            }
        }

        private static BindableCollection<categoryVO> _distributorList;
        public static BindableCollection<categoryVO> Distributors
        {
            get
            {
                // Uses the same filter shape as Regions but with the DISTRIBUTOR class, and, like
                // CounterClasses, is fetched again on every read.
                _distributorList = new BindableCollection<categoryVO>(MasterDataService.SearchCategory(new categorySCO { categoryClass = CategoryConstant.DISTRIBUTOR, authorize = true, deleteFlag = false, deleteFlagSpecified = true }));

                return _distributorList;
            }
        }

        private static BindableCollection<itemClassVO> itemBrands;

        public static BindableCollection<itemClassVO> ItemBrands
        {
            get
            {
                if (itemBrands == null)
                {
                    // Product hierarchy entries of class "BRAND"; this list is separate from the
                    // counter brands returned by Brands.
                    itemClassVO[] data = MasterDataService.GetProductHierarchyByClass("BRAND");
                    if (data != null)
                    {
                        itemBrands = new BindableCollection<itemClassVO>(data);
                    }
                }
                return itemBrands;
            }
        }
    }
}
