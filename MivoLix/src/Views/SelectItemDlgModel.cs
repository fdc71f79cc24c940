using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Input;
using System.Windows.Controls;
using BriviRen.Framework;
using BriviRen.Services.PurchaseServices;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.ViewModels;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.ServicesInterface.MDITab;
namespace MivoLix.Views
{
	/// <summary>
	/// Dialog model that pages through purchase order items. TotalItems is kept as the sum of
	/// TOTALORDERQTY over the rows marked in the ALL column.
	/// </summary>
	public class SelectItemDlgModel : ViewModelBase<IPurchaseService>
	{
		#region reference
		private PurchasingConstant constant = new PurchasingConstant();

		/// <summary>
		/// MAX_PAGE follow from MAX_RECORD
		/// </summary>
		private int MAX_PAGE;

		private long MAX_RECORDS;

		/// <summary>
		/// Current selected page
		/// </summary>
		private int pageSelected = 1;

		/// <summary>
		/// PagingCmd definition that UI will bind to
		/// </summary>
		private ICommand _pagingCmd;
		private ObservableCollection<int> pagePODetailList;

		private DataTable dataList;

		private purchaseOrderDetailVO[] itemList;
		/// <summary>
		/// Init Language
		/// </summary>
		private System.Windows.Data.XmlDataProvider l_xmlProvider = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];

		private int totalItems;

		private DataRowView selectedDataRow;

		private purchaseOrderSCO pOSearh;
		#endregion reference

		#region  properties
		public ICommand PagingCmd
		{
			get
			{
				return _pagingCmd;
			}
			set
			{
				_pagingCmd = value;
			}
		}

		public ObservableCollection<int> PagePODetailList
		{
			get
			{
				return this.pagePODetailList;
			}
			set
			{
				this.pagePODetailList = value;
			}
		}

		public int PageSelected
		{
			get
			{
				return this.pageSelected;
			}
			set
			{
				// The four CanGo properties are computed from PageSelected, so every change has to
				// raise them for the bound paging buttons to enable or disable.
				pageSelected = value;
				NotifyOfPropertyChange("PageSelected");
				NotifyOfPropertyChange(() => this.CanGoFirst);
				NotifyOfPropertyChange(() => this.CanGoPrevious);
				NotifyOfPropertyChange(() => this.CanGoNext);
				NotifyOfPropertyChange(() => this.CanGoLast);
			}
		}

		public DataTable DataList
		{
			get
			{
				return this.dataList;
			}
			set
			{
				this.dataList = value;
				// Notification is raised only for a non-empty table. Setting null or an empty
				// table stores it, but bindings are not told.
				if (dataList != null && dataList.Rows.Count > 0)
				{
					NotifyOfPropertyChange("DataList");
				}
			}
		}

		public purchaseOrderDetailVO[] ItemList
		{
			get
			{
				return this.itemList;
			}
			set
			{
				this.itemList = value;
				NotifyOfPropertyChange("ItemList");
			}
		}

		/// <summary>
		/// Gets or sets the total order quantity of the selected items.
		/// </summary>
		public int TotalItems
		{
			get
			{
				return this.totalItems;
			}
			set
			{
				this.totalItems = value;
				NotifyOfPropertyChange("TotalItems");
			}
		}

		public DataRowView SelectedDataRow
		{
			get
			{
				return this.selectedDataRow;
			}
			set
			{
				this.selectedDataRow = value;
				NotifyOfPropertyChange("SelectedDataRow");

				try
				{
					if (selectedDataRow != null)
					{
						// Each setting of SelectedDataRow toggles that row's ALL mark and adds or
						// subtracts its quantity, so selecting the same row twice restores the
						// total. Example: marked rows of 5 and 3 give 8, and selecting the 5 row
						// again gives 3. Any value other than boolean false, DBNull included,
						// takes the subtract branch.
						if (SelectedDataRow.Row[constant.ALL].Equals(false))
						{
							// The mark is set only after the quantity parses. If int.Parse throws
							// on an empty or non-numeric value, the row stays unmarked and the
							// total is unchanged.
							TotalItems += int.Parse(SelectedDataRow.Row[constant.TOTALORDERQTY].ToString());
							selectedDataRow[constant.ALL] = true;
						}
						else
						{
							selectedDataRow[constant.ALL] = false;
							TotalItems -= int.Parse(SelectedDataRow.Row[constant.TOTALORDERQTY].ToString());
						}
					}
				}
				catch (Exception ex)
				{
					logWriter.Write(string.Format("Exception when select item, exception{0}", ex.ToString()), "General", 1);
					// After logging, the exception is rethrown only when the "UI Policy" handling
					// asks for it; otherwise the setter returns normally.
					if (ExceptionPolicy.HandleException(ex, "UI Policy"))
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can go first.
		/// </summary>
		/// <value><c>true</c> if this instance can go first; otherwise, <c>false</c>.</value>
		public bool CanGoFirst
		{
			get
			{
				return this.PageSelected > 1;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance can go previous.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance can go previous; otherwise, <c>false</c>.
		/// </value>
		public bool CanGoPrevious
		{
			get
			{
				return this.PageSelected > 1;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can go next.
		/// </summary>
		/// <value><c>true</c> if this instance can go next; otherwise, <c>false</c>.</value>
		public bool CanGoNext
		{
			get
			{
				return this.PageSelected < MAX_PAGE;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can go last.
		/// </summary>
		/// <value><c>true</c> if this instance can go last; otherwise, <c>false</c>.</value>
		public bool CanGoLast
		{
			get
			{
				return this.PageSelected < MAX_PAGE;
			}
		}
		#endregion properties

		#region Constructor
		public SelectItemDlgModel()
		{
		}

		public SelectItemDlgModel(string PONo, string POName, string ItemNo, string ItemName, string factoryCode)
		{
			try
			{
				// The search object has to exist before the view loads, because OnViewLoaded
				// passes pOSearh to GetPages and LoadData.
				pOSearh = new purchaseOrderSCO();
				pOSearh.maxResult = Constants.MAX_RECORD;
				if (!string.IsNullOrEmpty(PONo))
				{
					pOSearh.poNumber = new searchTextVO() { eq = PONo };
				}
				if (!string.IsNullOrEmpty(POName))
				{
					pOSearh.poName = new searchTextVO() { eq = POName };
				}

				pOSearh.currentPage = PageSelected;
				PagingCmd = new DelegateCommand(PagingProcess);
			}
			catch (Exception ex)
			{
				logWriter.Write(string.Format("Exception when open select item pop up, exception{0}", ex.ToString()), "General", 1);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}
		#endregion Constructor
		public void LoadData()
		{
			try
			{
				// currentPage is copied from PageSelected on every load, so paging only has to
				// change PageSelected and then call LoadData.
				pOSearh.currentPage = PageSelected;
				ItemList = dataService.searchPurchaseOrderItem(pOSearh);
				List<purchaseOrderDetailVO> l_PODetailvo = new List<purchaseOrderDetailVO>();

				// A null result shows DataNotFound and closes the dialog, while an empty array
				// still goes to ConvertItemToTable.
				if (ItemList != null)
				{
					DataList = ConvertItemToTable(ItemList);
				}
				else
				{
					DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));

					TryClose();
				}
			}
			catch (Exception ex)
			{
				//  Catch exception when server dissconnect
				if (ex is System.ServiceModel.EndpointNotFoundException)
				{
					// A lost server connection only shows a warning. It is neither logged nor
					// passed to the exception policy.
					DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
				}
				else
				{
					logWriter.Write(string.Format("Exception when load data in selectitem dialog, exception{0}", ex.ToString()), "General", 1);
					if (ExceptionPolicy.HandleException(ex, "UI Policy"))
					{
						throw;
					}
				}
			}
		}

		public void Select()
		{
			try
			{
				logWriter.Write("Begin add item to goodsreceipt grid", "General", 2);
				for (int i = 0; i < DataList.Rows.Count; i++)
				{
					if (DataList.Rows[i][constant.ALL].Equals(false))
					{
						DataList.Rows.RemoveAt(i);
						// i is stepped back after RemoveAt so that the row shifted into slot i is
						// checked as well. Example: rows [unmarked, unmarked, marked] leave only
						// the marked row.
						i--;
					}
				}
				TryClose(true);
			}
			catch (Exception ex)
			{
				logWriter.Write(string.Format("Exception when add item to goodsreceipt grid, exception{0}", ex.ToString()), "General", 1);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}

		public void SelectAll()
		{
			try
			{
				logWriter.Write("Begin add item to goodsreceipt grid", "General", 2);
				// Closes without removing any rows, so every loaded row stays in DataList.
				TryClose(true);
			}
			catch (Exception ex)
			{
				logWriter.Write(string.Format("Exception when add item to goodsreceipt grid, exception{0}", ex.ToString()), "General", 1);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}

		private void GetPages(purchaseOrderSCO pOrderSearch)
		{
			logWriter.Write("Begin get pages", "General", 2);
			try
			{
				MAX_RECORDS = dataService.countPurchaseOrderItem(pOrderSearch);
				// Rounds up MAX_RECORDS / MAX_RECORD. Example with a page size of 20: 41 records
				// give 40/20+1 = 3 pages, and 40 records give 2. With zero records, -1/20
				// truncates to 0, so MAX_PAGE is still 1. The count is narrowed to int before
				// dividing.
				MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
				PagePODetailList = new ObservableCollection<int>();
				for (int curentPageInt = 1; curentPageInt <= MAX_PAGE; curentPageInt++)
				{
					PagePODetailList.Add(curentPageInt);
				}
				// The PagePODetailList setter raises no notification, so it is raised here once
				// the list is filled.
				NotifyOfPropertyChange("PagePODetailList");
				NotifyOfPropertyChange(() => this.CanGoNext);
				NotifyOfPropertyChange(() => this.CanGoLast);
			}
			catch (Exception ex)
			{
				logWriter.Write("End get pages", "General", 2);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}
		#region user event Handler


		/// <summary>
		/// The event of button > get the first page of paging grid in click user event
		/// </summary>
		public void GoFirst()
		{
			if (CanGoFirst)
			{
				this.PageSelected = 1;
			}
			// LoadData runs even when the page did not change, which reloads the current page.
			LoadData();
		}

		/// <summary>
		/// The event of button > get the predurse page of paging grid in click user event
		/// </summary>
		public void GoPrevious()
		{
			if (CanGoPrevious)
			{
				PageSelected--;
			}
			LoadData();
		}

		/// <summary>
		/// The event of button > get the next page of paging grid in click user event
		/// </summary>
		public void GoNext()
		{
			if (CanGoNext)
			{
				PageSelected++;
			}
			LoadData();
		}

		/// <summary>
		/// The event of button > get the final page of paging grid in click user event
		/// </summary>
		public void GoLast()
		{
			if (CanGoLast)
			{
				PageSelected = MAX_PAGE;
			}
			LoadData();
		}
		#endregion user event Handler

		#region Implement
		/// <summary>
		/// Loads the data and gets the page list
		/// </summary>
		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);
			CALDAVIODispatcher l_caldavioDispatcher = new CALDAVIODispatcher(true);
			l_caldavioDispatcher.AddJob(new JobWithoutParam(this.LoadData));
			// Both steps read pOSearh, which only the five-argument constructor creates.
			this.GetPages(this.pOSearh);
		}

		public void PagingProcess()
		{
			logWriter.Write("Begin paging when user enter into combobox", "General", 2);
			try
			{
				// Reloads whatever page PageSelected holds and does not change PageSelected
				// itself.
				LoadData();
			}
			catch (Exception ex)
			{
				logWriter.Write("Begin paging when user enter into combobox", "General", 2);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}

		public void Close()
		{
			// Because DataList notifies only for non-empty tables, swapping in an empty table
			// raises no change notification.
			DataList = new DataTable();
			TryClose();
		}
		#endregion Implement

		#region Method
		/// <summary>
		/// One row per purchase order line, unmarked: the order's number and name, the item number
		/// (its SKU, hidden by OnAutoGeneratingColumn), the factory code (its UPC), the item name and
		/// the ordered quantity.
		/// </summary>
		public DataTable ConvertItemToTable(purchaseOrderDetailVO[] list)
		{
			DataTable table = new DataTable();
			table.Columns.Add(constant.ALL, typeof(bool));
			table.Columns.Add(constant.PONO);
			table.Columns.Add(constant.PONAME);
			table.Columns.Add(constant.ITEMNO);
			table.Columns.Add(constant.FACTORYCODE);
			table.Columns.Add(constant.ITEMNAME);
			table.Columns.Add(constant.TOTALORDERQTY, typeof(int));
			foreach (purchaseOrderDetailVO item in list)
			{
				table.Rows.Add(false, item.purchaseOrderNumber, item.purchaseOrderName, item.sku, item.upc, item.itemNameEn, decimal.ToInt32(item.quantity));
			}
			return table;
		}
		#endregion Method

		/// <summary>
		/// Subtracts the quantity of the selected row from the total and clears its selection.
		/// </summary>
		public void CalculateTotalQty()
		{
			try
			{
				if (SelectedDataRow != null)
				{
					//  get current row index from data table
					int l_currentRowIndex = DataList.Rows.IndexOf(SelectedDataRow.Row);

					//  if is selected, subtract to total qty and wile clear check box
					if (DataList.Rows[l_currentRowIndex][0].Equals(true))
					{
						//  Subtract to total qty
						TotalItems -= int.Parse(DataList.Rows[l_currentRowIndex][constant.TOTALORDERQTY].ToString());
						// Only a marked row lowers the total, so repeated calls on the same row
						// subtract its quantity once.
						DataList.Rows[l_currentRowIndex][0] = false;
					}
				}
			}
			catch (Exception ex)
			{
				logWriter.Write(string.Format("Exception when calculate total qty, exception{0}", ex.ToString()), "General", 1);
				if (ExceptionPolicy.HandleException(ex, "UI Policy"))
				{
					throw;
				}
			}
		}

		public void OnAutoGeneratingColumn(object p_Event)
		{
			//  Cap nhat cac column autogenerating
			var l_eventArg = p_Event as DataGridAutoGeneratingColumnEventArgs;
			if (l_eventArg != null)
			{
				string l_strColumnName = l_eventArg.Column.Header.ToString();

				// Matching is on header text, so renaming either header stops that column from
				// being hidden.
				if (l_strColumnName == "DetailId" || l_strColumnName == "Item No")
				{
					l_eventArg.Cancel = true;
				}
			}
		}
	}
}
