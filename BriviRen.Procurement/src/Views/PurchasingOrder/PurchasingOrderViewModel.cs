/*
 * Drives a purchasing order tab. ConstructAsync, started on a new thread by either Construct
 * overload, loads a POItemVO into the header presenter and the detail list, then reads the export
 * permission that gates the three export flags. Each export method wraps the loaded order in a
 * one-item list, asks for a target Excel file, resolves an IExportService and runs the export on a
 * new thread, with BusyChange showing the busy state until the completion callback.
 * SearchPOPresenter collects search filters, builds a purchaseOrderSCO from them and passes it to
 * BeginSearch subscribers, with GetCounters asking the inventory service which counters the
 * current terminal or user may see.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Services;
using BriviRen.Procurement.Views.Replenishment;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.Services.PurchaseServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Security;
using BriviRen.Language;
using BriviRen.WSProxy.WcfPurchaseService;
using MivoLix;
using WcfInventoryService = BriviRen.WSProxy.WcfInventoryService;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;

namespace BriviRen.Procurement.Views.PurchasingOrder
{
	/// <summary>
	/// Registered with MEF under the contract name "POModel", so it is resolved by that name rather
	/// than by type.
	/// </summary>
	[Export("POModel")]
	public class PurchasingOrderViewModel : MDITabViewBase<IPurchaseService>, IPurchasingOrder
	{
		#region Variables 
		/// <summary>
		/// The same key is returned by both TemplateType and TaskToolbar.
		/// </summary>
		string action = "PurchasingOrder_V";
		public string TemplateType
		{
			get { return action; }
		}

		public string TaskToolbar
		{
			get { return action; }
		}

		/// <summary>
		/// Set from the export permission in ConstructAsync; it raises no change notification
		/// itself, so ConstructAsync raises it for the three flags derived from it.
		/// </summary>
		public bool PurchasingOrder_EX
		{
			get;
			set;
		}

		/// <summary>
		/// Mirrors the distributor flag, so the IDS and distributor exports are enabled together.
		/// </summary>
		public bool PurchasingOrder_EX_IDS
		{
			get
			{
				return PurchasingOrder_EX_DISTRIBUTOR;
            }
		}

        /// <summary>
        /// Since FOC already requires the permission, this is true only with the permission and an
        /// order type of "YOR"; for example, with the permission and "YOR", FOC is false and this
        /// is true.
        /// </summary>
        public bool PurchasingOrder_EX_DISTRIBUTOR
		{
			get
			{
				return PurchasingOrder_EX && !PurchasingOrder_EX_FOC;
			}
		}

		public bool PurchasingOrder_EX_FOC
		{
			get
			{
				// The permission check comes first, so dto is only read once the permission has
				// been granted, and that happens after ConstructAsync has set dto.
				return PurchasingOrder_EX && dto.orderType != "YOR";
			}
		}

		public POItemVO dto
		{
			get;
			set;
		}

		public PurchasingOrderViewModel()
		{
			this.IconLogo = "../../../images/NavigatorIcon/NewIcon/po_edit.png";
			this.DisplayName = LanguageManager.GetResource(LanguageKeys.PurchasingOrder_V);
		}
		#endregion

		#region Funtions 
        
		public void Construct()
		{
			// Starts the tab with an empty order on a background thread.
			new System.Threading.Thread(() => { this.ConstructAsync(new POItemVO()); }).Start();
		}

		public void Construct(object param)
		{
			new System.Threading.Thread(() => { this.ConstructAsync(param); }).Start();
		}

		/// <summary>
		/// param must be a non-null POItemVO: the cast throws for any other type, and dto.details
		/// is read below.
		/// </summary>
		public void ConstructAsync(object param)
		{
			this.dto = (POItemVO)param;

			HeaderObject = new POPresenter();
			HeaderObject.SetDTO(dto);

            NotifyOfPropertyChange(() => HeaderObject);

			// When the order has no details, ListItem keeps whatever value it held before.
			if ((dto.details != null))
			{
				ListItem = new BindableCollection<POItemDetailVO>(dto.details);
			}


            CheckPermission(ListOperationName_New.V_Pur_Ord);

            // The permission is read after dto is assigned because the FOC flag reads
            // dto.orderType as soon as this is true.
            PurchasingOrder_EX = HavePermission(ListOperationName_New.EXP_Pur_Ord);

            // The three flags are computed getters without setters, so the view learns about their
            // new values only through these explicit notifications.
            NotifyOfPropertyChange(() => PurchasingOrder_EX_FOC);
			NotifyOfPropertyChange(() => PurchasingOrder_EX_IDS);
			NotifyOfPropertyChange(() => PurchasingOrder_EX_DISTRIBUTOR);

			// Set last, so it becomes true only after the header, the details and the permissions
			// are in place; it raises no notification.
			HasData = true;
        }

		/// <summary>
		/// Maps the busy state to Visibility so the view can bind to it directly.
		/// </summary>
		private void BusyChange(bool isVisible)
		{
			if (isVisible)
			{
				IsBusy = Visibility.Visible;
			}
			else
			{
				IsBusy = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Resets only the loaded flag; dto, the header and the list are left as they are.
		/// </summary>
		public void ClearAllData()
		{
			HasData = false;
		}

        public string GetName()
        {
            return string.Empty;
        }

		/// <summary>
		/// Any object that is not a PurchasingOrderView leaves ViewPage null, and every export
		/// method does nothing while ViewPage is null.
		/// </summary>
		public void ViewLoad(object obj)
		{
			ViewPage = obj as PurchasingOrderView;
		}
		#endregion

        #region Present Property 
        /// <summary>
        /// MainView is called through dynamic dispatch, so the method is bound at run time and a
        /// missing member fails only when this runs.
        /// </summary>
        public void Open_PurchaseOrderList()
        {
			((dynamic)this.MainView).Open_PurchaseOrderList();
        }
        #endregion

        #region P & P

        public bool HasData { get; set; }

        private POPresenter _headerObj;

        public POPresenter HeaderObject
        {
            get
            {
                return _headerObj;
            }
            set
            {
                _headerObj = value;
                NotifyOfPropertyChange(() => HeaderObject);
            }
        }

        private BindableCollection<POItemDetailVO> _listItem;

        public BindableCollection<POItemDetailVO> ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        #endregion

        #region Export Data 
		/// <summary>
		/// Exports the loaded order through the service registered as "PRExportFOCService", into a
		/// file the user picks.
		/// </summary>
		public void ExportToFOC()
		{
			if (ViewPage != null && this.dto != null)
			{
				List<POItemVO> lstItem = new List<POItemVO>();
				lstItem.Add(this.dto);

				IExportService exportService;

				string destFileName = string.Empty;
				string fileName = string.Empty;

				destFileName = fileName = DialogHelper.ShowSaveExcelFileDialog("TemplateExportFOC.xlsx");

				// An empty path, as returned when the dialog yields no file, ends the method
				// without an export.
				if (!string.IsNullOrEmpty(fileName))
				{
					exportService = IoC.Get<IExportService>("PRExportFOCService");

					if (exportService == null)
					{
						DialogHelper.ShowInformationMessage("Under constructor. This feature export to FOC will comming soon. :D");
						return;
					}

					exportService.OnError += ExportUtils.ShowIOViolation;
					exportService.OnSuccess += ExportUtils.ExportSuccess;

					// The busy state is shown on the calling thread before the worker starts, and
					// only the completion callback clears it.
					BusyChange(true);

					new Thread(() =>
					{
						exportService.ExportData(lstItem, destFileName, () =>
						{
							BusyChange(false);
						});
					}).Start();
				}
			}
		}

        /// <summary>
        /// Export To Elredex
        /// </summary>
		public void ExportToElredex()
		{
			if (ViewPage != null && this.dto != null)
			{
				List<POItemVO> lstItem = new List<POItemVO>();
				lstItem.Add(this.dto);

				string destFileName = string.Empty;
				string fileName = string.Empty;

				//POP Export Service
				IExportService exportService = ProcurementUtils.GetExportServiceByDistributor(dto.counterCode);

				if (exportService == null)
				{
					// When no service matches the counter, the busy state is cleared and the
					// method returns without showing the save dialog.
					BusyChange(false);
					return;
				}

				destFileName = fileName = DialogHelper.ShowSaveExcelFileDialog("Distributor.xlsx");

				if (!string.IsNullOrEmpty(fileName))
				{
					exportService.OnError += ExportUtils.ShowIOViolation;
					exportService.OnSuccess += ExportUtils.ExportSuccess;

					new Thread(() =>
					{
						// Here the busy state is set inside the worker thread, just before the
						// export begins.
						BusyChange(true);
						//Do export data 
						exportService.ExportData(lstItem, destFileName, () =>
						{
							BusyChange(false);
						});
					}).Start();
				}
			}
		}

        /// <summary>
        /// Same flow as the FOC export, but with the service registered as "IDS" and the IDS
        /// template name suggested in the dialog.
        /// </summary>
        public void ExportToIDS()
		{
            if (ViewPage != null && this.dto != null)
            {
                List<POItemVO> lstItem = new List<POItemVO>();
                lstItem.Add(this.dto);

                IExportService exportService;

                string destFileName = string.Empty;
                string fileName = string.Empty;

                destFileName = fileName = DialogHelper.ShowSaveExcelFileDialog("IDSTemplate.xlsx");

                if (!string.IsNullOrEmpty(fileName))
                {
                    exportService = IoC.Get<IExportService>("IDS");

                    if (exportService == null)
                    {
                        DialogHelper.ShowInformationMessage("Under constructor. This feature export to IDS will comming soon. :D");
                        return;
                    }

                    exportService.OnError += ExportUtils.ShowIOViolation;
                    exportService.OnSuccess += ExportUtils.ExportSuccess;

                    BusyChange(true);

                    new Thread(() =>
                    {
                        exportService.ExportData(lstItem, destFileName, () =>
                        {
                            BusyChange(false);
                        });
                    }).Start();
                }
            }
		}

        public PurchasingOrderView ViewPage
        {
            get;
            set;
        }
        #endregion

        #region Action Export File
        public void SetType(int type)
        {
        }

        public void ExportToFile()
        {
        }
        #endregion
    }

    public class SearchPOPresenter : PropertyChangedBase
    {
        #region Variables 
        /// <summary>
        /// Controls GetCounters: null uses the terminal's own store, false restricts the list to
        /// the current user's counters, and true lists every counter, limited to the store brand on
        /// counter terminals.
        /// </summary>
        public bool? ViewData4AllCounter;

		/// <summary>
		/// Receives the criteria built by Search; Search does nothing while there are no
		/// subscribers.
		/// </summary>
		public event SearchEvent BeginSearch;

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

        private inventoryVO _counter;

        public inventoryVO SelectedCounter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                NotifyOfPropertyChange(() => SelectedCounter);
            }
        }

        private DateTime? _date;

        public DateTime? CreateDate
        {
            get { return _date; }
            set
            {
                _date = value;
                NotifyOfPropertyChange(() => CreateDate);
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

        private typeVO _status;

        public typeVO Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }

        private typeVO _orderType;

        public typeVO OrderType
        {
            get { return _orderType; }
            set
            {
                _orderType = value;
                NotifyOfPropertyChange(() => OrderType);
            }
        }

        private BindableCollection<WcfInventoryService.inventoryVO> _counterList;

        public BindableCollection<WcfInventoryService.inventoryVO> CounterList
        {
            get { return _counterList; }
            set
            {
                _counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }
        #endregion

        #region Functions 
		public SearchPOPresenter()
		{
			new Thread(() => { InitAsync(); }).Start();
		}

		private void InitAsync()
        {
        }

        /// <summary>
        /// A null result from the inventory service leaves the current CounterList unchanged.
        /// </summary>
        public void InitCounters()
        {
            var res = GetCounters();
            if (res != null)
            {
                CounterList = new BindableCollection<WcfInventoryService.inventoryVO>(res);
            }
        }

        /// <summary>
        /// Clears every filter but leaves CounterList, so later searches still use the loaded
        /// counters.
        /// </summary>
        public void Clear()
        {
            CreateDate = null;
            Name = null;
            Number = null;
            OrderType = null;
            Status = null;
            SelectedCounter = null;
        }

        public void Search()
        {
            if (BeginSearch != null)
            {
                // Deleted orders are always excluded; the Specified flag is set so that the false
                // value is actually sent.
                purchaseOrderSCO searchCriteria = new purchaseOrderSCO()
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                };

                //Tat ca Kho
                if (CounterList == null || CounterList.Count == 0)
                {
                    // With no counters loaded, the service is queried again, and the filter is
                    // left unset if it returns null.
                    var counterList = GetCounters();
					if (counterList != null)
					{
						searchCriteria.counterCodes = new searchTextVO()
						{
							@in = counterList.Select(x => x.inventoryCode).ToArray()
						};
					}
                }

                //the counter list if available overrirde the all counter condision above
                if (CounterList != null && CounterList.Any())
                {
                    // When counters are loaded, their codes replace any list fetched above, so
                    // this branch and the one before it never both apply.
                    searchCriteria.counterCodes = new searchTextVO()
                    {
                        @in = CounterList.Select(x => x.inventoryCode).ToArray()
                    };
                }

                if (CreateDate.HasValue)
                {
                    searchCriteria.createdDate = new searchDateVO() { eq = CreateDate.Value, eqSpecified = true };
                }

                if (SelectedCounter != null)
                {
                    // A selected counter replaces the whole counter filter with an exact match.
                    // For example, with counters A and B loaded and B selected, only B is
                    // searched.
                    searchCriteria.counterCodes = new searchTextVO() { eq = SelectedCounter.inventoryCode };
                }

				// Only null skips this filter, so an empty string is still sent as an exact match;
				// the same holds for Name.
				if (Number != null)
				{
					searchCriteria.poNumber = new searchTextVO() { eq = Number };
				}

                if (Name != null)
                {
                    searchCriteria.poName = new searchTextVO() { eq = Name };
                }

                if (OrderType != null)
                {
                    searchCriteria.orderTypeCodes = new searchTextVO() { eq = OrderType.Code };
                }

                if (Status != null)
                {
                    // A status code that does not parse leaves the value at 0. For example, "3"
                    // searches for status 3 and "abc" searches for status 0.
                    int value = 0;
                    int.TryParse(Status.code, out value);

                    searchCriteria.status = new searchNumberVO() { eq = value, eqSpecified = true };
                }

                BeginSearch(searchCriteria);
            }
        }

        /// <summary>
        /// Counters are always queried as non-deleted, within the terminal's channel and with
        /// inventory type 1; the filters below then narrow them by user or store.
        /// </summary>
        protected inventoryVO[] GetCounters()
        {
            inventorySCO scoCounter = new inventorySCO()
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel,
                inventoryType = new WcfInventoryService.searchNumberVO() { eq = 1, eqSpecified = true },
            };

            if (this.ViewData4AllCounter != null)
            {
                if (this.ViewData4AllCounter == false)
                {
                    //Current user
                    var counterCodes = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                    // When the user has no counter codes, no code filter is added and every
                    // counter that matches the base criteria is returned.
                    if (counterCodes != null)
                    {
                        scoCounter.inventoryCodes = counterCodes;
                    }

                }
                else if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                {
                    // With ViewData4AllCounter true on a counter terminal, the list is limited to
                    // the store's brand; on other client types no further filter is added.
                    scoCounter.brandCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.BrandCode };
                }
            }
            else if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
            {
                // With ViewData4AllCounter unset, a counter terminal sees only its own store ID,
                // while other client types see every counter.
                scoCounter.inventoryCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.ID };
            }

            // The service result is returned as is, so it may be null; InitCounters and Search
            // both check for that.
            return BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(scoCounter);
        }
        #endregion
    }
}
