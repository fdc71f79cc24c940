/*
 * Shows customer care rules and a list of object names for a CRM tab, reading both from XML files
 * when the view model is constructed. Each loader deserializes its file with XmlSerializer and
 * copies the array into a bindable collection, and the properties raise change notifications so
 * the bound view refreshes. Choosing a rule passes it to the edit tab and brings that tab to the
 * front.
 */
using System;
using BriviRen.ServicesInterface.MDITab;
using Caliburn.Micro;
using MivoLix.Models;
using System.Xml.Serialization;
using System.IO;
using MivoLix.Views.CRM.ValueObject;

namespace MivoLix.Views.CRM
{
    public class ListCustomerCareRuleViewModel : MDITabViewBase
    {
        private BindableCollection<CustomerCareRuleVO> _customerCareRuleList;
        private BindableCollection<string> _ObjectList;
        private CustomerCareRuleVO _SelectedCustomerCareRule;
        private string xmlObjectListPath = "XmlData/CRM/ObjectData.xml";

        public ListCustomerCareRuleViewModel()
        {
            // Both loads run in the constructor, so a missing or unreadable file throws here and
            // the view model is not created.
            LoadDataGrid();
            LoadObjectList();
        }

        #region Action
        public void Open_AddCustomerCareRule()
        {
            MainView.Open_AddCustomerCareRule();
        }

        public void Open_EditCustomerCareRule()
        {
            MainView.Open_EditCustomerCareRule();
        }

        #endregion

        #region function
        private void LoadDataGrid()
        {
            string filePath = @"XmlData/CRM/CustomerCareRuleData.xml";

            XmlSerializer reader = new XmlSerializer(typeof(XmlCustomerCareRule));
            FileStream file = new FileStream(filePath, System.IO.FileMode.Open);
            XmlCustomerCareRule data = (XmlCustomerCareRule)reader.Deserialize(file);

            // If the file holds no rules, the property is not set; since only the constructor
            // calls this, CustomerCareRuleList then stays null.
            if (data != null && data.CustomerCareRuleList != null && data.CustomerCareRuleList.Length > 0)
            {
                // Setting the property first raises one change notification for the new
                // collection; the following Adds notify through the collection itself.
                CustomerCareRuleList = new BindableCollection<CustomerCareRuleVO>();
                for (int i = 0; i < data.CustomerCareRuleList.Length; i++)
                {
                    CustomerCareRuleList.Add(data.CustomerCareRuleList[i]);
                }
            }
            file.Close();
        }

        private void LoadObjectList()
        {
            XmlSerializer reader = new XmlSerializer(typeof(XmlObject));
            FileStream file = new FileStream(xmlObjectListPath, System.IO.FileMode.Open);
            XmlObject data = (XmlObject)reader.Deserialize(file);

            // As with the rules, an empty or absent list leaves ObjectList null.
            if (data != null && data.ObjectList != null && data.ObjectList.Length > 0)
            {
                ObjectList = new BindableCollection<string>();

                for (int i = 0; i < data.ObjectList.Length; i++)
                {
                    ObjectList.Add(data.ObjectList[i]);
                }
            }
            file.Close();
        }
        #endregion

        #region properties
        public BindableCollection<CustomerCareRuleVO> CustomerCareRuleList
        {
            get { return _customerCareRuleList; }
            set 
            { 
                _customerCareRuleList = value;
                NotifyOfPropertyChange("CustomerCareRuleList");
            }
        }
        public BindableCollection<string> ObjectList
        {
            get { return _ObjectList; }
            set
            {
                _ObjectList = value;
                NotifyOfPropertyChange("ObjectList");
            }
        }
        public CustomerCareRuleVO SelectedCustomerCareRule
        {
            get
            {
                return _SelectedCustomerCareRule;
            }
            set
            {
                _SelectedCustomerCareRule = value;
                // The lambda form reports the same property name as the string form used in the
                // other setters.
                NotifyOfPropertyChange(() => SelectedCustomerCareRule);
            }
        }
        
        #endregion

        #region event
        public void OnSelectedCustomerCareRule()
        {
            // An existing edit tab is reused, so only one edit view is opened; a new one is
            // created only when none is found.
            EditCustomerCareRuleViewModel vm = MainView.GetMDIView<EditCustomerCareRuleViewModel>();
            if (vm == null)
            {
                vm = MainView.DisplayMDIView<EditCustomerCareRuleViewModel>("EditCustomerCareRule");
            }
            // The selection is assigned before activation, so the tab already holds the chosen
            // rule when it is shown.
            vm.SelectedCustomerCareRule = SelectedCustomerCareRule;
            MainView.ActivateItem(vm);
        }
        #endregion
    }
}
