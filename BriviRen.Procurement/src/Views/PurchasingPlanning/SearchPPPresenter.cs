/*
 * Holds the search criteria for purchasing plans and turns them into a poPlanningSCO for
 * BeginSearch subscribers. The constructor starts a thread that fills the SearchItemPresenter
 * pickers with planner and assignee staff lists from configured title groups, and then with
 * brands. When done, that thread sets a flag and raises LoadDataDone. The flag and the handler
 * list share a lock on the instance, so each subscriber is notified once, whether it subscribes
 * before or after loading ends, unless loading throws.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Views.Replenishment;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;

namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    public class SearchPPPresenter : PropertyChangedBase
    {
        private SearchItemPresenter _itemDataContext;

        /// <summary>
        /// The handlers for LoadDataDone; they are read and changed only under the instance lock.
        /// </summary>
        private LoadData loadDataDone;

        /// <summary>
        /// Set once InitAsync has filled the pickers; a handler added afterwards is invoked by add
        /// instead.
        /// </summary>
        private bool loadDataFinished;

        /// <summary>
        /// A handler added after the loads have finished is called at once, so a caller that
        /// subscribes after the constructor's thread is done still learns that they are loaded.
        /// </summary>
        public event LoadData LoadDataDone
        {
            add
            {
                bool finished;
                lock (this)
                {
                    loadDataDone += value;
                    finished = loadDataFinished;
                }
                // The handler runs outside the lock so that it cannot hold the lock while it
                // executes.
                if (finished)
                {
                    value();
                }
            }
            remove
            {
                lock (this)
                {
                    loadDataDone -= value;
                }
            }
        }

        /// <summary>
        /// Receives the built criteria; Search does nothing when there is no subscriber.
        /// </summary>
        public event SearchEvent BeginSearch;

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

        private DateTime? _createDate;

        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; NotifyOfPropertyChange(() => CreateDate); }
        }

        private string _brand;

        public string Brand
        {
            get { return _brand; }
            set { _brand = value; NotifyOfPropertyChange(() => Brand); }
        }

        private int _year;

        public int Year
        {
            get { return _year; }
            set { _year = value; NotifyOfPropertyChange(() => Year); }
        }

        private int _month;

        public int Month
        {
            get { return _month; }
            set { _month = value; NotifyOfPropertyChange(() => Month); }
        }

        private string _ppNo;

        public string PPNo
        {
            get { return _ppNo; }
            set { _ppNo = value; NotifyOfPropertyChange(() => PPNo); }
        }

        /// <summary>
        /// An exception during loading is only logged; LoadDataDone is then never raised, and
        /// ItemDataContext may stay null.
        /// </summary>
        public SearchPPPresenter()
        {
            new Thread(() =>
                {
                    try
                    {
                        InitAsync();
                    }
                    catch (Exception ex)
                    {
                        Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex, "Procurement");
                    }
                }).Start();
        }

        /// <summary>
        /// Needs ItemDataContext, so it should run after LoadDataDone; a null counter list becomes
        /// an empty one.
        /// </summary>
        public void LoadCounter()
        {
            var temp = MasterData.Counters ?? new BindableCollection<inventoryVO>();
            ItemDataContext.SetSource4(temp.ToList());
        }

        private void InitAsync()
        {
            // Until this assignment on the worker thread ItemDataContext is null, which is why
            // Search checks it.
            ItemDataContext = new SearchItemPresenter();
            IUserService us = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            ISSMMasterDataService mds = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // When either service is missing, the staff pickers stay empty but the brands are
            // still loaded.
            if (us != null && mds != null)
            {
                // The same staff search runs twice, once per configured title group, and fills
                // separate sources.
                var staffTitles = mds.GetStaffTiltesFromConfig("staff_title_group_planner_pp");

                var staffs = us.searchStaff(new staffSCO { titleCodes = new searchTextVO { @in = staffTitles } });
                if (staffs != null)
                {
                    ItemDataContext.SetSource1(staffs.ToList());
                }

                staffTitles = mds.GetStaffTiltesFromConfig("staff_title_group_assigne_pp");

                staffs = us.searchStaff(new staffSCO { titleCodes = new searchTextVO { @in = staffTitles } });
                if (staffs != null)
                {
                    ItemDataContext.SetSource2(staffs.ToList());
                }
            }

            var temp = MasterData.Brands;
            if (temp != null)
            {
                ItemDataContext.SetSource3(temp.ToList());
            }

            LoadData handler;
            // The flag is set and the handlers are read under the same lock that add uses, so no
            // subscriber is missed or called twice.
            lock (this)
            {
                loadDataFinished = true;
                handler = loadDataDone;
            }
            if (handler != null)
            {
                // The handlers run on this worker thread, so any UI work in them must be
                // marshalled.
                handler();
            }
        }


        #region Events


        /// <summary>
        /// Needs ItemDataContext to be loaded. Brand, Year and Month are left as they are.
        /// </summary>
        public void Clear()
        {
            ItemDataContext.ClearSelectedItem();
            PPNo = string.Empty;
            CreateDate = null;
            NotifyOfPropertyChange(() => PPNo);
            NotifyOfPropertyChange(() => CreateDate);
        }

        /// <summary>
        /// Builds the planning criteria from the filled fields and hands them to BeginSearch;
        /// deleted plans are always left out. The pickers are read only once they are loaded.
        /// </summary>
        public void Search()
        {
            if (BeginSearch != null)
            {
                var sco = new WSProxy.WcfPurchaseService.poPlanningSCO();
                // deleteFlagSpecified must be true, or the false flag would not be sent and
                // deleted plans would not be filtered.
                sco.deleteFlag = false;
                sco.deleteFlagSpecified = true;

                if (!string.IsNullOrEmpty(PPNo))
                {
                    sco.poPlanningNumber = new WSProxy.WcfPurchaseService.searchTextVO { eq = PPNo };
                }

                if (CreateDate != null)
                {
                    // eqSpecified marks the date as present; it matches plans created on exactly
                    // that date.
                    sco.createdDate = new WSProxy.WcfPurchaseService.searchDateVO { eq = CreateDate.Value, eqSpecified = true };
                }

                if (ItemDataContext != null)
                {
                    // Each filter is added only when its picker holds an item of the expected
                    // type, so an empty selection adds nothing. Brand, Year and Month are not
                    // read; the brand filter comes from the picker.
                    if (ItemDataContext.condition11 is staffVO)
                    {
                        sco.planner = new WSProxy.WcfPurchaseService.searchTextVO { eq = (ItemDataContext.condition11 as staffVO).staffCode };
                    }

                    if (ItemDataContext.condition12 is staffVO)
                    {
                        sco.assignee = new WSProxy.WcfPurchaseService.searchTextVO { eq = (ItemDataContext.condition12 as staffVO).staffCode };
                    }

                    if (ItemDataContext.condition13 is counterBrandVO)
                    {
                        sco.brand = new WSProxy.WcfPurchaseService.searchTextVO { eq = (ItemDataContext.condition13 as counterBrandVO).Code };
                    }
                }

                BeginSearch(sco);
            }
        }

        #endregion Events
    }
}
