/*
 * Lists return orders and lets the user filter, page, edit and delete them. The constructor runs
 * Init, which fills the counter, staff and status choices, then LoadData, then GetPages. LoadData
 * reads the returned sale orders from a local XML file into ReturnSaleOrderList. It also fetches
 * return orders from the inventory service into ReturnOrderList, names each order's status and
 * confirmer, and keeps only the orders MatchesFilters accepts. Edit and delete act only on the
 * file rows, and delete rewrites that file, while the filter properties take effect only on the
 * next LoadData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using BriviRen.WSProxy.WcfInventoryService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using WSProxy = BriviRen.WSProxy;

namespace MivoLix.Views.Sale.SaleOrder
{
    class ReturnOrderListModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        /// <summary>
        /// A relative path, so it resolves against the process working directory;
        /// LoadReturnSaleOrderFile reads this one file and DeleteReturnSale rewrites it.
        /// </summary>
        private string xmlReturnSaleOrderPath = "XmlData/ReturnSaleOrder.xml";
        private bool canConfirm = false;
        /// <summary>
        /// The page count GetPages derives from MAX_RECORDS; CanGoNext and CanGoLast compare
        /// PageSelected against it.
        /// </summary>
        private int MAX_PAGE;
        /// <summary>
        /// The record total GetPages divides into pages; while it is 0 GetPages takes its no-data
        /// branch.
        /// </summary>
        private long MAX_RECORDS = 0;
        private BindableCollection<ReturnSaleOrderVO> returnSaleOrderList;

        public BindableCollection<ReturnSaleOrderVO> ReturnSaleOrderList
        {
            get { return returnSaleOrderList; }
            set
            {
                returnSaleOrderList = value;
                NotifyOfPropertyChange(() => ReturnSaleOrderList);
            }
        }

        /// <summary>
        /// Read from the application resources when the model is built; DeleteReturnSale looks up
        /// its localized confirmation and error texts through it.
        /// </summary>
        private System.Windows.Data.XmlDataProvider l_xmlProvider = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];

        public inventorySCO _searchInventory;

        public ReturnOrderListModel()
        {
            try
            {
                // Order matters: Init empties ReturnOrderList and sets up the choices before
                // LoadData fills it, and GetPages runs last. Any exception from these steps is
                // swallowed here, leaving whatever the earlier steps had already set.
                Init();
                LoadData();
                GetPages();
            }
            catch
            {
                return;
            }

        }

        System.Windows.Visibility _confirmVisibility;
        public System.Windows.Visibility ConfirmVisibility 
        {
            get { return _confirmVisibility; }
            set 
            {
                _confirmVisibility = value;
                NotifyOfPropertyChange(() => ConfirmVisibility);
            }
        }
        WSProxy.WcfInventoryService.returnOrderVO[] _returnOrderList;

        public WSProxy.WcfInventoryService.returnOrderVO[] ReturnOrderList
        {
            get { return _returnOrderList; }
            set 
            {
                _returnOrderList = value; 
                NotifyOfPropertyChange(() => ReturnOrderList);
            }
        }
        
        IList<string> IdsList;
        /// <summary>
        /// Set by OnSelectedItems from the view and walked by DeleteReturnSale; it stays null until
        /// OnSelectedItems has run.
        /// </summary>
        System.Collections.IList selectionReturnSaleList;

        bool _editFlag;
        bool _deleteFlag;

        public bool EditFlag
        {
            get { return _editFlag; }
            set { _editFlag = value; }
        }

        public bool DeleteFlag
        {
            get { return _deleteFlag; }
            set { _deleteFlag = value; }
        }

        public ReturnSaleOrderVO SelectedReturnSale
        {
            get { return selectedReturnSale; }
            set
            {
                selectedReturnSale = value;
                NotifyOfPropertyChange(() => SelectedReturnSale);
            }
        }

        ReturnSaleOrderVO selectedReturnSale;

        WSProxy.WcfInventoryService.inventoryVO[] _counterList;
        public WSProxy.WcfInventoryService.inventoryVO[] CounterList 
        {
            get { return _counterList;}
            set { _counterList = value; NotifyOfPropertyChange(()=>CounterList);}
        }

        WSProxy.WcfInventoryService.inventoryVO _selectedCounter;
        public WSProxy.WcfInventoryService.inventoryVO SelectedCounter
        {
            get { return _selectedCounter; } 
            set { _selectedCounter = value; NotifyOfPropertyChange(() => SelectedCounter);}
        }

        WSProxy.WcfMasterDataService.typeVO _selectedStatus;
        public WSProxy.WcfMasterDataService.typeVO SelectedStatus 
        {
            get { return _selectedStatus; }
            set { _selectedStatus = value; NotifyOfPropertyChange(() => SelectedStatus);}
        }

        WSProxy.WcfMasterDataService.typeVO[] _statusList;
        public WSProxy.WcfMasterDataService.typeVO[] StatusList 
        {
            get { return _statusList; }
            set { _statusList = value; NotifyOfPropertyChange(() => StatusList);}
        }

        bool _comboboxLoad;
        /// <summary>
        /// First and Previous are enabled only past page 1, so page 0, used when there is no data,
        /// disables them too.
        /// </summary>
        public bool CanGoFirst
        {
            get { return (PageSelected > 1);}
        }
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }
        /// <summary>
        /// Next and Last need a current page from 1 up to one below MAX_PAGE; with MAX_PAGE 3,
        /// pages 1 and 2 enable them and page 3 does not, and a single page never does.
        /// </summary>
        public bool CanGoNext
        {
            get { return (PageSelected > 0) && (PageSelected < MAX_PAGE) && (MAX_PAGE > 1); }
        }
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }
        private int pageSelected = 1;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                // All four navigation properties depend on the page, so each change re-raises them
                // and the bound buttons re-read their state.
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set { _comboboxLoad = value;
                  NotifyOfPropertyChange(() => ComboboxLoad);}
        }


        WSProxy.WcfUserService.staffVO _selectedRequester;
        public WSProxy.WcfUserService.staffVO SelectedRequester
        {
            get { return _selectedRequester;}
            set { _selectedRequester = value; NotifyOfPropertyChange(() => SelectedRequester);}
        }

        WSProxy.WcfUserService.staffVO _selectedApprover ;
        public WSProxy.WcfUserService.staffVO SelectedApprover
        {
            get { return _selectedApprover; }
            set { _selectedApprover = value; NotifyOfPropertyChange(() => SelectedApprover); }
        }

        BindableCollection<WSProxy.WcfUserService.staffVO> _staffs;
        public BindableCollection<WSProxy.WcfUserService.staffVO> Staffs
        {
            get { return _staffs; }
            set { _staffs = value;NotifyOfPropertyChange(() => Staffs);
            }
        }

        string _returnOrderNo
            ;
        public string ReturnOrderNo
        {
            get { return _returnOrderNo; }
            set { _returnOrderNo = value; 
                  NotifyOfPropertyChange(() => ReturnOrderNo);
            }
        }

        string _returnRequestNo;
        public string ReturnRequestNo
        {
            get { return _returnRequestNo; }
            set 
            { 
                _returnRequestNo = value;
                NotifyOfPropertyChange(() => ReturnRequestNo);
            }
        }

        DateTime? _toDate;
        public DateTime? ToDate
        {
            get { return _toDate; }
            set 
            {
                _toDate = value;
                NotifyOfPropertyChange(() => ToDate);
            }
        }

        DateTime? _fromDate;
        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                NotifyOfPropertyChange(() => FromDate);
            }
        }

        BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }

        public void Init()
        {
            logWriter.Write("Begin get CounterList", "General", 2); 
            try
            {
                // The counter search starts at the current page, which is 1 on a new model, with
                // the framework page size as maxResult.
                _searchInventory = new inventorySCO
                {
                    currentPage = PageSelected,
                    maxResult = BriviRen.Framework.Constants.MAX_RECORD
                };

                // An equality filter on the inventory type; eqSpecified must be true or the
                // serializer leaves eq out of the request.
                var inventoryTypeVO = new searchNumberVO
                {
                    eq = 1,
                    eqSpecified = true
                };
                _searchInventory.channel = Config.GetInstance.Terminal.Channel;
                _searchInventory.inventoryType = inventoryTypeVO;
                CounterList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(_searchInventory);

                // Staffs is made empty first so the requester and approver choices stay non-null
                // when the staff search returns null.
                Staffs = new BindableCollection<WSProxy.WcfUserService.staffVO>();
                // Asks only for staff whose deleteFlag is false; the Specified flag puts that
                // criterion into the request.
                var staffSCO = new WSProxy.WcfUserService.staffSCO{
                    deleteFlag = false,
                    deleteFlagSpecified = true
                };
                var staffVOs = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(staffSCO);
                if (staffVOs != null)
                {
                    Staffs = new BindableCollection<WSProxy.WcfUserService.staffVO>(staffVOs);
                }

                // The status filter offers the return-order statuses whose names the list shows.
                StatusList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(BriviRen.Framework.Constants.R_ORDER_STATUS);

                // Starts with an empty order array so the grid has a list before LoadData replaces
                // it.
                ReturnOrderList = new WSProxy.WcfInventoryService.returnOrderVO[0];
                ComboboxLoad = false;
            }
            catch (Exception ex)
            {
                // The end message is written only on failure; HandleException returns true when
                // the "UI Policy" asks for a rethrow, and otherwise the error stops here.
                logWriter.Write("End get CounterList", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void LoadData()
        {
            logWriter.Write("Begin get Return Order List", "General", 2); 
            try
            {
                // The file rows load first, so ReturnSaleOrderList is set even when the service
                // calls below fail.
                LoadReturnSaleOrderFile();
                // The return order search object carries no criteria, so the filters of this
                // screen are applied below to the orders the service returns.
                var returnOrderSCO = new WSProxy.WcfInventoryService.returnOrderSCO();
                ReturnOrderList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchReturnOrder(returnOrderSCO);
                // Makes two service calls per order to turn its status and confirmer codes into
                // display names, which are written onto the fetched orders in place. If the search
                // or either lookup returns null, the access throws and the catch runs with
                // ReturnOrderList still holding everything fetched, unfiltered.
                foreach (var invent in ReturnOrderList)
                {
                    invent.Status = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>()
                        .GetTypeByClassAndCode(BriviRen.Framework.Constants.R_ORDER_STATUS, invent.status.ToString()).name;
                    invent.Confirmer =
                        BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>()
                            .getStaffByCode(invent.confirmerCode).staffCodeName;
                }
                // Filtering runs after the names are filled in and replaces the array, so only
                // matching orders reach the grid.
                ReturnOrderList = ReturnOrderList.Where(MatchesFilters).ToArray();
            }
            catch (Exception ex)
            {
                logWriter.Write("End get get Return Order List", "General", 2); 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// An order is listed when it matches every filter that is set: its number and request
        /// number contain the typed texts, ignoring case; it was created between the two dates;
        /// it has the chosen status, and the chosen approver confirmed it. A return order carries
        /// no counter and no requester, so those two filters narrow nothing.
        /// </summary>
        private bool MatchesFilters(WSProxy.WcfInventoryService.returnOrderVO p_Order)
        {
            // Dates are compared on their Date parts, so an order created late on the ToDate day
            // still passes; a status matches when its ToString text equals the chosen type's code.
            return StringHelper.ContainsText(p_Order.returnOrderNumber, ReturnOrderNo)
                && StringHelper.ContainsText(p_Order.requestNumber, ReturnRequestNo)
                && (!FromDate.HasValue || p_Order.createdDate.Date >= FromDate.Value.Date)
                && (!ToDate.HasValue || p_Order.createdDate.Date <= ToDate.Value.Date)
                && (SelectedStatus == null || p_Order.status.ToString() == SelectedStatus.code)
                && (SelectedApprover == null || p_Order.confirmerCode == SelectedApprover.staffCode);
        }

        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2); 

            // The page computation is handed to the dispatcher as a job, and its errors go through
            // the same UI policy as the loaders.
            new CALDAVIODispatcher(true).AddJob(
                    new JobWithoutParam(() =>
                    {
                        try
                        {
                            // Ceiling division: with a page size of 20, 45 records give 44 / 20 +
                            // 1 = 3 pages and 40 give 39 / 20 + 1 = 2. With 0 records the cast
                            // gives -1, which integer division truncates to 0 for page sizes above
                            // 1, so MAX_PAGE is 1, but the else branch still marks no pages.
                            MAX_PAGE = (int)(MAX_RECORDS - 1) / BriviRen.Framework.Constants.MAX_RECORD + 1;
                            PageItemsList = new BindableCollection<int>();
                            if (MAX_RECORDS > 0)
                            {
                                // Going through the PageSelected setter also refreshes the four
                                // navigation properties.
                                PageSelected = 1;
                                for (int i = 1; i <= MAX_PAGE; i++)
                                {
                                    if (!PageItemsList.Contains(i))
                                    {
                                        PageItemsList.Add(i);
                                    }
                                }
                                ComboboxLoad = true;
                            }
                            else
                            {
                                // Page 0 turns off all four navigation properties, and
                                // ComboboxLoad goes false because no page numbers were added.
                                PageSelected = 0;
                                ComboboxLoad = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            logWriter.Write("End get pages", "General", 2); 
                            if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            {
                                throw;
                            }
                        }
                        return; }
                    ));
        }

        public void ViewDetail()
        {
            MainView.Open_ViewReturnOrder();
        }

        public void AddReturnOrder()
        {
            MainView.DisplayMDIView<AddReturnOrderModel>("AddReturnOrder");
        }

        /// <summary>
        /// Opens the selected returned sale order on the edit screen, which writes it back into
        /// the file and reloads this list.
        /// </summary>
        public void EditReturnSale()
        {
            if (SelectedReturnSale == null)
            {
                return;
            }
            // If no model comes back nothing is shown; otherwise the selection is handed over and
            // loaded before the tab is activated.
            EditReturnOrderModel model = MainView.OpenMDIView<EditReturnOrderModel>("EditReturnSaleOrder");
            if (model != null)
            {
                model.SelectedReturnSaleOrder = SelectedReturnSale;
                model.LoadData();
                MainView.ActivateItem(model);
            }
        }

        public void OnSelectedItems(System.Collections.IList list)
        {
            selectionReturnSaleList = list;
            // The edit and delete flags are true while at least one row is selected.
            if (selectionReturnSaleList.Count > 0)
            {
                EditFlag = DeleteFlag = true;
            }
            else
            {
                EditFlag = DeleteFlag = false;
            }
        }

        public void DeleteReturnSale()
        {
            try
            {
                IdsList = new List<string>();
                // This loop throws while selectionReturnSaleList is still null; selected items
                // that are not ReturnSaleOrderVO are skipped.
                foreach (var item in selectionReturnSaleList)
                {
                    var returnOrder = item as ReturnSaleOrderVO;
                    if (returnOrder != null)
                    {
                        IdsList.Add(returnOrder.ReceiptNo);
                    }
                }

                // When no file rows are selected, an error message is shown instead of the
                // confirmation.
                if (IdsList.Count > 0)
                {
                    if (DialogHelper.ShowMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ConfirmDelete"), LanguageResource.ConfirmMessage,
                                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        foreach (var item in IdsList)
                        {
                            // Removes the first row carrying each selected receipt number, and the
                            // break moves on to the next number after RemoveAt; a row whose
                            // ReceiptNo is null throws on Equals.
                            for (int i = 0; i < ReturnSaleOrderList.Count; i++)
                            {
                                if (ReturnSaleOrderList[i].ReceiptNo.Equals(item.ToString()))
                                {
                                    ReturnSaleOrderList.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        // The whole remaining list is written back, and FileMode.Create truncates
                        // the file first, so the file ends up holding exactly the rows left in
                        // ReturnSaleOrderList.
                        var returnSaleOrder = new ReturnSaleOrderXml
                        {
                            ListReturnSaleOrder = new List<ReturnSaleOrderVO>()
                        };
                        returnSaleOrder.ListReturnSaleOrder.AddRange(ReturnSaleOrderList);
                        var file = new FileStream(xmlReturnSaleOrderPath, FileMode.Create);
                        var serializer = new XmlSerializer(typeof(ReturnSaleOrderXml));
                        serializer.Serialize(file, returnSaleOrder);
                        file.Close();
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_DAT_006"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CanConfirm
        {
            get { return canConfirm; }
        }

        public void Confirm()
        {
            if (CanConfirm)
            {
                MainView.Open_ConfirmReturnOrder();
            }
        }

        public List<ReturnSaleOrderVO> LoadReturnSaleOrderFile()
        {
            List<ReturnSaleOrderVO> listStore = new List<ReturnSaleOrderVO>();

            try
            {
                ReturnSaleOrderXml myAccountConfigVO = new ReturnSaleOrderXml();
                // OpenOrCreate makes an empty file when none exists; deserializing empty or
                // malformed content throws, and the inner catch falls back to a new
                // ReturnSaleOrderXml.
                var file = new FileStream(xmlReturnSaleOrderPath, FileMode.OpenOrCreate);
                var serializer = new XmlSerializer(typeof(ReturnSaleOrderXml));
                try
                {
                    myAccountConfigVO = (ReturnSaleOrderXml)serializer.Deserialize(file);
                }
                catch
                {
                    myAccountConfigVO = new ReturnSaleOrderXml();
                }
                file.Close();
                // If ListReturnSaleOrder is null, the ?? below still gives the grid an empty
                // collection, while the method returns that null.
                listStore = myAccountConfigVO.ListReturnSaleOrder;
                // The returned sale orders of the file are the rows that edit and delete act on.
                ReturnSaleOrderList = new BindableCollection<ReturnSaleOrderVO>(listStore ?? new List<ReturnSaleOrderVO>());
            }
            catch (Exception)
            {
            }
            // An IO failure is swallowed by the outer catch: ReturnSaleOrderList keeps its earlier
            // value, and the empty list made at the start is returned.
            return listStore;
        }

        /// <summary>
        /// Resets the filters only; nothing is reloaded, so the grid changes on the next LoadData.
        /// </summary>
        public void Clear()
        {
            ReturnOrderNo = string.Empty;
            ReturnRequestNo = string.Empty;
            SelectedApprover = null;
            SelectedCounter = null;
            SelectedRequester = null;
            SelectedStatus = null;
            ToDate = null;
            FromDate = null;
        }
    }
}
