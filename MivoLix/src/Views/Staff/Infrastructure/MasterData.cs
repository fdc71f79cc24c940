/*
 * Keeps process-wide lookup lists for the staff screens and loads each one from a backend service
 * the first time it is read. The static constructor resolves three service interfaces from the
 * container once. Each property then checks its own static backing field, calls a service with a
 * type class code or search criteria, copies the returned array into a new BindableCollection and
 * stores it. ResetAllData and ResetRoleList set fields back to null, so the next read fetches
 * again. All callers share one cached instance per list. The container must be set up before
 * MasterData is first touched.
 */
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using MivoLix.Models;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using MivoLix.Models.Sales;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;

namespace MivoLix.Views.Staff.Infrastructure
{
    /// <summary>
    /// Process-wide lookup lists, each fetched on first access and cached in a static field until
    /// reset.
    /// </summary>
    public class MasterData
    {
        /// <summary>
        /// These three are assigned only in the static constructor. masterDataServices feeds the
        /// type, country, category and brand lists, inventoryServices feeds only Counters, and
        /// userServices feeds Persons and RoleList.
        /// </summary>
        private static ISSMMasterDataService masterDataServices;
        private static ISSMInventoryService inventoryServices;
        private static IUserService userServices;

        #region Private variables
        /// <summary>
        /// Null in a backing field means "not loaded yet", and the matching getter fetches again on
        /// its next read; a field becomes non-null only when its service returns a non-null array.
        /// </summary>
        private static BindableCollection<typeVO> _sexList;
        private static BindableCollection<typeVO> _status;
        private static BindableCollection<countryVO> _countries;
        private static BindableCollection<typeVO> _maritalStatuses;
        private static BindableCollection<categoryVO> _titleList;
        private static BindableCollection<counterBrandVO> _brands;
        private static BindableCollection<inventoryVO> _counters;
        private static BindableCollection<Person> _persons;
        private static BindableCollection<roleVO> _roleList;
        private static BindableCollection<typeVO> _channelList;
        private static BindableCollection<typeVO> _accountStatus;
        private static BindableCollection<typeVO> _staffDocumentTypes;
        private static BindableCollection<categoryVO> _uniformGroupList;
        #endregion
        /// <summary>
        /// Services stay null when the container is not set up; every getter then returns null
        /// instead of calling a service.
        /// </summary>
        static MasterData()
        {
            // The static constructor runs once, on first use of MasterData. If the container is
            // not set up at that moment, the services stay null for the rest of the process,
            // because nothing else assigns them, and every getter keeps returning null.
            if (CALDAVIOUnityContainer.Current != null)
            {
                MasterData.masterDataServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                MasterData.inventoryServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                MasterData.userServices = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            }            
        }
        /// <summary>
        /// Clears every cache so the next access fetches again. _channelList is not cleared here
        /// and keeps its first loaded value.
        /// </summary>
        public static void ResetAllData(){
            // Nulling a field leaves collections already handed out untouched. Callers that kept
            // the old reference go on seeing the old items, while later reads get a freshly loaded
            // instance.
            _accountStatus = null;
            _brands = null;
            _counters = null;
            _countries = null;
            _maritalStatuses = null;
            _persons = null;
            _roleList = null;
            _sexList = null;
            _staffDocumentTypes = null;
            _status = null;
            _titleList = null;
            _uniformGroupList = null;
        }
        /// <summary>
        /// Drops only the role cache, so the next RoleList read reloads roles.
        /// </summary>
        public static void ResetRoleList(){
            // The RoleList collection returned earlier is not cleared or refilled. Only reads made
            // after this call get a newly loaded collection.
            MasterData._roleList = null;
        }
        /// <summary>
        /// A null result from the service is not cached, so the next access tries again; an empty
        /// array is cached as an empty list.
        /// </summary>
        public static BindableCollection<typeVO> SexList
        {
            get
            {
                if (MasterData._sexList == null && MasterData.masterDataServices != null)
                {
                    // The type class code is passed unchanged to GetTypeByClass, and the array's
                    // items are copied into a new BindableCollection in the order the service
                    // returned them.
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("CUSTOMER_SEX");
                    if (list != null)
                    {
                        MasterData._sexList = new BindableCollection<typeVO>(list);
                    }
                }
                // Every caller receives this same instance, so adding or removing items through
                // one caller changes the list for all later readers until a reset.
                return MasterData._sexList;
            }
        }

        /// <summary>
        /// StatusList and AccountStatus both load the STATUS class but cache separately, so each
        /// holds its own collection.
        /// </summary>
        public static BindableCollection<typeVO> StatusList
        {
            get
            {
                if (MasterData._status == null && MasterData.masterDataServices != null)
                {
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("STATUS");
                    if (list != null)
                    {
                        MasterData._status = new BindableCollection<typeVO>(list);
                    }
                }
                return MasterData._status;
            }
        }

        /// <summary>
        /// deleteFlagSpecified must be set, otherwise the false deleteFlag is left out of the
        /// request and deleted countries are not filtered.
        /// </summary>
        public static BindableCollection<countryVO> Countries
        {
            get
            {
                if (MasterData._countries == null && MasterData.masterDataServices != null)
                {
                    countrySCO sco = new countrySCO();
                    sco.deleteFlag = false;
                    sco.deleteFlagSpecified = true;
                    countryVO[] list = MasterData.masterDataServices.GetCountriesList(sco);
                    if (list != null)
                    {
                        MasterData._countries = new BindableCollection<countryVO>(list);
                    }
                }
                return MasterData._countries;
            }
        }

        /// <summary>
        /// Uses the same pattern as SexList with the "MARITAL_STATUS" class: a null reply leaves
        /// the field null, so every read calls the service again until a non-null array arrives.
        /// </summary>
        public static BindableCollection<typeVO> MaritalStatusList
        {
            get
            {
                if (MasterData._maritalStatuses == null && MasterData.masterDataServices != null)
                {
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("MARITAL_STATUS");
                    if (list != null)
                    {
                        MasterData._maritalStatuses = new BindableCollection<typeVO>(list);
                    }
                }
                return MasterData._maritalStatuses;
            }
        }

        /// <summary>
        /// Only authorized, non-deleted STAFF_TITLE categories are loaded.
        /// </summary>
        public static BindableCollection<categoryVO> TitleList
        {
            get
            {
                if (MasterData._titleList == null && MasterData.masterDataServices != null)
                {
                    // The object initializer sends the category class and the authorize and
                    // deleteFlag filters in one request. The resulting array is cached as it
                    // arrives, without further filtering here.
                    categoryVO[] list = MasterData.masterDataServices.SearchCategory(new categorySCO()
                    {
                        categoryClass = "STAFF_TITLE",
                        authorize = true,
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    });
                    if (list != null)
                    {
                        MasterData._titleList = new BindableCollection<categoryVO>(list);
                    }
                }
                return MasterData._titleList;
            }
        }

        /// <summary>
        /// No criteria are sent, unlike Countries and the category lists, so any filtering of
        /// brands is left to the service.
        /// </summary>
        public static BindableCollection<counterBrandVO> Brands
        {
            get
            {
                if (MasterData._brands == null && MasterData.masterDataServices != null)
                {
                    counterBrandVO[] list = MasterData.masterDataServices.GetCounterBrands();
                    if (list != null)
                    {
                        MasterData._brands = new BindableCollection<counterBrandVO>(list);
                    }
                }
                return MasterData._brands;
            }
        }

        /// <summary>
        /// Counters are inventories whose inventoryType equals 1; eqSpecified makes the service
        /// apply that filter.
        /// </summary>
        public static BindableCollection<inventoryVO> Counters
        {
            get
            {
                // This check depends only on inventoryServices, so Counters loads or stays null
                // independently of the master data service.
                if (MasterData._counters == null && MasterData.inventoryServices != null)
                {
                    inventoryVO[] list = MasterData.inventoryServices.searchInventory(new inventorySCO()
                    {
                        inventoryType = new searchNumberVO()
                        {
                            eq = 1,
                            eqSpecified = true,
                        },
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    });
                    if (list != null)
                    {
                        MasterData._counters = new BindableCollection<inventoryVO>(list);
                    }
                }
                return MasterData._counters;
            }
        }

        /// <summary>
        /// Loads only non-deleted staff whose title code equals Constants.STAFF_TITLE_CM, shown as
        /// "code - full name".
        /// </summary>
        public static BindableCollection<Person> Persons
        {
            get
            {
                if (MasterData._persons == null && MasterData.userServices != null)
                {
                    // The title filter sets only eq on searchTextVO. Combined with deleteFlag it
                    // narrows the search to matching, non-deleted staff.
                    staffVO[] list = MasterData.userServices.searchStaff(
                        new staffSCO()
                        {
                            titleCodes = new searchTextVO()
                            {
                                eq = BriviRen.Framework.Constants.STAFF_TITLE_CM
                            },
                            deleteFlag = false,
                            deleteFlagSpecified = true
                        });
                    if (list != null)
                    {
                        // The Select runs once while the collection is built, so each staffVO
                        // becomes one Person. For example, staffCode "S01" and staffFullName "Ann"
                        // give DisplayText "S01 - Ann", and a null full name concatenates as
                        // empty, giving "S01 - ".
                        MasterData._persons = new BindableCollection<Person>(list.Select(stbl => new Person()
                        {
                            Code = stbl.staffCode,
                            Name = stbl.staffFullName,
                            DisplayText = stbl.staffCode + " - " + stbl.staffFullName
                        }));
                    }
                }
                return MasterData._persons;
            }
        }

        /// <summary>
        /// Roles are the only list with a dedicated reset (ResetRoleList) besides ResetAllData,
        /// which lets roles be reloaded without dropping the other caches.
        /// </summary>
        public static BindableCollection<roleVO> RoleList
        {
            get
            {
                if (MasterData._roleList == null && MasterData.userServices != null)
                {
                    roleVO[] list = MasterData.userServices.searchRole(new roleSCO() {
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    });
                    if (list != null)
                    {
                        MasterData._roleList = new BindableCollection<roleVO>(list);
                    }
                }
                return MasterData._roleList;
            }
        }

        /// <summary>
        /// Because ResetAllData does not clear _channelList, a loaded channel list stays for the
        /// process lifetime. Only a null service reply, which is never cached, lets this getter
        /// fetch again.
        /// </summary>
        public static BindableCollection<typeVO> ChannelList
        {
            get
            {
                if (MasterData._channelList == null && MasterData.masterDataServices != null)
                {
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("CHANNEL");
                    if (list != null)
                    {
                        MasterData._channelList = new BindableCollection<typeVO>(list);
                    }
                }
                return MasterData._channelList;
            }
        }

        /// <summary>
        /// This reads the same "STATUS" class as StatusList through its own field, so the first
        /// read of each property costs a separate service call and yields a distinct collection.
        /// </summary>
        public static BindableCollection<typeVO> AccountStatus
        {
            get
            {
                if (MasterData._accountStatus == null && MasterData.masterDataServices != null)
                {
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("STATUS");
                    if (list != null)
                    {
                        MasterData._accountStatus = new BindableCollection<typeVO>(list);
                    }
                }
                return MasterData._accountStatus;
            }
        }

        /// <summary>
        /// Loaded from the "STAFF_DOC_TYPE" class under the same rule as the other type lists: a
        /// null reply is retried on the next read, and an empty array is kept as an empty list.
        /// </summary>
        public static BindableCollection<typeVO> StaffDocumentTypes
        {
            get
            {
                if (MasterData._staffDocumentTypes == null && MasterData.masterDataServices != null)
                {
                    typeVO[] list = MasterData.masterDataServices.GetTypeByClass("STAFF_DOC_TYPE");
                    if (list != null)
                    {
                        MasterData._staffDocumentTypes = new BindableCollection<typeVO>(list);
                    }
                }
                return MasterData._staffDocumentTypes;
            }
        }

        /// <summary>
        /// Only authorized, non-deleted UNIFORM_GROUP categories are loaded.
        /// </summary>
        public static BindableCollection<categoryVO> UniformGroupList
        {
            get
            {
                // The criteria match TitleList except for categoryClass, so both lists follow the
                // same authorize and delete filtering.
                if (MasterData._uniformGroupList == null && MasterData.masterDataServices != null)
                {
                    categoryVO[] list = MasterData.masterDataServices.SearchCategory(new categorySCO()
                    {
                        categoryClass = "UNIFORM_GROUP",
                        authorize = true,
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    });
                    if (list != null)
                    {
                        MasterData._uniformGroupList = new BindableCollection<categoryVO>(list);
                    }
                }
                return MasterData._uniformGroupList;
            }
        }
    }
}
