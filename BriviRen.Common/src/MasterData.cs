/*
 * Supplies static, lazily built lists that serve as UI choices. Some lists are fixed: variance
 * types, statuses, periods, hours, minutes, days of month and days of week. Others are loaded from
 * services resolved through the application's container: counters, BA staff, receipt statuses and
 * reason codes. Each property builds its collection on the first read, keeps it in a static field
 * and returns that same instance on later reads, so every caller shares one collection. A
 * service-backed list whose service returns null is not cached, and the next read queries the
 * service again.
 */
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Caliburn.Micro;
using System.Collections.Generic;
using System.Linq;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;



namespace BriviRen.Common
{
    public class MasterData
    {
        /// <summary>
        /// Resolved from the container on the first use of MasterService and reused afterwards.
        /// </summary>
        private static ISSMMasterDataService masterService;

        public static ISSMMasterDataService MasterService
        {
            get
            {
                if (masterService == null)
                {
                    masterService = Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                }
                return masterService;
            }
        }

        /// <summary>
        /// Because the collection is shared, adding or removing items through any caller changes
        /// the list seen by every binding to it; the same holds for each cached list below.
        /// </summary>
        private static BindableCollection<string> _vTypes;

        public static BindableCollection<string> VarianceTypes
        {
            get
            {
                if (_vTypes == null)
                {
                    _vTypes = new BindableCollection<string>(new List<string>() {
                    "Master",
                    "Special"});
                }
                return _vTypes;
            }
        }

        private static BindableCollection<string> _status;

        public static BindableCollection<string> Status
        {
            get
            {
                if (_status == null)
                {
                    _status = new BindableCollection<string>(new List<string>() {
                    "Active",
                    "Deactive"});
                }
                return _status;
            }
        }

        private static BindableCollection<string> _periods;

        public static BindableCollection<string> Periods
        {
            get
            {
                if (_periods == null)
                {
                    _periods = new BindableCollection<string>(new List<string>() {
                    "Month",
                    "Week"});
                }
                return _periods;
            }
        }

        private static BindableCollection<int> _hours;

        public static BindableCollection<int> Hours
        {
            get
            {
                if (_hours == null)
                {
                    List<int> hourList = new List<int>();
                    // Values 0 to 23, one per hour.
                    for (int i = 0; i < 24; i++)
                    {
                        hourList.Add(i);
                    }
                    _hours = new BindableCollection<int>(hourList);
                }
                return _hours;
            }
        }

        private static BindableCollection<int> _minutes;

        public static BindableCollection<int> Minutes
        {
            get
            {
                if (_minutes == null)
                {
                    List<int> minuteList = new List<int>();
                    // Values 0 to 59, one per minute.
                    for (int i = 0; i < 60; i++)
                    {
                        minuteList.Add(i);
                    }
                    _minutes = new BindableCollection<int>(minuteList);
                }
                return _minutes;
            }
        }

        private static BindableCollection<int> _daysOfMonth;

        public static BindableCollection<int> DaysOfMonth
        {
            get
            {
                if (_daysOfMonth == null)
                {
                    List<int> dayList = new List<int>();
                    // Starts at 1 and stops before 32, giving days 1 to 31 whatever the month's
                    // length.
                    for (int i = 1; i < 32; i++)
                    {
                        dayList.Add(i);
                    }
                    _daysOfMonth = new BindableCollection<int>(dayList);
                }
                return _daysOfMonth;
            }
        }

        private static BindableCollection<string> _daysOfWeek;

        public static BindableCollection<string> DaysOfWeek
        {
            get
            {
                if (_daysOfWeek == null)
                {
                    // Sunday comes first, so index 0 is Sunday, the same position System.DayOfWeek
                    // gives it.
                    _daysOfWeek = new BindableCollection<string>(new List<string>() {
                    "Sunday",
                    "Monday",
                    "Tuesday",
                    "Wednesday",
                    "Thurday",
                    "Friday",
                    "Saturday"});
                }
                return _daysOfWeek;
            }
        }

        private static BindableCollection<inventoryVO> _counters;

        public static BindableCollection<inventoryVO> Counters
        {
            get
            {
                if (_counters == null)
                {
                    ISSMInventoryService service = Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                    // Requests only inventories whose type equals the counter type constant and
                    // that are not flagged as deleted. The Specified flags mark the eq and
                    // deleteFlag values as set, so they are included in the request.
                    inventorySCO sco = new inventorySCO()
                    {
                        inventoryType = new searchNumberVO() { eq = Framework.Constants.INVENTORY_TYPE_COUNTER, eqSpecified = true },
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    };
                    var result = service.searchInventory(sco);
                    // A null result leaves _counters null, so the property returns null this time
                    // and repeats the service call on the next read.
                    if (result != null)
                    {
                        _counters = new BindableCollection<inventoryVO>(result);
                    }
                }
                return _counters;
            }
        }

        /// <summary>
        /// This field backs both BAList and Cashiers.
        /// </summary>
        private static BindableCollection<staffVO> _cashier;
        public static BindableCollection<staffVO> BAList
        {
            get
            {
                if (_cashier == null)
                {
                    IUserService service = Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                    // Filters staff by the BA title code and leaves out deleted entries; only
                    // deleteFlag has a Specified flag set here.
                    staffSCO sco = new staffSCO()
                    {
                        titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO() { eq = Framework.Constants.STAFF_TITLE_BA },
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    };
                    var result = service.searchStaff(sco);
                    if (result != null)
                    {
                        _cashier = new BindableCollection<staffVO>(result);
                    }
                }
                return _cashier;
            }
        }

        /// <summary>
        /// Returns the very same cached collection as BAList, so both load together and share their
        /// contents.
        /// </summary>
        public static BindableCollection<staffVO> Cashiers
        {
            get
            {
                return BAList;
            }
        }

        private static BindableCollection<typeVO> _receiptStatus;
        public static BindableCollection<typeVO> ReceiptStatus
        {
            get
            {
                if (_receiptStatus == null)
                {
                    // Resolves its own service from the container rather than using MasterService.
                    // The load runs once unless the result is null.
                    ISSMMasterDataService service = Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                    var result = service.GetTypeByClass(Framework.Constants.SR_STATUS);
                    if (result != null)
                    {
                        _receiptStatus = new BindableCollection<typeVO>(result);
                    }
                    if (result != null)
                    {
                        _receiptStatus = new BindableCollection<typeVO>(result);
                    }
                }
                return _receiptStatus;
            }
        }

        private static IEnumerable<categoryVO> _reasonCodes;
        public static IEnumerable<categoryVO> ReasonCodes
        {
            get
            {
                if (_reasonCodes == null)
                {
                    // Loads the categories of class REASON_CODE through the shared MasterService.
                    var result = MasterService.GetCategoryByClass("REASON_CODE");
                    if (result != null)
                    {
                        // Stores a list copy, so every enumeration of ReasonCodes reads the stored
                        // items.
                        _reasonCodes = result.ToList();
                    }
                }
                return _reasonCodes;
            }
        }
    }
}
