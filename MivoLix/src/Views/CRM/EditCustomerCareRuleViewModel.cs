/*
 * Backs a tab for editing one customer-care rule: a description, the object the rule watches,
 * whether it runs on a schedule or at once, and who receives it. The constructor reads three XML
 * files from XmlData/CRM to fill the object, operator and per-object field lists, then fetches the
 * first page of customers from the customer service. Because the field lists are looked up in the
 * loaded XmlObjectDetail, that file must be read before either field-list loader runs. Recipients
 * move between an available and a selected collection, and Save builds a CustomerCareRuleVO from
 * the current screen values and hands it to XmlCustomerCareRule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Caliburn.Micro;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Views.CRM.ValueObject;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Plain properties raise change notices for binding; the methods with UI-style names are
    /// called from the view and change those properties, which then refresh the bound controls.
    /// </summary>
    public class EditCustomerCareRuleViewModel : MDITabViewBase
    {
        private CustomerCareRuleVO _selectedCustomerCareRule;
        private string _Description;
        /// <summary>
        /// Holds every object's field names from ObjectDetailData.xml; it stays null until
        /// LoadObjectDetail runs, and both field-list loaders read it.
        /// </summary>
        public XmlObjectDetail XmlObjectDetail;
        private string _FirstSelectedField;
        private bool _IsTimeDependent;
        private BindableCollection<string> _ObjectList;
        private BindableCollection<string> _OperatorList;
        private string _SelectedObject;
        private string _MainSelectedObject;
        private BindableCollection<string> _FieldList;
        private BindableCollection<string> _MainFieldList;
        private BindableCollection<RecipientVO> _AvailableRecipientList;
        private BindableCollection<RecipientVO> _selectedRecipientList;
        private ObservableCollection<object> _ConditionList;
        /// <summary>
        /// Starts at "Customer" to match InitCustomerList, which fills the recipient lists with
        /// customers when the tab opens.
        /// </summary>
        private string _RecipientType = "Customer";

        public CustomerCareRuleVO SelectedCustomerCareRule
        {
            get
            {
                return this._selectedCustomerCareRule;
            }
            set
            {
                this._selectedCustomerCareRule = value;
                // Setting this property to null raises the notice but leaves the edited fields as
                // they were.
                this.NotifyOfPropertyChange<CustomerCareRuleVO>((System.Linq.Expressions.Expression<Func<CustomerCareRuleVO>>)(() => this.SelectedCustomerCareRule));
                // The screen shows the rule picked in the list, so Save writes back what was
                // edited and not the starting text.
                if (value != null)
                {
                    this.Description = value.Description;
                    // The MainSelectedObject setter does not rebuild the field list, so
                    // LoadConditionFieldList has to follow it for the fields to match the rule's
                    // object.
                    this.MainSelectedObject = value.ObjectName;
                    this.LoadConditionFieldList();
                    this.IsTimeDependent = value.IsTimeDependent;
                    this.RecipientType = value.RecipientType;
                }
            }
        }

        /// <summary>
        /// The call goes through dynamic, so it binds when it runs: if MainView has no such method,
        /// a RuntimeBinderException is thrown here instead of a compile error.
        /// </summary>
        public void Open_AddCustomerCareRule()
        {
            ((dynamic)this.MainView).Open_AddCustomerCareRule();
        }

        public EditCustomerCareRuleViewModel()
        {
            this.Description = "Send an email to the contact two days before the contact's birthday.";
            // Order matters: ConditionList must exist before rows are added, and LoadObjectDetail
            // must run before LoadConditionFieldList, which reads XmlObjectDetail.
            this.LoadObjectList();
            this.ConditionList = new ObservableCollection<object>();
            this.LoadObjectDetail();
            this.LoadOperatorList();
            this.MainSelectedObject = "Customer";
            this.LoadConditionFieldList();
            this.FirstSelectedField = "Date Of Birth";
            this.InitCustomerList();
            this.IsTimeDependent = true;
        }

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.NotifyOfPropertyChange("Description");
            }
        }

        /// <summary>
        /// The path is relative, so it resolves against the process's working directory;
        /// FileMode.Open throws if the file is not there.
        /// </summary>
        private void LoadObjectList()
        {
            string filename = "XmlData/CRM/ObjectData.xml";
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XmlObject));
            FileStream fs = new FileStream(filename, FileMode.Open);

            XmlObject data = (XmlObject)serializer.Deserialize(fs);

            // When the file holds no entries, ObjectList is not assigned and stays null, so the
            // bound list shows nothing.
            if (data != null && data.ObjectList != null && data.ObjectList.Length > 0)
            {
                this.ObjectList = new BindableCollection<string>();
                for (int i = 0; i < data.ObjectList.Length; i++)
                {
                    this.ObjectList.Add(data.ObjectList[i]);
                }
            }
            fs.Close();
        }

        private void LoadObjectDetail()
        {
            string filename = "XmlData/CRM/ObjectDetailData.xml";
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XmlObjectDetail));
            FileStream fs = new FileStream(filename, FileMode.Open);

            // The whole file is kept in the field so that the field lists can be rebuilt for any
            // object later without reading it again.
            XmlObjectDetail = (XmlObjectDetail)serializer.Deserialize(fs);
            fs.Close();
        }

        public void LoadOperatorList()
        {
            string filename = "XmlData/CRM/OperatorData.xml";
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XmlOperator));
            FileStream fs = new FileStream(filename, FileMode.Open);

            XmlOperator data = (XmlOperator)serializer.Deserialize(fs);

            // As with the object list, an empty or missing operator list leaves OperatorList null.
            if (data != null && data.OperatorList != null && data.OperatorList.Length > 0)
            {
                this.OperatorList = new BindableCollection<string>();
                for (int i = 0; i < data.OperatorList.Length; i++)
                {
                    this.OperatorList.Add(data.OperatorList[i]);
                }
            }
            fs.Close();
        }

        public string FirstSelectedField
        {
            get
            {
                return this._FirstSelectedField;
            }
            set
            {
                this._FirstSelectedField = value;
                this.NotifyOfPropertyChange<string>((System.Linq.Expressions.Expression<Func<string>>)(() => this.FirstSelectedField));
            }
        }

        public bool IsTimeDependent
        {
            get
            {
                return this._IsTimeDependent;
            }
            set
            {
                this._IsTimeDependent = value;
                this.NotifyOfPropertyChange<bool>((System.Linq.Expressions.Expression<Func<bool>>)(() => this.IsTimeDependent));
            }
        }

        /// <summary>
        /// Two radio buttons drive the one flag: "run immediately" clears it and "time dependent"
        /// sets it.
        /// </summary>
        public void RunImmediatlyChecked()
        {
            this.IsTimeDependent = false;
        }

        public void TimeDependentChecked()
        {
            this.IsTimeDependent = true;
        }

        /// <summary>
        /// Maps the main object's display name to the matching array in XmlObjectDetail, for
        /// example "Sales Order" to SalesOrderList; the names must match the case labels exactly.
        /// </summary>
        public void LoadConditionFieldList()
        {
            List<string> list = null;
            switch (this.MainSelectedObject)
            {
                case "Store":
                    list = this.XmlObjectDetail.StoreList.ToList();
                    break;

                case "Distributor":
                    list = this.XmlObjectDetail.DistributorList.ToList();
                    break;

                case "Association":
                    list = this.XmlObjectDetail.AssociationList.ToList();
                    break;

                case "Staff":
                    list = this.XmlObjectDetail.StaffList.ToList();
                    break;

                case "Customer":
                    list = this.XmlObjectDetail.CustomerList.ToList();
                    break;

                case "Promotion Program":
                    list = this.XmlObjectDetail.PromotionProgramList.ToList();
                    break;

                case "Item":
                    list = this.XmlObjectDetail.ItemList.ToList();
                    break;

                case "Stock":
                    list = this.XmlObjectDetail.StockList.ToList();
                    break;

                case "Sales Order":
                    list = this.XmlObjectDetail.SalesOrderList.ToList();
                    break;

                case "Purchase Order":
                    list = this.XmlObjectDetail.PurchaseOrderList.ToList();
                    break;

                case "Membership":
                    list = this.XmlObjectDetail.MembershipList.ToList();
                    break;

                case "Membership Level":
                    list = this.XmlObjectDetail.MembershipLevelList.ToList();
                    break;

                // An unknown name yields an empty list, which fails the count check below, so
                // MainFieldList keeps the fields of the object chosen before.
                default:
                    list = new List<string>();
                    break;
            }

            if (list != null && list.Count > 0)
            {
                // A new collection is assigned instead of clearing the old one, so the view gets
                // one property-change notice for the whole list.
                this.MainFieldList = new BindableCollection<string>();
                foreach (string conItem in list)
                {
                    this.MainFieldList.Add(conItem);
                }
            }
        }

        /// <summary>
        /// Works like LoadConditionFieldList, but reads SelectedObject and fills FieldList, so the
        /// condition rows have their own object and field lists, kept apart from the main object's.
        /// </summary>
        public void LoadFieldList()
        {
            List<string> list = null;
            switch (this.SelectedObject)
            {
                case "Store":
                    list = this.XmlObjectDetail.StoreList.ToList();
                    break;

                case "Distributor":
                    list = this.XmlObjectDetail.DistributorList.ToList();
                    break;

                case "Association":
                    list = this.XmlObjectDetail.AssociationList.ToList();
                    break;

                case "Staff":
                    list = this.XmlObjectDetail.StaffList.ToList();
                    break;

                case "Customer":
                    list = this.XmlObjectDetail.CustomerList.ToList();
                    break;

                case "Promotion Program":
                    list = this.XmlObjectDetail.PromotionProgramList.ToList();
                    break;

                case "Item":
                    list = this.XmlObjectDetail.ItemList.ToList();
                    break;

                case "Stock":
                    list = this.XmlObjectDetail.StockList.ToList();
                    break;

                case "Sales Order":
                    list = this.XmlObjectDetail.SalesOrderList.ToList();
                    break;

                case "Purchase Order":
                    list = this.XmlObjectDetail.PurchaseOrderList.ToList();
                    break;

                case "Membership":
                    list = this.XmlObjectDetail.MembershipList.ToList();
                    break;

                case "Membership Level":
                    list = this.XmlObjectDetail.MembershipLevelList.ToList();
                    break;

                default:
                    list = new List<string>();
                    break;
            }

            // An empty result leaves the previous FieldList in place.
            if (list != null && list.Count > 0)
            {
                this.FieldList = new BindableCollection<string>();
                foreach (string conItem in list)
                {
                    this.FieldList.Add(conItem);
                }
            }
        }

        public BindableCollection<string> ObjectList
        {
            get
            {
                return this._ObjectList;
            }
            set
            {
                this._ObjectList = value;
                this.NotifyOfPropertyChange("ObjectList");
            }
        }

        public BindableCollection<string> OperatorList
        {
            get
            {
                return this._OperatorList;
            }
            set
            {
                this._OperatorList = value;
                this.NotifyOfPropertyChange<BindableCollection<string>>((System.Linq.Expressions.Expression<Func<BindableCollection<string>>>)(() => this.OperatorList));
            }
        }

        public string SelectedObject
        {
            get
            {
                return this._SelectedObject;
            }
            set
            {
                this._SelectedObject = value;
                this.NotifyOfPropertyChange<string>((System.Linq.Expressions.Expression<Func<string>>)(() => this.SelectedObject));
            }
        }

        /// <summary>
        /// Setting this does not reload MainFieldList; callers follow it with
        /// LoadConditionFieldList, as the constructor and SelectedCustomerCareRule do.
        /// </summary>
        public string MainSelectedObject
        {
            get
            {
                return this._MainSelectedObject;
            }
            set
            {
                this._MainSelectedObject = value;
                this.NotifyOfPropertyChange<string>((System.Linq.Expressions.Expression<Func<string>>)(() => this.MainSelectedObject));
            }
        }

        public BindableCollection<string> FieldList
        {
            get
            {
                return this._FieldList;
            }
            set
            {
                this._FieldList = value;
                this.NotifyOfPropertyChange<BindableCollection<string>>((System.Linq.Expressions.Expression<Func<BindableCollection<string>>>)(() => this.FieldList));
            }
        }

        public BindableCollection<string> MainFieldList
        {
            get
            {
                return this._MainFieldList;
            }
            set
            {
                this._MainFieldList = value;
                this.NotifyOfPropertyChange<BindableCollection<string>>((System.Linq.Expressions.Expression<Func<BindableCollection<string>>>)(() => this.MainFieldList));
            }
        }

        public BindableCollection<RecipientVO> AvailableRecipientList
        {
            get
            {
                return this._AvailableRecipientList;
            }
            set
            {
                this._AvailableRecipientList = value;
                this.NotifyOfPropertyChange("AvailableRecipientList");
            }
        }

        public BindableCollection<RecipientVO> SelectedRecipientList
        {
            get
            {
                return this._selectedRecipientList;
            }
            set
            {
                this._selectedRecipientList = value;
                this.NotifyOfPropertyChange("SelectedRecipientList");
            }
        }

        public ObservableCollection<object> ConditionList
        {
            get
            {
                return this._ConditionList;
            }
            set
            {
                this._ConditionList = value;
                this.NotifyOfPropertyChange<ObservableCollection<object>>((System.Linq.Expressions.Expression<Func<ObservableCollection<object>>>)(() => this.ConditionList));
            }
        }

        /// <summary>
        /// Each call appends one blank placeholder row to ConditionList; the constructor starts
        /// that list empty.
        /// </summary>
        public void AddRow(object obj)
        {
           this.ConditionList.Add(new object());
        }

        /// <summary>
        /// Moves the given recipients from available to selected; the argument is read as
        /// RecipientVO items, and a null list does nothing.
        /// </summary>
        public void AddToSelectedRecipients(IList _list)
        {
            if (_list != null)
            {
                // The moved items are gathered first so that the removal pass below works from its
                // own list.
                IList fullList = new List<RecipientVO>();
                foreach (RecipientVO item in _list)
                {
                    SelectedRecipientList.Add(item);
                    fullList.Add(item);
                }

                // Removes at most one available entry per moved item, the first one with an equal
                // Code; the array snapshot is taken again on each pass because RemoveAt shifts the
                // indexes.
                foreach (RecipientVO item in fullList)
                {
                    RecipientVO[] vos = AvailableRecipientList.ToArray();
                    for (int i = 0; i < vos.Length; i++)
                    {
                        if (item.Code.Equals(vos[i].Code))
                        {
                            AvailableRecipientList.RemoveAt(i);
                            break;
                        }
                    }
                }
                // The selected list is rebuilt in CodeName order and assigned as a new collection;
                // for example, adding CodeName "B" to a list of "A" and "C" gives "A", "B", "C".
                List<RecipientVO> sortedRecipients = SelectedRecipientList.ToArray().OrderBy(x => x.CodeName).ToList();
                SelectedRecipientList = new BindableCollection<RecipientVO>();
                foreach (RecipientVO item in sortedRecipients)
                {
                    this.SelectedRecipientList.Add(item);
                }
            }
        }

        /// <summary>
        /// The reverse of AddToSelectedRecipients: items go back to the available list and the
        /// first selected entry with each Code is removed.
        /// </summary>
        public void RemoveFromSelectedRecipients(IList _list)
        {
            if (_list != null)
            {
                IList fullList = new List<RecipientVO>();
                foreach (RecipientVO item in _list)
                {
                    AvailableRecipientList.Add(item);
                    fullList.Add(item);
                }

                foreach (RecipientVO item in fullList)
                {
                    RecipientVO[] vos = SelectedRecipientList.ToArray();
                    for (int i = 0; i < vos.Length; i++)
                    {
                        if (item.Code.Equals(vos[i].Code))
                        {
                            SelectedRecipientList.RemoveAt(i);
                            break;
                        }
                    }
                }
                // The available list is re-sorted by Code, not by CodeName, and replaced as a new
                // collection.
                List<RecipientVO> sortedRecipients = AvailableRecipientList.ToArray().OrderBy(x => x.Code).ToList();
                AvailableRecipientList = new BindableCollection<RecipientVO>();
                foreach (RecipientVO item in sortedRecipients)
                {
                    this.AvailableRecipientList.Add(item);
                }
            }
        }

        /// <summary>
        /// Asks for page 0 with at most 50 customers, so only that first page can be offered as
        /// recipients.
        /// </summary>
        private void LoadCustomerList()
        {
            ISSMCustomerService customerService = new CALDAVIOCustomerService();
            customerSCO _customerSCO = new customerSCO();
            _customerSCO.maxResult = 50;
            _customerSCO.currentPage = 0;
            customerVO[] vos = customerService.searchCustomers(_customerSCO);
            // A null reply leaves AvailableRecipientList as it was; otherwise it is replaced, with
            // each customer's first name shown as the name.
            if (vos != null)
            {
                AvailableRecipientList = new BindableCollection<RecipientVO>();
                for (int i = 0; i < vos.Length; i++)
                {
                    this.AvailableRecipientList.Add(new RecipientVO(vos[i].customerCode, vos[i].firstName));
                }
            }
        }

        /// <summary>
        /// Same paging as LoadCustomerList, but for staff, with each staff member's full name
        /// shown.
        /// </summary>
        private void LoadStaffList()
        {
            IUserService userService = new UserService();
            staffSCO _staffSCO = new staffSCO();
            _staffSCO.maxResult = 50;
            _staffSCO.currentPage = 0;
            staffVO[] vos = userService.searchStaff(_staffSCO);
            if (vos != null)
            {
                AvailableRecipientList = new BindableCollection<RecipientVO>();
                for (int i = 0; i < vos.Length; i++)
                {
                    this.AvailableRecipientList.Add(new RecipientVO(vos[i].staffCode, vos[i].staffFullName));
                }
            }
        }

        public void SelectRecipientType(ComboBoxItem type)
        {
            // Switching type empties the selected recipients before the available list is
            // reloaded, so customers and staff are never selected together.
            this.SelectedRecipientList = new BindableCollection<RecipientVO>();
            if ("Customer".Equals(type.Content))
            {
                this.LoadCustomerList();
            }
            // Content that is neither "Customer" nor "Staff" reloads nothing and leaves the
            // available list as it was.
            if ("Staff".Equals(type.Content))
            {
                this.LoadStaffList();
            }
            // The as cast gives null when the item's Content is not a string, and that null
            // becomes RecipientType.
            this.RecipientType = type.Content as string;
        }

        /// <summary>
        /// "Customer" or "Staff": the recipients the rule goes to. The screen starts on customers.
        /// </summary>
        public string RecipientType
        {
            get
            {
                return this._RecipientType;
            }
            set
            {
                this._RecipientType = value;
                this.NotifyOfPropertyChange("RecipientType");
            }
        }

        /// <summary>
        /// Writes the rule back to XmlData/CRM/CustomerCareRuleData.xml in place of the rule picked
        /// in the list (a new code when none was picked), and closes the tab.
        /// </summary>
        public void Save()
        {
            // A fresh object is built instead of editing SelectedCustomerCareRule, so the rule
            // picked in the list is only changed through SaveRule.
            CustomerCareRuleVO rule = new CustomerCareRuleVO();
            if (this.SelectedCustomerCareRule != null)
            {
                // With no rule picked, Code keeps the value a new CustomerCareRuleVO starts with.
                rule.Code = this.SelectedCustomerCareRule.Code;
            }
            rule.Description = this.Description;
            rule.ObjectName = this.MainSelectedObject;
            rule.IsTimeDependent = this.IsTimeDependent;
            rule.RecipientType = this.RecipientType;
            XmlCustomerCareRule.SaveRule(rule);
            // TryClose runs right after SaveRule returns; if SaveRule throws, the tab stays open.
            this.TryClose();
        }

        /// <summary>
        /// Fills both lists from one service call on opening: with five customers, indexes 0, 2 and
        /// 4 go to available and 1 and 3 to selected.
        /// </summary>
        private void InitCustomerList()
        {
            ISSMCustomerService customerService = new CALDAVIOCustomerService();
            customerSCO _customerSCO = new customerSCO();
            _customerSCO.maxResult = 50;
            _customerSCO.currentPage = 0;
            customerVO[] vos = customerService.searchCustomers(_customerSCO);

            // When the service returns null, both lists stay null, and the add and remove methods
            // would then fail on them.
            if (vos != null)
            {
                AvailableRecipientList = new BindableCollection<RecipientVO>();
                SelectedRecipientList = new BindableCollection<RecipientVO>();
                for (int i = 0; i < vos.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        this.AvailableRecipientList.Add(new RecipientVO(vos[i].customerCode, vos[i].firstName));
                    }
                    else
                    {
                        this.SelectedRecipientList.Add(new RecipientVO(vos[i].customerCode, vos[i].firstName));
                    }
                }
            }
        }
    }
}
