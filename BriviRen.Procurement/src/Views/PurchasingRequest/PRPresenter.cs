/*
 * Backs a purchasing-request form. Each constructor stamps Date with the current time and starts a
 * worker thread that runs InitAsync, logging any exception instead of letting it escape. InitAsync
 * builds the SearchItemPresenter and fills its four pick lists: counters from GetCounters, then
 * requester, reviewer and approver staff found by configured title groups. It then registers
 * labels for validation and calls LoadDataAnysc, which copies the stored dto into the fields and
 * re-selects list entries by code. GetDTO writes the current selections back into dto, and
 * Validate checks Date through the IDataErrorInfo indexer before asking ItemDataContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Common.Utils;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace BriviRen.Procurement.Views.PurchasingRequest
{
    public class PRPresenter : PropertyChangedBase, IDataErrorInfo
    {

        private string _no;
        public string Number
        {
            get { return _no; }
            set
            {
                _no = value;
                NotifyOfPropertyChange(() => Number);
            }
        }

        private DateTime? _date;
        public DateTime? Date
        {
            get { return _date; }
            set
            {
                _date = value;
                NotifyOfPropertyChange(() => Date);
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private typeVO _selectedStatus;
        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }
        private int _status;
        public int Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }
        private SearchItemPresenter _itemDataContext;
        public SearchItemPresenter ItemDataContext
        {
            get
            {
                return _itemDataContext;
            }
            set
            {
                _itemDataContext = value;
                NotifyOfPropertyChange(() => ItemDataContext);
            }
        }


        /// <summary>
        /// Chooses the counter filter in GetCounters. Null (the parameterless constructor) limits
        /// counter clients to the terminal's own store. False limits results to the current user's
        /// counter codes. True limits counter clients to the store's brand.
        /// </summary>
        public bool? ViewData4AllCounter = null;
        public PRPresenter()
        {
            Date = DateTime.Now;

            // Loading runs off the calling thread, so ItemDataContext stays null until InitAsync
            // assigns it; Clear, GetDTO and Validate dereference it and need that to have happened
            // first.
            new Thread(InitSafely).Start();

        }
        public PRPresenter(bool viewAllCounter)
        {
            this.ViewData4AllCounter = viewAllCounter;
            Date = DateTime.Now;

            new Thread(InitSafely).Start();

        }

        /// <summary>
        /// Any exception from InitAsync is written to the Procurement log category and swallowed,
        /// so a failed load leaves the pick lists empty or partly filled rather than surfacing as
        /// an unhandled thread exception.
        /// </summary>
        private void InitSafely()
        {
            try
            {
                InitAsync();
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex, "Procurement");
            }
        }




        /// <summary>
        /// Resets only Date, Number and the item selections; Name, Status and dto are kept, so
        /// LoadDataAnysc can call this first and then refill from dto.
        /// </summary>
        public virtual void Clear()
        {
            Date = null;
            Number = string.Empty;
            ItemDataContext.ClearSelectedItem();

        }
        /// <summary>
        /// Only Date is copied from vo here; the other fields and the list selections are filled
        /// from dto when LoadDataAnysc runs.
        /// </summary>
        public void SetDTO(PRItemVO vo)
        {

            dto = vo;

            Date = dto.requestedDate;
        }
        /// <summary>
        /// Updates dto in place and returns the same instance, creating one with status 0 when none
        /// was set. Each selection is copied only when it is non-null and of the expected type, so
        /// an empty selection keeps whatever code and name dto already held; a null Date likewise
        /// keeps the old requestedDate. Number and Status are not written back.
        /// </summary>
        public PRItemVO GetDTO()
        {

            if (dto == null)
            {
                dto = new PRItemVO();
                dto.status = 0;
            }

            if (Date.HasValue)
            {
                dto.requestedDate = Date.Value;
            }

            // condition11 holds the counter, 12 the requester, 13 the reviewer, 14 the approver
            // and 15 the order type, the same mapping LoadDataAnysc uses when restoring.
            if (ItemDataContext.condition11 != null)
            {
                inventoryVO store = ItemDataContext.condition11 as inventoryVO;
                if (store != null)
                {
                    dto.counterCode = store.inventoryCode;
                    dto.counterName = store.inventoryName;
                }
            }
            if (ItemDataContext.condition12 != null)
            {
                staffVO item = ItemDataContext.condition12 as staffVO;
                if (item != null)
                {
                    dto.requesterCode = item.Code;
                    dto.requesterName = item.DisplayText;

                }
            }

            if (ItemDataContext.condition13 != null)
            {
                staffVO item = ItemDataContext.condition13 as staffVO;
                if (item != null)
                {
                    dto.reviewerCode = item.Code;
                    dto.reviewerName = item.DisplayText;

                }
            }
            if (ItemDataContext.condition14 != null)
            {
                staffVO item = ItemDataContext.condition14 as staffVO;
                if (item != null)
                {
                    dto.approverCode = item.Code;
                    dto.approverName = item.DisplayText;

                }
            }
            if (ItemDataContext.condition15 != null)
            {
                typeVO item = ItemDataContext.condition15 as typeVO;
                if (item != null)
                {
                    dto.orderType = item.Code;
                    dto.orderTypeName = item.DisplayText;

                }
            }




            return dto;
        }


        /// <summary>
        /// Runs at the end of InitAsync, after the pick lists are filled, because selections are
        /// restored by looking up dto's codes in those lists; with no dto the form stays cleared.
        /// Each lookup takes the first entry whose code equals the stored one, so a code missing
        /// from its list sets that selection to null.
        /// </summary>
        protected virtual void LoadDataAnysc()
        {
            Clear();
            if (dto != null)
            {

                Number = dto.poResquestNumber;
                Date = dto.requestedDate;
                Status = dto.status;
                ItemDataContext.ClearSelectedItem();
                if (ItemDataContext.Source1 != null)
                {
                    // Example: a counterCode equal to the inventoryCode of the second entry in
                    // Source1 selects that entry; an empty counterCode leaves condition11 as
                    // ClearSelectedItem left it.
                    if (!string.IsNullOrEmpty(dto.counterCode))
                    {
                        System.Collections.Generic.IEnumerable<BriviRen.WSProxy.WcfInventoryService.inventoryVO> query = from x in ItemDataContext.Source1.Cast<BriviRen.WSProxy.WcfInventoryService.inventoryVO>()
                                                                                       where x.inventoryCode.Equals(dto.counterCode)
                                                                                       select x;
                        if (query != null)
                        {
                            ItemDataContext.condition11 = query.FirstOrDefault();
                        }
                    }
                    
                }
                if (ItemDataContext.Source2 != null)
                {
                    if (!string.IsNullOrEmpty(dto.requesterCode))
                    {
                        System.Collections.Generic.IEnumerable<BriviRen.WSProxy.WcfUserService.staffVO> query = from x in ItemDataContext.Source2.Cast<BriviRen.WSProxy.WcfUserService.staffVO>()
                                                                                   where x.staffCode.Equals(dto.requesterCode)
                                                                                   select x;

                        if (query != null)
                        {
                            ItemDataContext.condition12 = query.FirstOrDefault();
                        }
                    }
                }
                if (ItemDataContext.Source3 != null)
                {
                    if (!string.IsNullOrEmpty(dto.reviewerCode))
                    {
                        System.Collections.Generic.IEnumerable<BriviRen.WSProxy.WcfUserService.staffVO> query = from x in ItemDataContext.Source3.Cast<BriviRen.WSProxy.WcfUserService.staffVO>()
                                                                                   where x.staffCode.Equals(dto.reviewerCode)
                                                                                   select x;

                        if (query != null)
                        {
                            ItemDataContext.condition13 = query.FirstOrDefault();
                        }
                    }
                }
                // Order types are matched against the shared MasterData.OrderTypes list rather
                // than an ItemDataContext source, so this lookup does not depend on the pick lists
                // loaded in InitAsync.
                if (!string.IsNullOrEmpty(dto.orderType))
                {
                    System.Collections.Generic.IEnumerable<BriviRen.WSProxy.WcfMasterDataService.typeVO> query = from x in BriviRen.Procurement.Infrastructure.MasterData.OrderTypes
                                                                              where x.Code.Equals(dto.orderType)
                                                                              select x;

                    if (query != null)
                    {
                        ItemDataContext.condition15 = query.FirstOrDefault();
                    }
                }
                if (ItemDataContext.Source4 != null)
                {
                    if (!string.IsNullOrEmpty(dto.approverCode))
                    {
                        System.Collections.Generic.IEnumerable<BriviRen.WSProxy.WcfUserService.staffVO> query = from x in ItemDataContext.Source4.Cast<BriviRen.WSProxy.WcfUserService.staffVO>()
                                                                                   where x.staffCode.Equals(dto.approverCode)
                                                                                   select x;

                        if (query != null)
                        {
                            ItemDataContext.condition14 = query.FirstOrDefault();
                        }
                    }
                }
            }



        }

        protected PRItemVO dto { get; set; }


        /// <summary>
        /// Runs on the constructor's worker thread. The order matters: pick lists must be filled
        /// before LoadDataAnysc looks codes up in them, and the validation map must reach
        /// ItemDataContext before Validate is used.
        /// </summary>
        protected virtual void InitAsync()
        {
            ItemDataContext = new SearchItemPresenter();
            Status = 0;
            // Re-raises the Date notification without changing the value set by the constructor.
            NotifyOfPropertyChange(() => Date);
            var stores = GetCounters();
            if (stores != null)
            {
                // GetCounters may return null, in which case Source1 stays unset and LoadDataAnysc
                // skips restoring the counter.
                ItemDataContext.SetSource1<inventoryVO>(stores.ToList<inventoryVO>());
            }

            userDataServices = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
            masterDataServices = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();
            // If either service cannot be resolved, no staff lists, validation labels or dto data
            // are loaded.
            if (userDataServices != null && masterDataServices!=null)
            {
                // Each staff list comes from its own searchStaff call, filtered to the title codes
                // configured under a key: requesters first, then reviewers, then approvers.
                var titles = masterDataServices.GetStaffTiltesFromConfig("staff_title_group_request_pr");


                var staffSCO = new staffSCO()
                {
                    titleCodes =new BriviRen.WSProxy.WcfUserService.searchTextVO()
                    {
                        @in = titles
                    }

                };
                var SourcesStaffVO = userDataServices.searchStaff(staffSCO);

                if (SourcesStaffVO != null)
                {
                    ItemDataContext.SetSource2<staffVO>(SourcesStaffVO.ToList());
                }

                titles = masterDataServices.GetStaffTiltesFromConfig("staff_title_group_reviewer_pp");
                var sco = new staffSCO()
                {
                    titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                    {
                        @in = titles
                    }

                };
                var SourcesStaffVO3 = userDataServices.searchStaff(sco);

                if (SourcesStaffVO3 != null)
                {
                    ItemDataContext.SetSource3<staffVO>(SourcesStaffVO3.ToList());
                }

                titles = masterDataServices.GetStaffTiltesFromConfig("staff_title_group_approver_pp");
                var scoA = new staffSCO()
                {
                    titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                    {
                        @in = titles
                    }

                };
                var SourcesStaffVO4 = userDataServices.searchStaff(scoA);

                if (SourcesStaffVO4 != null)
                {
                    ItemDataContext.SetSource4<staffVO>(SourcesStaffVO4.ToList());
                }



                // Keys are SearchItemPresenter property names and values are display labels; the
                // requester (condition12) is not in the map. Dictionary.Add throws on a duplicate
                // key, so InitAsync must run only once per instance.
                ValidateArray.Add("condition11", ResourceDelegate.Get("AddPurchasingRequestView/Counter"));
                ValidateArray.Add("condition13", ResourceDelegate.Get("AddPurchasingRequestView/Reviewer"));
                ValidateArray.Add("condition14", ResourceDelegate.Get("AddPurchasingRequestView/ApprovedBy"));
                ValidateArray.Add("condition15", ResourceDelegate.Get("AddPurchasingRequestView/OrderType"));

                ItemDataContext.SetValidate(ValidateArray);
                LoadDataAnysc();
            }
        }






        /// <summary>
        /// Always searches non-deleted inventories whose inventoryType equals 1 on the terminal's
        /// channel; the permission block below only narrows that by inventory or brand codes.
        /// Example: with ViewData4AllCounter false and a user whose CounterCodes is a string array
        /// of two codes, only those two inventories are searched; if CounterCodes is not a string
        /// array, no code filter is added.
        /// </summary>
        protected inventoryVO[] GetCounters()
        {
            var sco = new inventorySCO()
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel,
                inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO() { eq = 1, eqSpecified = true }
            };
            #region view perrmmision
            if (ViewData4AllCounter.HasValue)
            {
                if (!ViewData4AllCounter.Value)
                {
                    var stores = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Security.CALDAVIOSecurityService>().CurrentUser.CounterCodes as string[];
                    if (stores != null)
                    {
                        sco.inventoryCodes = stores;
                    }
                }
                else
                {
                    // For all-counter viewing on a counter client, the store's brand code limits
                    // results; other client types get no extra filter.
                    if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                    {
                        sco.brandCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.BrandCode };
                    }
                }
            }
            else
            {
                // With no permission choice, a counter client sees only the inventory whose code
                // equals its store ID.
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                {
                    sco.inventoryCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.ID };
                }
            }
            #endregion

            return CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(sco);
        }



        private Visibility _showReqIcon;
        public Visibility ShowReqIcon
        {
            get
            {
                return _showReqIcon;
            }
            set
            {
                _showReqIcon = value;
                NotifyOfPropertyChange(()=>ShowReqIcon);
            }
        }

        #region Data Binder vadidate
        /// <summary>
        /// The object-level error is always empty; only per-property errors come from the indexer.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// Returns a message only for Date, and only while Validate has validate set, so ordinary
        /// binding reads always get an empty string. The error flag latches: once set true it is
        /// not cleared here, only by Validate resetting it.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string item = string.Empty;
                if (validate)
                {

                    if (columnName == "Date")
                        item = ValidateUtils.ValidateNotNull(ResourceDelegate.Get("RequestedDate"), Date);
                }
                if (!error)
                {
                    if (item != null && item.Length > 0)
                    {
                        this.error = true;
                    }
                    else
                    {
                        this.error = false;
                    }
                }

                return item;
            }



        }
        private bool validate { get; set; }
        private bool error { get; set; }


        /// <summary>
        /// Returns true when something is invalid. Reassigning Date raises its change notification,
        /// so a binding that validates through the indexer re-reads Date while validate is true. If
        /// that sets error, ItemDataContext.Validate is skipped; otherwise its result becomes the
        /// return value.
        /// </summary>
        public bool Validate()
        {

            error = false;
            validate = true;

            Date = Date;
            validate = false;

            if (!error)
            {
                error = ItemDataContext.Validate();
            }




            return error;
        }


        /// <summary>
        /// Delegates entirely to ItemDataContext, which must already exist.
        /// </summary>
        public bool ValidateCounter()
        {
            return ItemDataContext.ValidateCounter();
        }




        #endregion





        /// <summary>
        /// Filled once in InitAsync and handed to ItemDataContext.SetValidate.
        /// </summary>
        private Dictionary<string, string> ValidateArray = new Dictionary<string, string>();
        protected BriviRen.Services.UserServices.IUserService userDataServices { get; set; }
        protected BriviRen.Services.MasterDataServices.ISSMMasterDataService masterDataServices { get; set; }



    }
}
