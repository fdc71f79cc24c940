/*
 * Acts as the application's main shell view model: a Caliburn.Micro conductor that holds a
 * collection of screens with one active at a time, and is exported through MEF under the
 * IBriviRenShell contract. Bound view state sits in visibility, version, reminder and service-list
 * properties, each of which raises a change notification when it is set. The pharmacy and retail
 * flags are computed on each read from the terminal channel in the configuration singleton, and
 * the online flag is delegated to a security service resolved from a container. Timers, a window
 * manager, a rule set and many boolean permission fields are declared here as shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Security;

using MivoLix.Views.Sale.Objects;

namespace MivoLix.Views
{
    [Export(typeof(IBriviRenShell))]
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell, IHandle<object>, IHandle
    {

        private MainWindow Viewer;
        private int CountAutoUpdate;
        /// <summary>
        /// Static, so the same value is shared by every instance of this class rather than held per
        /// shell.
        /// </summary>
        static IEnumerable<IScreen> ListScreen;

        private Visibility _counterVisibility;
        /// <summary>
        /// Gets/sets Counter visibility
        /// </summary>
        public Visibility CounterVisibility
        {
            get
            {
                return _counterVisibility;
            }
            set
            {
                // The setter raises a notification on every assignment, even when the value has
                // not changed, so bound elements are refreshed each time.
                _counterVisibility = value;
                NotifyOfPropertyChange(() => CounterVisibility);

            }
        }

        private Visibility _officeVisibility;
        /// <summary>
        /// Gets/sets Office visibility
        /// </summary>
        public Visibility OfficeVisibility
        {
            get
            {
                return _officeVisibility;
            }
            set
            {
                _officeVisibility = value;
                NotifyOfPropertyChange(() => OfficeVisibility);
            }
        }

        /// <summary>
        /// Gets/sets channelName
        /// </summary>
        public string ChannelName
        {
            get;
            set;
        }

        public bool IsPharmacy
        {
            get
            {
                // The flag is computed on every read by comparing against the configuration's
                // terminal channel, so it ignores the Channel field and the ChannelName property.
                // "P".Equals is used so that a null channel yields false rather than throwing.
                if ("P".Equals(Config.GetInstance.Terminal.Channel))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // The assigned value is not stored. The setter only raises notifications for both
                // channel flags so that bindings read them again from the configuration; this is
                // why it notifies IsRetail as well as itself.
                NotifyOfPropertyChange(() => IsRetail);
                NotifyOfPropertyChange(() => IsPharmacy);
            }
        }

        public bool IsRetail
        {
            get
            {
                if ("R".Equals(Config.GetInstance.Terminal.Channel))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                NotifyOfPropertyChange(() => IsRetail);
                NotifyOfPropertyChange(() => IsPharmacy);
            }
        }

        private bool m_IsComputerSuspended;
        private bool _isSendAppVersion;

        public bool IsSendAppVersion
        {
            get { return _isSendAppVersion; }
            set { _isSendAppVersion = value; }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so its handlers must marshal to the dispatcher before they touch bound UI state.
        /// </summary>
        private System.Timers.Timer m_QueryConectionStatusTimer;
        
        public bool IsOnline
        {
            get
            {
                try
                {
                    // The security service is resolved from the container on every read, so this
                    // value always reflects that service's current state rather than a cached
                    // copy.
                    return CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().IsOnline;
                }
                catch (Exception ex)
                {
                    // Any failure, including a failure to resolve the service, goes through the
                    // "Data Access Policy" handler and is then reported as offline.
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                    return false;
                }
            }
            set
            {
                try
                {
                    CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().IsOnline = value;
                    // The notification follows the assignment inside the try, so when setting the
                    // service's flag throws, no change notification is raised and bindings keep
                    // showing the old value.
                    NotifyOfPropertyChange(() => IsOnline);
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }
            }
        }
        private bool m_bIsLogined;

        /// <summary>
        /// Timer event to check new reminder
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_TimerCheckNewReminder;

        private Boolean _hasNewReminder;
        public Boolean HasNewReminder
        {
            get
            {
                return _hasNewReminder;
            }
            set
            {
                _hasNewReminder = value;
                // The property name is passed as a string rather than a lambda, so renaming the
                // property without updating this literal would silently stop notifications.
                NotifyOfPropertyChange("HasNewReminder");
            }
        }

        private System.Timers.Timer m_TimerCheckSyncToolStatus;
        private System.Timers.Timer m_TimerCheckFailedRequestQueue;

        /// <summary>
        /// Readonly, so it can be assigned only in a constructor or field initializer.
        /// </summary>
        private readonly IWindowManager m_wndManager;
        private string _version;
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
                NotifyOfPropertyChange(() => Version);
            }
        }

        private BindableCollection<ServiceVO> serviceList;
        public BindableCollection<ServiceVO> ServiceList
        {
            get { return serviceList; }
            set
            {
                // Replacing the collection raises a notification for the property itself. Item
                // additions and removals inside a BindableCollection raise their own
                // collection-change notifications.
                this.serviceList = value;
                this.NotifyOfPropertyChange("ServiceList");
            }
        }

        private string _CurrentTaskStatus;
        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification.
        /// </summary>
        public string Channel;
        private Visibility m_iToolbarVisibility;

        #region Initution

        /// <summary>
        /// A Windows Workflow Foundation rule set exposed as a public field.
        /// </summary>
        public System.Workflow.Activities.Rules.RuleSet ruleset;

        #endregion Private Variables

        #region Public Property(Visible or not)

        private Visibility _TopConTrol;
        private Visibility _BottomControl;
        private Visibility _MainTabControl;
        private System.Windows.WindowStyle _MainWinDownStyle;
        #endregion

        #region CanManage

        private bool _checkFullScreen;
        #endregion

        /// <summary>
        /// Day, month, hour and minute are not zero-padded, h gives 12-hour time, and tt adds the
        /// culture's AM/PM designator. Parsing with this format therefore expects that same
        /// unpadded layout.
        /// </summary>
        private const string m_stDateFormat = "d/M/yyyy h:m tt";

        #region Synchronize
        /// <summary>
        /// These flags are plain fields. Writing one raises no change notification by itself, so a
        /// binding sees a new value only when a property that exposes the flag notifies.
        /// </summary>
        private bool _canSynchronize;
        private bool _canSynchronizeSaleReceipt;
        private bool _canViewRequest;
        private bool _CanCleanUpLocalDatabase;
        private bool canResetLocalInventory;
        private bool _CanImportSalesList;
        #endregion Synchronize

        private bool _canChangePassWord;
        private bool _canClosing;

        #region Admin
        /// <summary>
        /// Admin flags come mostly in Add/View pairs per entity, so the two actions can be enabled
        /// or disabled separately.
        /// </summary>
        private bool _canAddCommonData;
        private bool _canViewCommonDataList;
        private bool _canAddUserRole;
        private bool _canViewUserRoleList;
        private bool _canAddCounter;
        private bool _canViewCounterList;

        private bool _canAddCountry;
        private bool _canViewCountryList;

        private bool _canAddProvince;
        private bool _canViewProvinceList;

        private bool _canAddCity;
        private bool _canViewCityList;

        private bool _canAddDistrict;
        private bool _canViewDistrictList;

        private bool _canAddWard;
        private bool _canViewWardList;

        private bool _canAddStreet;
        private bool _canViewStreetList;

        private bool _canAddCardType;
        private bool _canViewCardTypeList;

        private bool _canAddVoucher;
        private bool _canViewVoucherList;
        private bool _canViewVoucherRequestList;
        private bool _canViewGenerateVoucher;

        private bool _canOpenProductHierachyMappingFile;
        private bool _canOpenElredexCodeConversion;
        private bool _canOpenCounterMapping;
        private bool _canOpenCounterBrand;

        private bool _canAddStaff;
        private bool _canViewStaffList;

        private bool _canAddSalesTarget;
        private bool _canViewSalesTargetList;

        private bool _canAddMetric;
        private bool _canViewMetricList;

        private bool _canConfig;
        private bool _canConfigPrinter;
        private bool _canConfigBoost;
        private bool _canConfigDailyReport;

        private bool _canViewSche_CustNotGetBack;
        private bool _canViewSche_Stock;
        private bool _canViewSche_ReplenishmentForTester;
        private bool _canViewSche_ReplenishmentForService;
        private bool _canViewCounterBrand;

        private bool _canViewMaterialCodeMap;

        private bool _canViewSITLevel;

        private bool _canViewApprovalList;

        private bool _canViewTerminalList;
        #endregion

        #region Stock

        /// <summary>
        /// Stock flags likewise come in Add/View pairs per entity, except for the single
        /// payment-type add and view fields and the size-group view and import fields.
        /// </summary>
        private bool _canAddInventory;
        private bool _canViewInventoryList;

        private bool _canAddLocation;
        private bool _canViewLocationList;

        private bool _canAddStoreArea;
        private bool _canViewStoreAreaList;

        private bool _canAddPaymentType;

        private bool _canViewPaymentTypeList;

        private bool _canAddMembership;
        private bool _canViewMembershipList;

        private bool _canAddMembershipLevel;
        private bool _canViewMembershipLevelList;

        private bool canViewSizeGroupList;
        private bool canImportSizeGroup;
        #endregion

        #region Sales
        /// <summary>
        /// Import Bill
        /// </summary>
        private Boolean _CanImportBill;

        /// <summary>
        /// A plain field with no accessor shown, so it can be changed only from code inside this
        /// class.
        /// </summary>
        private bool _canViewReturnOrderList;
        #endregion Sales

    }
}
