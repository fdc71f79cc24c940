/*
 * Backs a WPF staff editing form: one bindable object holds the staff record's fields, the pick
 * lists the form shows, the user's current choices and the validation state. InitDataForList fills
 * the pick lists from the user and master data services, and GenerateData then turns the stored
 * codes into selected list items, so the two must run in that order. Choosing brands or channels
 * rebuilds the counter list through SelectedBrandChange, SelectedChannelChange and
 * UpdateCounterList, and clears the chosen counters. TransformToVO and TransformToDTO copy fields
 * to and from the service staffVO, joining or splitting the ';'-separated code lists on the way.
 * Errors are reported through IDataErrorInfo only while RevalidateLeft or RevalidateRight has the
 * validate flag switched on.
 */
namespace MivoLix.Views.Staff.Infrastructure
{
    using BriviRen.Common.Utils;
    using BriviRen.Framework;
    using BriviRen.Language;
    using BriviRen.Security;
    using BriviRen.Services.InventoryServices;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.Services.UserServices;
    using BriviRen.Transformer.MasterData;
    using BriviRen.UserCtrls;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.WSProxy;
    using BriviRen.WSProxy.WcfInventoryService;
    using BriviRen.WSProxy.WcfMasterDataService;
    using BriviRen.WSProxy.WcfUserService;
    using MivoLix.Models.Sales;
    using MivoLix.Views.Common;
    using MivoLix.Views.Staff;
    using Caliburn.Micro;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using dataFile = BriviRen.WSProxy.WcfUserService.dataFile;
    using WCF = BriviRen.WSProxy.WcfUserService;

    /// <summary>
    /// Only the wrapped properties raise PropertyChanged when set. Plain auto-properties such as
    /// firstName or imagePath raise nothing, so the form learns of new values only through explicit
    /// NotifyOfPropertyChange calls or the reflection-driven notifications in RevalidateLeft.
    /// </summary>
    public class StaffDTO : PropertyChangedBase, IDataErrorInfo
    {
        #region"===== STAFF - DTO ====="

        /// <summary>
        /// Backing field for StaffDocumentDTO. The getter creates it on first read, so callers
        /// never see null through the property.
        /// </summary>
        private BindableCollection<StaffDocDTO> docDTO;

        /// <summary>
        /// Resolved from the container each time an instance is built, including the instance that
        /// TransformToDTO creates.
        /// </summary>
        private ISSMInventoryService inventoryServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

        /// <summary>
        /// Defaults for a new record: today's join date, and status and accountStatus both 1.
        /// GenerateData would then pick the status types whose code is "1". TransformToDTO
        /// overwrites all three with the service values.
        /// </summary>
        public StaffDTO()
        {
            joinDate = DateTime.Now;
            status = 1;
            accountStatus = 1;
        }

        /// <summary>
        /// Numeric code matched in GenerateData by comparing its string form with typeVO.code. For
        /// example, 1 selects the type with code "1". TransformToVO always sends it as specified.
        /// </summary>
        public int accountStatus { get; set; }

        public string staffCode { get; set; }

        public string address1 { get; set; }

        public string address2 { get; set; }

        public string approvedPassword { get; set; }

        public DateTime? birthday { get; set; }

        /// <summary>
        /// Inventory codes joined with ';', for example "C1;C3". TransformToVO splits it and
        /// GenerateData matches it against CounterWithBrands.
        /// </summary>
        public string counterCodes { get; set; }

        public bool deleteFlag { get; set; }

        /// <summary>
        /// Assigning null is accepted, but the next read replaces it with a new empty collection
        /// without raising a notification.
        /// </summary>
        public BindableCollection<StaffDocDTO> StaffDocumentDTO
        {
            get
            {
                if (docDTO == null)
                {
                    docDTO = new BindableCollection<StaffDocDTO>();
                }
                return docDTO;
            }
            set
            {
                docDTO = value;
                NotifyOfPropertyChange(() => StaffDocumentDTO);
            }
        }

        public string email1 { get; set; }

        public string email2 { get; set; }

        public string firstName { get; set; }

        public string lastName { get; set; }

        public string tel1 { get; set; }

        public string tel2 { get; set; }

        public string tel3 { get; set; }

        /// <summary>
        /// Numeric gender code. GenerateData matches gender.ToString() against SexList codes, and
        /// TransformToVO sends it with genderSpecified set even when it is 0.
        /// </summary>
        public int gender { get; set; }

        public DateTime updateDate { get; set; }

        /// <summary>
        /// Passed through both transforms unchanged. Nothing else in this class reads or writes it.
        /// </summary>
        public dataFile imageFile { get; set; }

        /// <summary>
        /// Local file path filled by File_OpenDlgImage when the user picks an existing file.
        /// TransformToVO sends it as it stands.
        /// </summary>
        public string imagePath { get; set; }

        /// <summary>
        /// Checked by ValidateUtils.ValidateStaffDate only while validate is on. Both transforms
        /// always carry it as a specified value.
        /// </summary>
        public DateTime joinDate { get; set; }

        /// <summary>
        /// Matched against Person.Code in GenerateData. A code outside Persons leaves
        /// SelectedManager as it was before the call.
        /// </summary>
        public string managerCode { get; set; }

        public string title { get; set; }

        public string titleName { get; set; }

        /// <summary>
        /// Matched against StatusList codes as a string. It starts at 1 from the constructor.
        /// </summary>
        public int status { get; set; }

        public int maritalStatus { get; set; }

        public int roleId { get; set; }

        /// <summary>
        /// Matched by roleName, not by id, in GenerateData. It is passed as the same array
        /// reference to staffVO.roles and back.
        /// </summary>
        public String[] roleNames { get; set; }

        /// <summary>
        /// Channel codes matched against ChannelList. A null array gives an empty SelectedChannel
        /// list rather than null.
        /// </summary>
        public String[] channels { get; set; }

        public string userName { get; set; }

        /// <summary>
        /// Holds a country name, not a code: GenerateData compares it with countryVO.countryName.
        /// </summary>
        public string nationality { get; set; }

        public string nickname { get; set; }

        public string note { get; set; }

        public string password { get; set; }

        public string pid { get; set; }

        public string pidIssuedBy { get; set; }

        public DateTime? pidIssuedDate { get; set; }

        public DateTime? leaveDate { get; set; }

        #region "VIEW MODEL"

        //staffHistoryDTO
        private BindableCollection<StaffHistoryDTO> _historyDTOs;

        /// <summary>
        /// Lazily created like StaffDocumentDTO. TransformToDTO replaces it with a fresh collection
        /// filled from historyVOs.
        /// </summary>
        public BindableCollection<StaffHistoryDTO> StaffHistoryDTO
        {
            get
            {
                if (_historyDTOs == null)
                {
                    _historyDTOs = new BindableCollection<StaffHistoryDTO>();
                }
                return _historyDTOs;
            }
            set
            {
                _historyDTOs = value;
                NotifyOfPropertyChange(() => StaffHistoryDTO);
            }
        }

        //Brand
        public string brand { get; set; }

        #region "SelectList Property"

        /// <summary>
        /// Chosen item from SexList. GenerateData sets it to null when no type code matches gender.
        /// </summary>
        private typeVO _selectedSex;

        public typeVO SelectedSex
        {
            get
            {
                return _selectedSex;
            }
            set
            {
                _selectedSex = value;
                NotifyOfPropertyChange(() => SelectedSex);
            }
        }

        private countryVO selectedCountry;

        public countryVO SelectedCountry
        {
            get
            {
                return selectedCountry;
            }
            set
            {
                selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
            }
        }

        private typeVO selectedMaritalStatus;

        public typeVO SelectedMaritalStatus
        {
            get
            {
                return selectedMaritalStatus;
            }
            set
            {
                selectedMaritalStatus = value;
                NotifyOfPropertyChange(() => SelectedMaritalStatus);
            }
        }

        /// <summary>
        /// Holds the categoryVO items whose Code appears in the ';'-separated titles string. It is
        /// typed as IList so a multi-select control can bind to it.
        /// </summary>
        private IList _selectedTitles;

        public IList SelectedTitles
        {
            get
            {
                return _selectedTitles;
            }
            set
            {
                _selectedTitles = value;
                NotifyOfPropertyChange(() => SelectedTitles);
            }
        }

        /// <summary>
        /// Single title choice checked by the SelectedTitle validation case. It is separate from
        /// the multi-select SelectedTitles.
        /// </summary>
        private categoryVO _selectedTitleType;

        public categoryVO SelectedTitle
        {
            get
            {
                return _selectedTitleType;
            }
            set
            {
                _selectedTitleType = value;
                NotifyOfPropertyChange(() => SelectedTitle);
            }
        }

        private IList _selectedBrands;

        /// <summary>
        /// Items are expected to be counterBrandVO, since UpdateCounterList casts them to that
        /// type.
        /// </summary>
        public IList SelectedBrand
        {
            get
            {
                return _selectedBrands;
            }
            set
            {
                _selectedBrands = value;
                // Notifies first and then cascades, so bindings see the new brands before the
                // counter selection is cleared and CounterWithBrands is rebuilt.
                NotifyOfPropertyChange(() => SelectedBrand);
                SelectedBrandChange();
            }
        }

        /// <summary>
        /// Stays null until a brand is selected. SelectedChannelChange and GenerateData both check
        /// for that null.
        /// </summary>
        private BindableCollection<inventoryVO> _countersWithBrand;

        public BindableCollection<inventoryVO> CounterWithBrands
        {
            get
            {
                return _countersWithBrand;
            }
            set
            {
                _countersWithBrand = value;
                NotifyOfPropertyChange(() => CounterWithBrands);
            }
        }

        private IList _selectedStore;

        /// <summary>
        /// Cleared in place by SelectedBrandChange and SelectedChannelChange, so the bound
        /// control's own list object is emptied rather than replaced.
        /// </summary>
        public IList SelectedCounters
        {
            get
            {
                return _selectedStore;
            }
            set
            {
                _selectedStore = value;
                NotifyOfPropertyChange(() => SelectedCounters);
            }
        }

        /// <summary>
        /// Person built in InitDataForList. Matched back to managerCode by code.
        /// </summary>
        private Person _selectedManager;

        public Person SelectedManager
        {
            get
            {
                return _selectedManager;
            }
            set
            {
                _selectedManager = value;
                NotifyOfPropertyChange(() => SelectedManager);
            }
        }

        /// <summary>
        /// Defaults to the last STATUS type after InitDataForList, then to the type matching status
        /// after GenerateData.
        /// </summary>
        private typeVO _selectedStatus;

        public typeVO SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        private IList selectedRole;

        /// <summary>
        /// Items are roleVO from RoleList. The SelectedRole validation case requires a non-empty
        /// list.
        /// </summary>
        public IList SelectedRole
        {
            get
            {
                return selectedRole;
            }
            set
            {
                selectedRole = value;
                NotifyOfPropertyChange(() => SelectedRole);
            }
        }

        private IList selectedChannel;

        public IList SelectedChannel
        {
            get
            {
                return selectedChannel;
            }
            set
            {
                selectedChannel = value;
                // Unlike SelectedBrand, the cascade runs before the notification. Bindings
                // therefore see SelectedChannel change only after CounterWithBrands has been
                // rebuilt.
                SelectedChannelChange();
                NotifyOfPropertyChange(() => SelectedChannel);
            }
        }

        private typeVO selectedAccountStatus;

        /// <summary>
        /// Its own field, separate from SelectedStatus, although both are chosen from lists built
        /// from the same STATUS types.
        /// </summary>
        public typeVO SelectedAccountStatus
        {
            get
            {
                return selectedAccountStatus;
            }
            set
            {
                selectedAccountStatus = value;
                NotifyOfPropertyChange(() => SelectedAccountStatus);
            }
        }

        #endregion "SelectList Property"

        #region "List Property"

        /// <summary>
        /// Null until InitDataForList finds CUSTOMER_SEX types. GenerateData calls Where on it with
        /// no null check.
        /// </summary>
        private BindableCollection<typeVO> _sexList;

        public BindableCollection<typeVO> SexList
        {
            get
            {
                return _sexList;
            }
            set
            {
                _sexList = value;
                NotifyOfPropertyChange(() => SexList);
            }
        }

        /// <summary>
        /// Holds the same STATUS types as AccountStatus, in a separate collection object.
        /// </summary>
        private BindableCollection<typeVO> _status;

        public BindableCollection<typeVO> StatusList
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        private BindableCollection<countryVO> _countries;

        /// <summary>
        /// Filled only when the master data result has countries. Otherwise it stays null, and
        /// GenerateData then still reads it whenever nationality is set.
        /// </summary>
        public BindableCollection<countryVO> Countries
        {
            get
            {
                return _countries;
            }
            set
            {
                _countries = value;
                NotifyOfPropertyChange(() => Countries);
            }
        }

        private BindableCollection<typeVO> _maritalStatuses;

        public BindableCollection<typeVO> MaritalStatusList
        {
            get
            {
                return _maritalStatuses;
            }
            set
            {
                _maritalStatuses = value;
                NotifyOfPropertyChange(() => MaritalStatusList);
            }
        }

        private BindableCollection<categoryVO> _titleList;

        /// <summary>
        /// Categories of class Constants.STAFF_TITLE. Items expose a Code property, which
        /// GenerateData matches against titles.
        /// </summary>
        public BindableCollection<categoryVO> TitleList
        {
            get
            {
                return _titleList;
            }
            set
            {
                _titleList = value;
                NotifyOfPropertyChange(() => TitleList);
            }
        }

        private BindableCollection<counterBrandVO> _brands;

        /// <summary>
        /// Every counter brand in the master data result. UpdateCounterList reads counterBrandCode
        /// from the selected items.
        /// </summary>
        public BindableCollection<counterBrandVO> Brands
        {
            get
            {
                return _brands;
            }
            set
            {
                _brands = value;
                NotifyOfPropertyChange(() => Brands);
            }
        }

        private BindableCollection<inventoryVO> _counters;

        /// <summary>
        /// Full unfiltered counter list. UpdateCounterList copies subsets of it into
        /// CounterWithBrands and never changes Counters itself.
        /// </summary>
        public BindableCollection<inventoryVO> Counters
        {
            get
            {
                return _counters;
            }
            set
            {
                _counters = value;
                NotifyOfPropertyChange(() => Counters);
            }
        }

        private BindableCollection<Person> _persons;

        /// <summary>
        /// Only staff whose title code equals STAFF_TITLE_CM, so a stored managerCode outside this
        /// set selects nothing.
        /// </summary>
        public BindableCollection<Person> Persons
        {
            get
            {
                return _persons;
            }
            set
            {
                _persons = value;
                NotifyOfPropertyChange(() => Persons);
            }
        }

        private BindableCollection<roleVO> _roleList;

        /// <summary>
        /// Holds the roleVO array returned by the service, skipping roles flagged deleted.
        /// </summary>
        public BindableCollection<roleVO> RoleList
        {
            get
            {
                return _roleList;
            }
            set
            {
                _roleList = value;
                NotifyOfPropertyChange(() => RoleList);
            }
        }

        private BindableCollection<typeVO> _channelList;

        /// <summary>
        /// CHANNEL types. A single selection from this list narrows counters in UpdateCounterList.
        /// </summary>
        public BindableCollection<typeVO> ChannelList
        {
            get
            {
                return _channelList;
            }
            set
            {
                _channelList = value;
                NotifyOfPropertyChange(() => ChannelList);
            }
        }

        private BindableCollection<typeVO> _accountStatus;

        /// <summary>
        /// Source list for SelectedAccountStatus, built from the same STATUS types as StatusList.
        /// </summary>
        public BindableCollection<typeVO> AccountStatus
        {
            get { return _accountStatus; }
            set
            {
                _accountStatus = value;
                NotifyOfPropertyChange(() => AccountStatus);
            }
        }

        private BindableCollection<typeVO> _staffDocumentTypes;

        /// <summary>
        /// STAFF_DOC_TYPE types, used for the document entries in StaffDocumentDTO.
        /// </summary>
        public BindableCollection<typeVO> StaffDocumentTypes
        {
            get
            {
                return _staffDocumentTypes;
            }
            set
            {
                _staffDocumentTypes = value;
                NotifyOfPropertyChange(() => StaffDocumentTypes);
            }
        }

        private BindableCollection<categoryVO> _uniformGroupList;

        /// <summary>
        /// UNIFORM_GROUP categories loaded alongside TitleList.
        /// </summary>
        public BindableCollection<categoryVO> UniformGroupList
        {
            get
            {
                return _uniformGroupList;
            }
            set
            {
                _uniformGroupList = value;
                NotifyOfPropertyChange(() => UniformGroupList);
            }
        }

        #endregion "List Property"

        #region"staffUniformDTO"

        private BindableCollection<StaffUniformDTO> _uniformDTOs;

        /// <summary>
        /// Lazily created, and replaced by TransformToDTO with items converted from
        /// staffUniformVOs.
        /// </summary>
        public BindableCollection<StaffUniformDTO> UniformDTOs
        {
            get
            {
                if (_uniformDTOs == null)
                {
                    _uniformDTOs = new BindableCollection<StaffUniformDTO>();
                }
                return _uniformDTOs;
            }
            set
            {
                _uniformDTOs = value;
                NotifyOfPropertyChange(() => UniformDTOs);
            }
        }

        #endregion"staffUniformDTO"

        #endregion

        #endregion

        #region"===== STAFF - INIT DATA ====="

        /// <summary>
        /// Loads every pick list: managers from staff with the STAFF_TITLE_CM title code, roles and
        /// master data not flagged deleted, and inventories of type 1. Each list is left unchanged
        /// when the service returns null or empty, so GenerateData must not run before this has
        /// filled the lists it reads.
        /// </summary>
        public void InitDataForList()
        {
            // The same user service serves both the manager search and the role search below.
            var userService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            staffSCO staffSearch = new staffSCO();
            staffSearch.titleCodes = new WCF.searchTextVO();
            // The eq filter asks for staff whose title code exactly equals the CM constant.
            // Setting deleteFlagSpecified is what makes the deleteFlag = false filter get sent at
            // all.
            staffSearch.titleCodes.eq = BriviRen.Framework.Constants.STAFF_TITLE_CM;
            staffSearch.deleteFlag = false;
            staffSearch.deleteFlagSpecified = true;

            WCF.staffVO[] tblSalesPersons = userService.searchStaff(staffSearch);
            if (tblSalesPersons != null)
            {
                // Each staff record becomes a Person. For example, code S01 with full name An Tran
                // shows as "S01 - An Tran".
                var users = from stbl in tblSalesPersons
                            select new Person
                            {
                                Code = stbl.staffCode,
                                Name = stbl.staffFullName,
                                DisplayText = stbl.staffCode + " - " + stbl.staffFullName
                            };

                // Builds a new collection and assigns it through the property setter, so the form
                // gets one change notification instead of one per item.
                Persons = new BindableCollection<Person>(users);
            }

            WCF.roleSCO roleSearch = new WCF.roleSCO();
            roleSearch.deleteFlag = false;
            roleSearch.deleteFlagSpecified = true;

            // Only roles not flagged deleted. A null result leaves RoleList null, and GenerateData
            // then fails on it.
            WCF.roleVO[] roleResults = userService.searchRole(roleSearch);
            if (roleResults != null)
            {
                RoleList = new BindableCollection<roleVO>(roleResults);
            }

            //INVENTORY DATA
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            BriviRen.WSProxy.WcfMasterDataService.inventorySCO invSCO = new BriviRen.WSProxy.WcfMasterDataService.inventorySCO();
            invSCO.deleteFlag = false;
            invSCO.deleteFlagSpecified = true;
            // Restricts the master data inventories to inventoryType 1. eqSpecified has to be set
            // for the eq value to be sent.
            invSCO.inventoryType = new BriviRen.WSProxy.WcfMasterDataService.searchNumberVO
            {
                eq = 1,
                eqSpecified = true
            };
            // One call returns the types, categories, countries, counter brands and inventories
            // that feed every remaining list.
            MasterDTO invResult = masterDataService.GetMasterData(invSCO);

            if (invResult.Types != null && invResult.Types.Count() > 0)
            {
                // Where never returns null, so these null checks always pass and an empty match
                // gives an empty list.
                List<typeVO> sexlstTemp = invResult.Types.Where(x => x.typeClass.Equals("CUSTOMER_SEX")).ToList();
                if (sexlstTemp != null)
                {
                    SexList = new BindableCollection<typeVO>(sexlstTemp);
                }

                // Filtered by the Constants.STATUS class. Both status pickers share these items
                // but not the collection object.
                List<typeVO> statusTemp = invResult.Types.Where(x => x.typeClass.Equals(Constants.STATUS)).ToList();
                if (statusTemp != null)
                {
                    StatusList = new BindableCollection<typeVO>(statusTemp);
                    AccountStatus = new BindableCollection<typeVO>(statusTemp);
                    // Last() throws on an empty list; there must be at least one STATUS type here.
                    // The last entry becomes the default for both status pickers on a new record.
                    SelectedAccountStatus = AccountStatus.Last();

                    // Runs after SelectedAccountStatus, and both take the last STATUS entry as the
                    // default for a new staff record.
                    SelectedStatus = StatusList.Last();
                }

                List<typeVO> maritalStatustemp = invResult.Types.Where(x => x.typeClass.Equals("MARITAL_STATUS")).ToList();
                if (maritalStatustemp != null)
                {
                    MaritalStatusList = new BindableCollection<typeVO>(maritalStatustemp);
                }

                List<typeVO> channelTemp = invResult.Types.Where(x => x.typeClass.Equals("CHANNEL")).ToList();
                if (channelTemp != null)
                {
                    ChannelList = new BindableCollection<typeVO>(channelTemp);
                }

                List<typeVO> staffDoccTemp = invResult.Types.Where(x => x.typeClass.Equals("STAFF_DOC_TYPE")).ToList();
                if (staffDoccTemp != null)
                {
                    StaffDocumentTypes = new BindableCollection<typeVO>(staffDoccTemp);
                }
            }

            if (invResult.Categories != null && invResult.Categories.Count() > 0)
            {
                // Titles come from categories, unlike sex and status, which come from types.
                List<categoryVO> staffTitle = invResult.Categories.Where(x => x.categoryClass.Equals(Constants.STAFF_TITLE)).ToList();
                if (staffTitle != null)
                {
                    TitleList = new BindableCollection<categoryVO>(staffTitle);
                }

                List<categoryVO> uniformGroup = invResult.Categories.Where(x => x.categoryClass.Equals("UNIFORM_GROUP")).ToList();
                if (uniformGroup != null)
                {
                    UniformGroupList = new BindableCollection<categoryVO>(uniformGroup);
                }
            }

            if (invResult.Countries != null && invResult.Countries.Count() > 0)
            {
                // Countries are copied as they are, with no class filter.
                Countries = new BindableCollection<countryVO>(invResult.Countries);
            }

            if (invResult.CounterBrands != null && invResult.CounterBrands.Count() > 0)
            {
                Brands = new BindableCollection<counterBrandVO>(invResult.CounterBrands);
            }

            if (invResult.Inventories != null && invResult.Inventories.Count() > 0)
            {
                // Every type-1 inventory not flagged deleted. This is the source that
                // UpdateCounterList filters by brand and channel.
                Counters = new BindableCollection<inventoryVO>(invResult.Inventories);
            }
        }

        /// <summary>
        /// Maps the stored codes onto the pick lists loaded by InitDataForList. gender,
        /// maritalStatus, status and accountStatus are compared as strings, so a gender of 1
        /// selects the type whose code is "1"; no match leaves the selection null.
        /// </summary>
        public void GenerateData()
        {
            // Example: gender 2 looks for the type with code "2". Without a match the selection is
            // set to null.
            SelectedSex = SexList.Where(x => x.code.Equals(gender.ToString())).FirstOrDefault();

            if (!string.IsNullOrEmpty(nationality))
            {
                // Skipped for an empty nationality, so SelectedCountry keeps its previous value
                // rather than being cleared.
                SelectedCountry = Countries.Where(x => x.countryName.Equals(nationality)).FirstOrDefault();
            }

            SelectedMaritalStatus = MaritalStatusList.Where(x => x.code.Equals(maritalStatus.ToString())).FirstOrDefault();

            if (!string.IsNullOrEmpty(titles))
            {
                string[] titleArray = titles.Split(';');
                // Example: titles "T1;T3" selects the TitleList entries whose Code is T1 or T3, in
                // TitleList order.
                SelectedTitles = TitleList.Where(x => titleArray.Contains(x.Code)).ToList();
            }

            // Setting SelectedBrand runs SelectedBrandChange, which clears SelectedCounters and
            // rebuilds CounterWithBrands. The brand step must come before the counter step below,
            // or the restored counters are wiped and picked from an empty list.
            if (!string.IsNullOrEmpty(brand))
            {
                string[] brandArray = brand.Split(';');
                SelectedBrand = Brands.Where(x => brandArray.Contains(x.counterBrandCode)).ToList();
            }

            if (!string.IsNullOrEmpty(managerCode))
            {
                // FirstOrDefault gives null when the manager is not among the CM-titled staff in
                // Persons.
                SelectedManager = Persons.Where(x => x.Code.Equals(managerCode)).FirstOrDefault();
            }

            SelectedStatus = StatusList.Where(x => x.code.Equals(status.ToString())).FirstOrDefault();

            // The roleNames null check sits inside the lambda, so a null roleNames yields an empty
            // list rather than null.
            SelectedRole = RoleList.Where(x => roleNames != null && roleNames.Contains(x.roleName)).ToList();

            // Setting SelectedChannel also rebuilds CounterWithBrands, filtered to one channel
            // when exactly one is selected; this too runs before counters are restored.
            SelectedChannel = ChannelList.Where(x => channels != null && channels.Contains(x.code)).ToList();

            // The comparison is written in the opposite direction from the others, so a type with
            // a null code simply fails to match.
            SelectedAccountStatus = AccountStatus.Where(x => accountStatus.ToString().Equals(x.code)).FirstOrDefault();

            // Counters are matched against the brand and channel filtered CounterWithBrands, so a
            // stored counter outside the selected brands is dropped.
            if (!string.IsNullOrEmpty(counterCodes) && CounterWithBrands != null)
            {
                string[] counterArray = counterCodes.Split(';');
                // Example: counterCodes "C1;C3" with CounterWithBrands holding C1 and C2 leaves
                // SelectedCounters holding C1 only.
                SelectedCounters = CounterWithBrands.Where(x => counterArray.Contains(x.inventoryCode)).ToList();
            }
        }

        /// <summary>
        /// Any brand change drops the chosen counters, since they may not belong to the new brands.
        /// Clear throws if the bound IList is read-only.
        /// </summary>
        public void SelectedBrandChange()
        {
            // SelectedCounters is null before any counter has been chosen, so there is nothing to
            // clear.
            if (SelectedCounters != null)
            {
                SelectedCounters.Clear();
            }

            // Rebuilds the counter list only after the old selection has been cleared, so no
            // chosen counter can point to a removed item.
            UpdateCounterList();
        }

        /// <summary>
        /// Does nothing until a counter list exists, so a channel change before any brand is picked
        /// keeps the selection.
        /// </summary>
        public void SelectedChannelChange()
        {
            if (CounterWithBrands == null)
            {
                return;
            }

            // The same clear-then-rebuild order as SelectedBrandChange, applied when the channel
            // choice changes.
            if (SelectedCounters != null)
            {
                SelectedCounters.Clear();
            }

            UpdateCounterList();
        }

        /// <summary>
        /// Rebuilds CounterWithBrands from Counters, keeping counters whose brandCode is among the
        /// selected brands. The channel filter applies only when exactly one channel is selected;
        /// with none or several, all brand counters stay. With no brand selected counterTemp stays
        /// null and the old list is kept.
        /// </summary>
        private void UpdateCounterList()
        {
            // Before InitDataForList has loaded counters there is nothing to filter, and
            // CounterWithBrands is left as it is.
            if (Counters != null)
            {
                // Null here means "no brand chosen", which is kept apart from an empty list
                // meaning "brands chosen but no counters matched".
                List<inventoryVO> counterTemp = null;

                if (SelectedBrand != null && SelectedBrand.Count > 0)
                {
                    //get brand code
                    string[] selectedBrandTemp = SelectedBrand.Cast<counterBrandVO>().Select(x => x.counterBrandCode).ToArray();

                    if (selectedBrandTemp != null)
                    {
                        // Example: selected brands B1 and B2 keep the counters whose brandCode is
                        // B1 or B2.
                        counterTemp = Counters.Where(x => selectedBrandTemp.Contains(x.brandCode)).ToList();
                    }
                }

                if (counterTemp != null && SelectedChannel != null && SelectedChannel.Count == 1)
                {
                    // Throws if a counter's channel is null or the selected item is not a typeVO.
                    counterTemp = counterTemp.Where(x => x.channel.Equals((SelectedChannel[0] as typeVO).code)).ToList();
                }

                if (counterTemp != null)
                {
                    // An empty match still replaces the list, which leaves the counter picker
                    // empty rather than stale.
                    CounterWithBrands = new BindableCollection<inventoryVO>(counterTemp);
                }
            }
        }

        #endregion

        #region"===== STAFF - TRANSFORM ====="

        /// <summary>
        /// Convert staffDTO to staffVO
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static staffVO TransformToVO(StaffDTO dto)
        {
            staffVO result = new staffVO();
            // A DTO built by the constructor carries staffID 0, which is still sent as specified.
            result.staffId = dto.staffID;
            result.staffIdSpecified = true;
            result.staffCode = dto.staffCode;
            result.accountStatus = dto.accountStatus;
            result.accountStatusSpecified = true;
            result.address1 = dto.address1;
            result.address2 = dto.address2;
            // Copied without comparing it with confirmApprovedPassword, which is checked only in
            // validation.
            result.approvedPassword = dto.approvedPassword;

            // "A;B" becomes ["A","B"]; an empty string still yields one empty code, while
            // counterCodes below is skipped when empty.
            if (dto.brand != null)
            {
                result.brandCodes = dto.brand.Split(';');
            }

            //co truong hop bo trong
            if (!string.IsNullOrEmpty(dto.counterCodes))
            {
                // Example: "C1;C2" becomes ["C1","C2"]. An empty string leaves counterCodes unset
                // on the VO.
                result.counterCodes = dto.counterCodes.Split(';');
            }

            result.deleteFlag = dto.deleteFlag;
            result.email1 = dto.email1;
            result.email2 = dto.email2;
            result.firstName = dto.firstName;
            // genderSpecified is set unconditionally, so a gender of 0 is sent as a real value.
            result.gender = dto.gender;
            result.genderSpecified = true;
            result.imageFile = dto.imageFile;
            result.imagePath = dto.imagePath;
            result.joinDate = dto.joinDate;
            result.joinDateSpecified = true;
            result.lastName = dto.lastName;
            result.managerCode = dto.managerCode;
            result.maritalStatus = dto.maritalStatus;
            result.maritalStatusSpecified = true;
            result.nationality = dto.nationality;
            result.nickname = dto.nickname;
            result.note = dto.note;
            result.password = dto.password;
            result.pidIssuedBy = dto.pidIssuedBy;

            // Array assignment shares the same array object between the DTO and the VO.
            result.roles = dto.roleNames;

            result.channels = dto.channels;

            result.staffCode = dto.staffCode;
            result.staffIdSpecified = true;
            result.status = dto.status;
            result.tel1 = dto.tel1;
            result.tel2 = dto.tel2;
            result.tel3 = dto.tel3;
            result.title = dto.title;
            result.titleName = dto.titleName;
            result.userName = dto.userName;
            result.pid = dto.pid;

            // The nullable dates are sent, with their Specified flags, only when they hold a
            // value. Otherwise the flags stay false and the dates are left out.
            if (dto.birthday.HasValue)
            {
                result.birthday = dto.birthday.Value;
                result.birthdaySpecified = true;
            }

            if (dto.pidIssuedDate.HasValue)
            {
                result.pidIssuedDate = dto.pidIssuedDate.Value;
                result.pidIssuedDateSpecified = true;
            }

            if (dto.leaveDate.HasValue)
            {
                result.leaveDate = dto.leaveDate.Value;
                result.leaveDateSpecified = true;
            }

            return result;
        }

        /// <summary>
        /// Convert staffVO to staffDTO
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public static StaffDTO TransformToDTO(staffVO vo)
        {
            // The constructor's defaults for joinDate, status and accountStatus are overwritten
            // below with the service values.
            StaffDTO dto = new StaffDTO();
            dto.staffCode = vo.staffCode;
            dto.accountStatus = vo.accountStatus;
            dto.staffID = vo.staffId;
            dto.address1 = vo.address1;
            dto.address2 = vo.address2;
            dto.approvedPassword = vo.approvedPassword;
            // Seeds the confirmation with the stored value, so an untouched loaded record passes
            // the approvedPassword match check.
            dto.confirmApprovedPassword = vo.approvedPassword;
            // Starting from an empty string means a null brandCodes gives "", which GenerateData
            // then skips.
            dto.brand = string.Empty;
            if (vo.brandCodes != null)
            {
                // Aggregate with no seed throws on an empty array; only null is guarded here.
                dto.brand = vo.brandCodes.Aggregate((z, y) => z + ";" + y);
            }

            dto.counterCodes = string.Empty;
            if (vo.counterCodes != null)
            {
                // Example: ["C1","C2"] becomes "C1;C2". A single code has no separator added.
                dto.counterCodes = vo.counterCodes.Aggregate((z, y) => z + ";" + y);
            }

            dto.deleteFlag = vo.deleteFlag;
            dto.email1 = vo.email1;
            dto.email2 = vo.email2;
            dto.firstName = vo.firstName;
            dto.gender = vo.gender;
            dto.imageFile = vo.imageFile;
            dto.imagePath = vo.imagePath;
            dto.joinDate = vo.joinDate;
            dto.lastName = vo.lastName;
            dto.managerCode = vo.managerCode;
            dto.maritalStatus = vo.maritalStatus;
            dto.nationality = vo.nationality;
            dto.nickname = vo.nickname;
            dto.note = vo.note;

            dto.password = vo.password;
            // Seeds confirmPassword with the stored password, so the confirmPassword check passes
            // until the user edits either field.
            dto.confirmPassword = vo.password;

            dto.pidIssuedBy = vo.pidIssuedBy;
            dto.pid = vo.pid;

            dto.roleNames = vo.roles;

            dto.channels = vo.channels;

            dto.staffCode = vo.staffCode;
            dto.status = vo.status;
            dto.tel1 = vo.tel1;
            dto.tel2 = vo.tel2;
            dto.tel3 = vo.tel3;
            dto.title = vo.title;
            dto.titleName = vo.titleName;

            // Built with a trailing ';' and trimmed afterwards. A null titles array leaves
            // dto.titles empty.
            string titlesTemp = string.Empty;

            if (vo.titles != null)
            {
                foreach (string str in vo.titles)
                {
                    titlesTemp += str + ";";
                }

                // Drops the trailing ';' added by the loop: ["T1","T2"] becomes "T1;T2". An empty
                // titles array leaves an empty string, and Remove(-1) would then throw.
                titlesTemp = titlesTemp.Remove(titlesTemp.Length - 1);
            }

            dto.titles = titlesTemp;

            dto.userName = vo.userName;

            // updateDate is read from the VO here, but TransformToVO does not send it back.
            dto.updateDate = vo.updateDate;

            //DocumentDTO
            dto.StaffDocumentDTO = new BindableCollection<StaffDocDTO>();
            if (vo.docVOs != null)
            {
                // Apply runs the lambda for each document VO in order, converting it with
                // StaffDocDTO.TransformToDTO.
                vo.docVOs.Apply(x =>
                {
                    StaffDocDTO docDTO = StaffDocDTO.TransformToDTO(x);
                    dto.StaffDocumentDTO.Add(docDTO);
                });
            }

            //History
            dto.StaffHistoryDTO = new BindableCollection<StaffHistoryDTO>();
            if (vo.historyVOs != null)
            {
                vo.historyVOs.Apply(x =>
                {
                    // Qualified with the namespace because, inside this class, the bare name
                    // StaffHistoryDTO refers to the property of that name rather than the type.
                    StaffHistoryDTO hisDTO = Infrastructure.StaffHistoryDTO.TransformToDTO(x);
                    dto.StaffHistoryDTO.Add(hisDTO);
                });
            }

            //StaffUniformDTO
            dto.UniformDTOs = new BindableCollection<StaffUniformDTO>();
            if (vo.staffUniformVOs != null)
            {
                vo.staffUniformVOs.Apply(x =>
                {
                    StaffUniformDTO uniformDTO = StaffUniformDTO.TransformToDTO(x);
                    dto.UniformDTOs.Add(uniformDTO);
                });
            }

            //Nullable
            if (vo.birthdaySpecified)
            {
                dto.birthday = vo.birthday;
            }
            else
            {
                dto.birthday = null;
            }

            if (vo.pidIssuedDateSpecified)
            {
                dto.pidIssuedDate = vo.pidIssuedDate;
            }
            else
            {
                dto.pidIssuedDate = null;
            }

            if (vo.leaveDateSpecified)
            {
                dto.leaveDate = vo.leaveDate;
            }
            else
            {
                dto.leaveDate = null;
            }

            return dto;
        }

        /// <summary>
        /// Service staff id, copied both ways. It is 0 for a DTO built with the constructor.
        /// </summary>
        public long staffID { get; set; }

        #endregion

        #region "===== STAFF - VALIDATE ====="

        /// <summary>
        /// Exists only for validation: it is seeded from the password in TransformToDTO and is
        /// never sent to the service.
        /// </summary>
        public string confirmPassword { get; set; }

        public string confirmApprovedPassword { get; set; }

        /// <summary>
        /// Marks the input handled, which blocks it, unless every character of the typed text is
        /// a digit.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            // Example: "12" passes and "1a" is blocked. char.IsNumber also accepts non-ASCII
            // numeric characters.
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(char.IsNumber))
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clears the clipboard when its text fails StaffUtils.CheckCharArray, so a following paste
        /// inserts nothing.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            // Clipboard.GetText returns an empty string when the clipboard holds no text, and that
            // empty array is then passed to StaffUtils.CheckCharArray.
            if (!StaffUtils.CheckCharArray(System.Windows.Forms.Clipboard.GetText().ToCharArray()))
            {
                System.Windows.Forms.Clipboard.Clear();
            }
        }

        /// <summary>
        /// Returns empty when validation is off; properties without a case return null, which the
        /// indexer treats as no error.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            if (!validate)
            {
                return string.Empty;
            }

            string result = null;
            string staffNameTemp = string.Empty;

            switch (propertyName)
            {
                case "staffCode":
                    // The key "StaffID" names the field in the message, and the rule requires a
                    // non-empty staffCode.
                    result = ValidateUtils.ValidateNotEmpty("StaffID", staffCode);
                    // The length check runs only when the not-empty check passed, so staffCode is
                    // non-null here. A 15-character code fails with the limit 14 passed into the
                    // message.
                    if (string.IsNullOrEmpty(result) && staffCode.Length > 14)
                    {
                        string msg = LanguageManager.GetResource("MSG_INP_007");
                        string fieldName = LanguageManager.GetResource("StaffID");

                        result = String.Format(msg, fieldName, 14);
                    }
                    break;

                case "firstName":
                    // The pattern accepts word characters, whitespace, the listed accented
                    // letters, '&' and apostrophes, for the whole string.
                    result = ValidateUtils.Validate("FirstName", firstName, "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$", "[a-z, A-Z, 0-9, space]");
                    break;

                case "lastName":
                    result = ValidateUtils.Validate("LastName", lastName, "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$", "[a-z, A-Z, 0-9, space]");
                    break;

                case "nickname":
                    if (string.IsNullOrEmpty(nickname))
                    {
                        break;
                    }
                    // The resource is looked up only for a non-empty nickname and is prefixed to
                    // the error text.
                    staffNameTemp = Application.Current.FindResource("StaffEnglishName").ToString();
                    // Example: "An Ng" passes, while "A B C" fails, because the pattern allows
                    // only one whitespace run between two words.
                    result = ValidateUtils.Validate("NickName", nickname, "^\\w*\\s*\\w*$", "[a-z, A-Z, 0-9, space]");
                    if (result != null && result.Length > 0)
                    {
                        result = staffNameTemp + result;
                    }

                    break;

                case "SelectedTitle":
                    // Checks the single SelectedTitle property. The multi-select SelectedTitles
                    // has no validation case.
                    result = ValidateUtils.ValidateNotNull("Title", SelectedTitle);
                    break;

                case "joinDate":
                    result = ValidateUtils.ValidateStaffDate("JoinDate", joinDate);
                    break;

                case "userName":
                    // This pattern also allows '.', and passes 4 and 20 as the length bounds.
                    result = ValidateUtils.ValidateAccountText("UserName", userName, "^[\\.\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ]*$",
                        4, 20);
                    break;

                case "password":
                    // Bounds of 6 and 20 are passed along with the pattern.
                    result = ValidateUtils.ValidateAccountText("Password", password, "^[a-zA-Z0-9]",
                            6, 20);
                    break;

                case "confirmPassword":
                    result = ValidateUtils.ValidateNotEmpty("ConfirmPassword", confirmPassword);
                    // Compares only after the not-empty check returned null, so confirmPassword is
                    // non-null; a null password with a filled confirmation counts as a mismatch.
                    if (result == null && !confirmPassword.Equals(password))
                    {
                        result = LanguageResource.GetErrorMsg("MSG_COM_003");
                    }
                    break;

                case "approvedPassword":
                    // Mismatch is reported only when both approved passwords are filled; leaving
                    // either empty gives no error.
                    if (!string.IsNullOrEmpty(approvedPassword) && !string.IsNullOrEmpty(confirmApprovedPassword) && !approvedPassword.Equals(confirmApprovedPassword))
                    {
                        result = LanguageResource.GetErrorMsg("MSG_INP_008");
                    }
                    break;

                case "SelectedRole":
                    // Requires at least one chosen role. The brand and channel cases below follow
                    // the same pattern.
                    result = ValidateUtils.ValidateCollectionNotNullOrEmpty("UserRole", SelectedRole);
                    break;

                case "SelectedChannel":
                    result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Channel", SelectedChannel);
                    break;

                case "SelectedAccountStatus":
                    // Uses the overload taking the selected object, with no pattern.
                    result = ValidateUtils.Validate("AccountStatus", SelectedAccountStatus);
                    break;

                case "SelectedBrand":
                    result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Brand", SelectedBrand);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Switched on only inside RevalidateLeft and RevalidateRight. GetValidationError and the
        /// indexer both return no error while it is false.
        /// </summary>
        public bool validate { get; set; }

        /// <summary>
        /// Property names owned by the account side of the form; RevalidateLeft skips these and
        /// RevalidateRight raises only these, so the two halves can be checked separately.
        /// </summary>
        private string[] rightArray = { "userName", "password", "approvedPassword", "confirmPassword", "confirmApprovedPassword", "SelectedAccountStatus", "SelectedRole" };

        /// <summary>
        /// Public field read by the form to learn whether the last revalidation found an error. It
        /// is not a notifying property.
        /// </summary>
        public bool hasError = false;

        /// <summary>
        /// Revalidates every public property except the account-side names in rightArray by raising
        /// PropertyChanged with validate switched on, so bound IDataErrorInfo lookups run while the
        /// flag is true; validate is reset afterwards so ordinary edits return no error. hasError
        /// is cleared first and set again by the indexer if any property reports an error.
        /// </summary>
        public void RevalidateLeft()
        {
            validate = true;
            hasError = false;
            // GetProperties returns public properties only, so fields such as hasError are never
            // raised. It returns an empty array rather than null.
            PropertyInfo[] properties = this.GetType().GetProperties();
            if (properties != null)
            {
                properties.Apply(x =>
                {
                    if (!rightArray.Contains(x.Name))
                    {
                        // Raising a change by name makes WPF bindings with error reporting re-read
                        // the value and call the IDataErrorInfo indexer while validate is still
                        // true.
                        this.NotifyOfPropertyChange(x.Name);
                    }
                });
            }

            // Turning validate off again means later indexer calls from ordinary edits return
            // null.
            validate = false;
        }

        /// <summary>
        /// Same pattern as RevalidateLeft but limited to rightArray; hasError reflects only the
        /// account fields after this call.
        /// </summary>
        public void RevalidateRight()
        {
            validate = true;
            hasError = false;

            rightArray.Apply(x =>
            {
                // Raises each name in rightArray. Names with no case in GetValidationError, such
                // as confirmApprovedPassword, report no error.
                this.NotifyOfPropertyChange(x);
            });

            validate = false;
        }

        /// <summary>
        /// No object-level error is reported. All errors are per property through the indexer.
        /// </summary>
        string IDataErrorInfo.Error { get { return null; } }

        /// <summary>
        /// Returns an error only while validate is true, so errors surface only during
        /// RevalidateLeft or RevalidateRight. hasError only ever turns true here; it is reset by
        /// the revalidate methods.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string error = null;

                if (validate)
                {
                    error = GetValidationError(propertyName);
                }

                //Notify has error button
                if (error != null && !hasError)
                {
                    // hasError is only ever set here and cleared by the revalidate methods, so one
                    // failing property keeps it true for the rest of that pass.
                    hasError = true;
                }

                return error;
            }
        }

        #endregion

        #region"===== STAFF - FILE ====="

        /// <summary>
        /// Editing is enabled by default. The class only stores and notifies this flag.
        /// </summary>
        private bool _canEdit = true;

        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            set
            {
                _canEdit = value;
                NotifyOfPropertyChange(() => CanEdit);
            }
        }

        /// <summary>
        /// Takes the chosen path only if the file exists, so a cancelled dialog leaves imagePath as
        /// it was. Errors go to the "UI Policy" exception handler instead of propagating.
        /// </summary>
        public void File_OpenDlgImage()
        {
            try
            {
                //--- Create the OpenFileDialog object
                Microsoft.Win32.OpenFileDialog objOpenDlg = new Microsoft.Win32.OpenFileDialog();

                //--- Open OpenFileDialog
                DialogHelper.ShowOpenFileDialog(objOpenDlg);
                // Called right after the native dialog returns and before any further work.
                App._fpreset();
                // File.Exists is false for the empty file name a cancelled dialog leaves behind.
                if (System.IO.File.Exists(objOpenDlg.FileName))
                {
                    imagePath = objOpenDlg.FileName;
                    // imagePath is an auto-property, so the change has to be raised here by hand
                    // for the image binding to refresh.
                    NotifyOfPropertyChange(() => imagePath);
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to the Enterprise Library "UI Policy" handler and not
                // rethrown from this method.
                ExceptionPolicy.HandleException(ex, "UI Policy");
            }
        }

        #endregion

        /// <summary>
        /// Assigned from outside this class. Nothing here reads it.
        /// </summary>
        public AddStaff_View ViewPage { get; set; }
        /// <summary>
        /// Title codes joined with ';'. TransformToDTO builds it and GenerateData splits it into
        /// SelectedTitles.
        /// </summary>
        public string titles { get; set; }
    }
}
