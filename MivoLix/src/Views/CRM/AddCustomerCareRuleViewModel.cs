/*
 * Backs a form for defining a customer care rule. The constructor reads the object names,
 * per-object field names and operators from XML files under XmlData/CRM, and the form later fills
 * its field lists from that data when an object is picked. Picking a recipient type loads up to 50
 * customers or staff from the services into an available list. Recipients then move between the
 * available and selected lists. Save copies the description, main object, run mode and recipient
 * type into a rule, stores it, and closes the tab.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Views.CRM.ValueObject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;

namespace MivoLix.Views.CRM
{
    public class AddCustomerCareRuleViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase
    {
		/// <summary>
		/// Holds the field names for each object, read by LoadObjectDetail; LoadFieldList and
		/// LoadConditionFieldList read it without a null check, so it must be loaded before either
		/// runs.
		/// </summary>
		public XmlObjectDetail XmlObjectDetail;

		/// <summary>
		/// Run mode flag: false for a rule that runs immediately, true for a time-dependent rule;
		/// Save copies it into the rule.
		/// </summary>
		private Boolean _IsTimeDependent = false;
		private BindableCollection<string> _ObjectList;
		private BindableCollection<string> _OperatorList;
		private string _SelectedObject;
		private string _MainSelectedObject;
		private BindableCollection<string> _FieldList;
		private BindableCollection<string> _MainFieldList;
		private BindableCollection<RecipientVO> _AvailableRecipientList;
		private BindableCollection<RecipientVO> _selectedRecipientList;
		private ObservableCollection<object> _ConditionList;
		private string _Description;
		private string _RecipientType;

		/// <summary>
		/// The XML loads run in the constructor, so the form's lists are filled before binding;
		/// each relative path resolves against the working directory.
		/// </summary>
		public AddCustomerCareRuleViewModel()
        {
			LoadObjectList();
			ConditionList = new ObservableCollection<object>();
			LoadObjectDetail();
			LoadOperatorList();
		}

		/// <summary>
		/// If the file holds no object names, ObjectList is never assigned and stays null.
		/// </summary>
		private void LoadObjectList()
        {
			string __FileLocation = "XmlData/CRM/ObjectData.xml";
			XmlSerializer serializer = new XmlSerializer(typeof(XmlObject));
			FileStream fs = new FileStream(__FileLocation, System.IO.FileMode.Open);

			XmlObject result = (XmlObject)serializer.Deserialize(fs);

			if (result != null && result.ObjectList != null && result.ObjectList.Length != 0)
			{
				this.ObjectList = new BindableCollection<string>();
				for (int i = 0; i < result.ObjectList.Length; i++)
				{
					this.ObjectList.Add(result.ObjectList[i]);
				}
			}
			// The stream is closed only after deserialization has finished reading it.
			fs.Close();
		}

		private void LoadObjectDetail()
        {

			string __FileLocation = "XmlData/CRM/ObjectDetailData.xml";
			XmlSerializer serializer = new XmlSerializer(typeof(XmlObjectDetail));
			FileStream fs = new FileStream(__FileLocation, System.IO.FileMode.Open);

			// Unlike the other loaders, the result is stored as it is, with no check for null or
			// empty lists.
			this.XmlObjectDetail = (XmlObjectDetail)serializer.Deserialize(fs);
			fs.Close();
		}

		public void LoadOperatorList()
        {
			string __FileLocation = "XmlData/CRM/OperatorData.xml";
			XmlSerializer serializer = new XmlSerializer(typeof(XmlOperator));
			FileStream fs = new FileStream(__FileLocation, System.IO.FileMode.Open);

			XmlOperator result = (XmlOperator)serializer.Deserialize(fs);

			// An empty or missing operator list leaves OperatorList null.
			if (result != null && result.OperatorList != null && result.OperatorList.Length != 0)
			{
				this.OperatorList = new BindableCollection<string>();
				for (int i = 0; i < result.OperatorList.Length; i++)
				{
					this.OperatorList.Add(result.OperatorList[i]);
				}
			}
			fs.Close();
		}

		public Boolean IsTimeDependent
		{
			get { return _IsTimeDependent; }
			set
			{
				this._IsTimeDependent = value;
				this.NotifyOfPropertyChange(() => this.IsTimeDependent);
			}
		}

		/// <summary>
		/// These two handlers pair with the two run mode choices and only set IsTimeDependent.
		/// </summary>
		public void RunImmediatlyChecked()
        {
			IsTimeDependent = false;
			
		}
		public void TimeDependentChecked()
		{           
			IsTimeDependent = true;
		}

		/// <summary>
		/// Maps MainSelectedObject to its field names; the result is used for the main condition
		/// object.
		/// </summary>
		public void LoadConditionFieldList()
        {
			List<string> fieldList = null;
			switch (MainSelectedObject)
			{
				case "Store":
					fieldList = XmlObjectDetail.StoreList.ToList();
					break;

				case "Distributor":
					fieldList = XmlObjectDetail.DistributorList.ToList();
					break;

				case "Association":
					fieldList = XmlObjectDetail.AssociationList.ToList();
					break;

				case "Staff":
					fieldList = XmlObjectDetail.StaffList.ToList();
					break;

				case "Customer":
					fieldList = XmlObjectDetail.CustomerList.ToList();
					break;

				case "Promotion Program":
					fieldList = XmlObjectDetail.PromotionProgramList.ToList();
					break;

				case "Item":
					fieldList = XmlObjectDetail.ItemList.ToList();
					break;

				case "Stock":
					fieldList = XmlObjectDetail.StockList.ToList();
					break;

				case "Sales Order":
					fieldList = XmlObjectDetail.SalesOrderList.ToList();
					break;

				case "Purchase Order":
					fieldList = XmlObjectDetail.PurchaseOrderList.ToList();
					break;

				case "Membership":
					fieldList = XmlObjectDetail.MembershipList.ToList();
					break;

				case "Membership Level":
					fieldList = XmlObjectDetail.MembershipLevelList.ToList();
					break;

				// An object name not matched above gives an empty list.
				default:
					fieldList = new List<string>();
					break;
			}

			// MainFieldList is replaced only when fields were found. For example, picking "Stock"
			// and then an unmatched name leaves Stock's fields showing.
			if (fieldList != null && fieldList.Count > 0)
			{
				this.MainFieldList = new BindableCollection<string>();
				foreach (string field in fieldList)
					this.MainFieldList.Add(field);
			}

		}

		/// <summary>
		/// Same mapping as LoadConditionFieldList, but it is driven by SelectedObject and fills
		/// FieldList.
		/// </summary>
		public void LoadFieldList()
        {
			List<string> fieldList = null;
			switch (SelectedObject)
			{
				case "Store":
					fieldList = XmlObjectDetail.StoreList.ToList();
					break;

				case "Distributor":
					fieldList = XmlObjectDetail.DistributorList.ToList();
					break;

				case "Association":
					fieldList = XmlObjectDetail.AssociationList.ToList();
					break;

				case "Staff":
					fieldList = XmlObjectDetail.StaffList.ToList();
					break;

				case "Customer":
					fieldList = XmlObjectDetail.CustomerList.ToList();
					break;

				case "Promotion Program":
					fieldList = XmlObjectDetail.PromotionProgramList.ToList();
					break;

				case "Item":
					fieldList = XmlObjectDetail.ItemList.ToList();
					break;

				case "Stock":
					fieldList = XmlObjectDetail.StockList.ToList();
					break;

				case "Sales Order":
					fieldList = XmlObjectDetail.SalesOrderList.ToList();
					break;

				case "Purchase Order":
					fieldList = XmlObjectDetail.PurchaseOrderList.ToList();
					break;

				case "Membership":
					fieldList = XmlObjectDetail.MembershipList.ToList();
					break;

				case "Membership Level":
					fieldList = XmlObjectDetail.MembershipLevelList.ToList();
					break;

				default:
					fieldList = new List<string>();
					break;

			}

			// As above, an empty result keeps the previous FieldList.
			if (fieldList != null && fieldList.Count > 0)
			{
				this.FieldList = new BindableCollection<string>();
				foreach (string field in fieldList)
					this.FieldList.Add(field);
			}
		}

		public BindableCollection<string> ObjectList {
			get { return _ObjectList; }
			set
			{
				this._ObjectList = value;
				this.NotifyOfPropertyChange("ObjectList");
			}
		}

		public BindableCollection<string> OperatorList
		{
			get { return _OperatorList; }
			set
			{
				this._OperatorList = value;
				this.NotifyOfPropertyChange(() => this.OperatorList);
			}
		}

		public string SelectedObject
		{
			get { return _SelectedObject; }
			set
			{
				this._SelectedObject = value;
				this.NotifyOfPropertyChange(() => this.SelectedObject);
			}
		}

		public string MainSelectedObject
		{
			get { return _MainSelectedObject; }
			set
			{
				this._MainSelectedObject = value;
				this.NotifyOfPropertyChange(() => this.MainSelectedObject);
			}
		}

		public BindableCollection<string> FieldList
		{
			get { return _FieldList; }
			set
			{
				this._FieldList = value;
				this.NotifyOfPropertyChange(() => this.FieldList);
			}
		}

		public BindableCollection<string> MainFieldList
		{
			get { return _MainFieldList; }
			set
			{
				this._MainFieldList = value;
				this.NotifyOfPropertyChange(() => this.MainFieldList);
			}
		}

		public BindableCollection<RecipientVO> AvailableRecipientList
		{
			get { return _AvailableRecipientList; }
			set
			{
				this._AvailableRecipientList = value;
				this.NotifyOfPropertyChange("AvailableRecipientList");
			}
		}

		public BindableCollection<RecipientVO> SelectedRecipientList
		{
			get { return _selectedRecipientList; }
			set
			{
				this._selectedRecipientList = value;
				this.NotifyOfPropertyChange("SelectedRecipientList");
			}
		}

		public ObservableCollection<object> ConditionList
		{
			get { return _ConditionList; }
			set
			{
				this._ConditionList = value;
				this.NotifyOfPropertyChange(() => this.ConditionList);
			}
		}

		/// <summary>
		/// Each call appends one new placeholder object to ConditionList, which adds one row.
		/// </summary>
		public void AddRow(object obj)
		{
			ConditionList.Add(new object());
		}

		/// <summary>
		/// Moves the given recipients from the available list to the selected list, matching
		/// entries by Code.
		/// </summary>
		public void AddToSelectedRecipients(System.Collections.IList _list)
		{
			if (_list != null)
			{
				// The items are copied first so that the removal pass below walks this copy and
				// not the caller's list.
				System.Collections.IList removeItem = new List<RecipientVO>();
				foreach (RecipientVO item in _list)
				{
					SelectedRecipientList.Add(item);
					removeItem.Add(item);
				}

				foreach(RecipientVO item in removeItem)
				{
					// A fresh array is taken on every pass, so index i matches the live list at
					// the moment RemoveAt runs. Only the first entry with a matching Code is
					// removed. For example, moving B from [A, B, C] removes index 1 and leaves [A,
					// C].
					RecipientVO[] __tmp = AvailableRecipientList.ToArray();
					for (int i=0; i < __tmp.Length; i++)
					{
						if (item.Code.Equals(__tmp[i].Code))
						{
							AvailableRecipientList.RemoveAt(i);
							break;
						}	
					}
						
				}
				
				// The selected list is rebuilt in CodeName order and assigned as a new collection.
				// The setter then raises a change notice, so bound views switch to the new
				// instance.
				List<RecipientVO> SortedList = SelectedRecipientList.ToArray().OrderBy(x => x.CodeName).ToList();
				SelectedRecipientList = new BindableCollection<RecipientVO>();
				foreach (RecipientVO item in SortedList)
					this.SelectedRecipientList.Add(item);
			}


		}

		/// <summary>
		/// Mirror of AddToSelectedRecipients: the items return to the available list and the
		/// matching Code is removed from the selected list.
		/// </summary>
		public void RemoveFromSelectedRecipients(System.Collections.IList _list)
		{
			if (_list != null)
			{
				System.Collections.IList removeItem = new List<RecipientVO>();
				foreach (RecipientVO item in _list)
				{
					AvailableRecipientList.Add(item);
					removeItem.Add(item);
				}

				foreach (RecipientVO item in removeItem)
				{
					RecipientVO[] __tmp = SelectedRecipientList.ToArray();
					for (int i = 0; i < __tmp.Length; i++)
					{
						if (item.Code.Equals(__tmp[i].Code))
						{
							SelectedRecipientList.RemoveAt(i);
							break;
						}
					}

				}

				// Here the available list is sorted by Code, not by CodeName.
				List<RecipientVO> SortedList = AvailableRecipientList.ToArray().OrderBy(x => x.Code).ToList();
				AvailableRecipientList = new BindableCollection<RecipientVO>();
				foreach (RecipientVO item in SortedList)
					this.AvailableRecipientList.Add(item);

				
			}


		}

		/// <summary>
		/// Asks for only the first page (currentPage 0) with at most 50 customers. Each recipient
		/// pairs the customer code with the first name.
		/// </summary>
		private void LoadCustomerList()
        {
			customerSCO __sco = new customerSCO();
			__sco.maxResult = 50;
			__sco.currentPage = 0;
			ISSMCustomerService customerService = new CALDAVIOCustomerService();
			customerVO[] __customerVOs = customerService.searchCustomers(__sco);
			// A null result leaves the previous AvailableRecipientList in place.
			if (__customerVOs != null)
			{
				this.AvailableRecipientList = new BindableCollection<RecipientVO>();
				for (int i = 0; i < __customerVOs.Length; i++)
				{
					AvailableRecipientList.Add(new RecipientVO(__customerVOs[i].customerCode, __customerVOs[i].firstName));
				}
			}
		}

		/// <summary>
		/// Same paging as LoadCustomerList, but for staff, using the staff code and the full name.
		/// </summary>
		private void LoadStaffList()
        {
			UserService __sv = new UserService();
			staffSCO __sco = new staffSCO();
			__sco.maxResult = 50;
			__sco.currentPage = 0;
			staffVO[] __staffVOs = __sv.searchStaff(__sco);
			if (__staffVOs != null)
			{
				this.AvailableRecipientList = new BindableCollection<RecipientVO>();
				for (int i = 0; i < __staffVOs.Length; i++)
				{
					AvailableRecipientList.Add(new RecipientVO(__staffVOs[i].staffCode, __staffVOs[i].staffFullName));
				}
			}
		}

		/// <summary>
		/// Clears the selected recipients before reloading the available list. Content other than
		/// "Customer" or "Staff" loads nothing and keeps the old available list.
		/// </summary>
		public void SelectRecipientType(ComboBoxItem type)
        {
			this.SelectedRecipientList = new BindableCollection<RecipientVO>();
			if ("Customer".Equals(type.Content))
            {
				LoadCustomerList();
			}

			if ("Staff".Equals(type.Content))
			{
				LoadStaffList();
			}
			// The as cast gives null when Content is not a string.
			RecipientType = type.Content as string;
		}

		/// <summary>
		/// The rule's text, which the rule list shows.
		/// </summary>
		public string Description
		{
			get { return _Description; }
			set
			{
				this._Description = value;
				this.NotifyOfPropertyChange(() => this.Description);
			}
		}

		/// <summary>
		/// "Customer" or "Staff", as last chosen in the recipient type list.
		/// </summary>
		public string RecipientType
		{
			get { return _RecipientType; }
			set
			{
				this._RecipientType = value;
				this.NotifyOfPropertyChange(() => this.RecipientType);
			}
		}

		/// <summary>
		/// Adds the rule to XmlData/CRM/CustomerCareRuleData.xml under a new code, with the object
		/// of its condition, its run mode and its recipient type, and closes the tab.
		/// </summary>
		public void Save()
		{
			// Only these four values go into the rule; selected recipients and conditions are not
			// copied.
			CustomerCareRuleVO rule = new CustomerCareRuleVO();
			rule.Description = Description;
			rule.ObjectName = MainSelectedObject;
			rule.IsTimeDependent = IsTimeDependent;
			rule.RecipientType = RecipientType;
			XmlCustomerCareRule.SaveRule(rule);
			// TryClose runs after SaveRule returns, so the tab closes only once the rule has been
			// handed over.
			TryClose();
		}
	}
}
