/*
 * Adds search-criteria handling for purchase requests on top of PRPresenter. InitAsync extends the
 * base start-up by loading the staff choices into ItemDataContext.Source2 and then raising
 * InitSuccess. Search reads the inherited Date, Number and SelectedStatus plus the ItemDataContext
 * selections condition11 to condition15. It turns them into a poRequestSCO and hands that to the
 * BeginSearch subscribers, which run the query. Clear resets those same inputs.
 */
namespace BriviRen.Procurement.Views.PurchasingRequest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using BriviRen.Framework;
    using BriviRen.Procurement.Views.Replenishment;
    using BriviRen.WSProxy.WcfPurchaseService;
    using BriviRen.WSProxy.WcfInventoryService;
    using BriviRen.WSProxy.WcfMasterDataService;

    using BriviRen.WSProxy.WcfUserService;



    public class SearchPRPresenter : PRPresenter
    {
        /// <summary>
        /// Receives the finished criteria. With no subscriber, Search builds nothing.
        /// </summary>
        public event SearchEvent BeginSearch;

        /// <summary>
        /// Raised at the end of InitAsync, after Source2 has been filled, with null event args.
        /// </summary>
        public event EventHandler<EventArgs> InitSuccess;

        public SearchPRPresenter():base()
        {
            // The request icon is hidden in both constructors.
            ShowReqIcon = Visibility.Collapsed;
        }

        public SearchPRPresenter(bool viewAllCounter)
            : base(viewAllCounter)
        {
            ShowReqIcon = Visibility.Collapsed;
        }

        protected override void InitAsync()
        {
            base.InitAsync();

            List<staffVO> listStaffs = new List<staffVO>();

            // First group: staff holding the reviewer titles from the
            // staff_title_group_reviewer_pr_ho setting, searched with no counter restriction.
            string[] lsTitlesNoGroup = masterDataServices.GetStaffTiltesFromConfig("staff_title_group_reviewer_pr_ho");
            staffVO[] staffVOs = userDataServices.searchStaff(new staffSCO
            {
                titleCodes = new WSProxy.WcfUserService.searchTextVO { @in = lsTitlesNoGroup }
            });

            if (staffVOs != null)
            {
                listStaffs.AddRange(staffVOs.ToList());
            }

            // Second group: staff holding the requester titles. On a counter terminal they are
            // limited to the current store's ID; other client types search all counters.
            string[] lsTitlesGroup = masterDataServices.GetStaffTiltesFromConfig("staff_title_group_request_pr");
            staffSCO staffSCOCondition = new staffSCO
            {
               titleCodes = new WSProxy.WcfUserService.searchTextVO { @in = lsTitlesGroup }
            };

            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                staffSCOCondition.counterCodes = new[] { Config.GetInstance.Store.ID };
            }
            staffVOs = userDataServices.searchStaff(staffSCOCondition);
            if (staffVOs != null)
            {
                listStaffs.AddRange(staffVOs.ToList());
            }            
            // Source2 is replaced only when at least one staff member came back, so null or empty
            // results leave the previous list in place.
            if (listStaffs.Any())
            {
                ItemDataContext.SetSource2(listStaffs.ToList()); 
            }
            
            if (InitSuccess != null)
            {
                InitSuccess(this, null);
            }
        }

        /// <summary>
        /// Resets the date, number, status and all ItemDataContext selections.
        /// </summary>
        public override void Clear()
        {
            Date = null;
            Number = null;

            ItemDataContext.ClearSelectedItem();

            SelectedStatus = null;
        }

        public void Search()
        {
            if (BeginSearch != null)
            {
                poRequestSCO poRequestSCO = new poRequestSCO();
                // Deleted requests are always excluded. The Specified flag is set so the false
                // value is actually sent.
                poRequestSCO.deleteFlag = false;
                poRequestSCO.deleteFlagSpecified = true;

                // Default counter scope: with no counter list loaded, every counter from
                // GetCounters is used; otherwise the loaded Source1 list is used. If Source1 is
                // not an IList<inventoryVO>, the counter filter is created with no values.
                if (ItemDataContext.Source1 == null || ItemDataContext.Source1.Count == 0)
                {
                    inventoryVO[] inventoryVOs = GetCounters();
                    poRequestSCO.counter = new WSProxy.WcfPurchaseService.searchTextVO();
                    if (inventoryVOs != null)
                    {
                        poRequestSCO.counter.@in = inventoryVOs.Select(x => x.inventoryCode).ToArray();
                    }
                }
                else
                {
                    poRequestSCO.counter = new WSProxy.WcfPurchaseService.searchTextVO();
                    if (ItemDataContext.Source1 is IList<inventoryVO>)
                    {
                        poRequestSCO.counter.@in = (ItemDataContext.Source1 as IList<inventoryVO>).Select(x => x.inventoryCode).ToArray();
                    }
                }

                // The date filters on equality with the request date.
                if (Date != null)
                {
                    poRequestSCO.requestDate = new WSProxy.WcfPurchaseService.searchDateVO
                    {
                        eq = Date.Value,
                        eqSpecified = true
                    };
                }

                // A null or empty number adds no filter.
                if (Number != null && Number.Length > 0)
                {
                    poRequestSCO.poRequestNumber = new WSProxy.WcfPurchaseService.searchTextVO
                    {
                        eq = Number
                    };
                }

                if (ItemDataContext != null)
                {
                    // A chosen counter replaces the default counter list with a single eq match,
                    // so a scope of all loaded counters narrows to that one code.
                    if (ItemDataContext.condition11 != null)
                    {
                        poRequestSCO.counter = new WSProxy.WcfPurchaseService.searchTextVO
                        {
                            eq = (ItemDataContext.condition11 as inventoryVO).inventoryCode
                        };
                    }

                    // The requester, reviewer and approver filters match on the selected staff's
                    // staffCode.
                    if (ItemDataContext.condition12 != null)
                    {
                        poRequestSCO.requestedBy = new WSProxy.WcfPurchaseService.searchTextVO
                        {
                            eq = (ItemDataContext.condition12 as staffVO).staffCode
                        };
                    }

                    if (ItemDataContext.condition13 != null)
                    {
                        poRequestSCO.reviewer = new WSProxy.WcfPurchaseService.searchTextVO
                        {
                            eq = (ItemDataContext.condition13 as staffVO).staffCode
                        };
                    }

                    if (ItemDataContext.condition14 != null)
                    {
                        poRequestSCO.approver = new WSProxy.WcfPurchaseService.searchTextVO
                        {
                            eq = (ItemDataContext.condition14 as staffVO).staffCode
                        };
                    }

                    // The order type is added only when condition15 actually is a typeVO.
                    if (ItemDataContext.condition15 != null)
                    {
                        typeVO typeVO = ItemDataContext.condition15 as typeVO;
                        if (typeVO != null)
                        {
                            poRequestSCO.orderType = new WSProxy.WcfPurchaseService.searchTextVO
                            {
                                eq = typeVO.code
                            };
                        }
                    }
                }

                // Status codes are numeric strings. For example, code "2" becomes eq 2, while a
                // code that does not parse as a double adds no status filter.
                if (SelectedStatus != null)
                {
                    double number;
                    if (double.TryParse(SelectedStatus.Code, out number))
                    {
                        poRequestSCO.status = new WSProxy.WcfPurchaseService.searchNumberVO
                        {
                            eq = number,
                            eqSpecified = true
                        };
                    }
                }

                // Subscribers receive the criteria synchronously, on the thread that called
                // Search.
                BeginSearch(poRequestSCO);
            }
        }
    }
}
