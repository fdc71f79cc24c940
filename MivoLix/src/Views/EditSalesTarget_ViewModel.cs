/*
 * Backs an edit screen for one sales target (a ChildGoal) whose data lives in XML files:
 * ChildGoal.xml holds every goal, and GoalMetric.xml holds the metric names and their amount
 * types. The constructor checks permissions and fills the lookup lists: localized quarters and
 * fiscal years, candidate parent goals, metric names, owners and managers. Once Cg_ChildGoal is
 * set, LoadChildGoals reloads the goal file into list_ChildGoal, records the goal's current parent
 * and child IDs, picks the amount boxes and fills the child grid and its page list. Grid removals,
 * period picks and amount edits stay in memory until Save. Save folds them into list_ChildGoal,
 * rewrites the parent and child links, serializes the whole list over ChildGoal.xml and refreshes
 * an open sales target list. Because list_ChildGoal, Cg_ChildGoal and the old parent ID are shared
 * between these steps, Save relies on LoadChildGoals having run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MivoLix.Views.Goal.Class;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Linq;
using System.Windows.Data;
using BriviRen.DBEntity;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.Services.UserServices;
using BriviRen.Services.LocalService;
using MivoLix.Models.Sales;

namespace MivoLix.Views
{
    public class EditSalesTarget_ViewModel : MDITabViewBase<IUserService>
    {
        /// <summary>
        /// Rows of the child grid, filled by LoadChildGoals from the edited goal's ChildID list and
        /// trimmed by RemoveItems; Save compares its IDs with Cg_ChildGoal.ChildID to find which
        /// children were dropped.
        /// </summary>
        private ObservableCollection<ChildGoal> _childGoals = new BindableCollection<ChildGoal>();
        public ObservableCollection<ChildGoal> ChildGoals
        {
            get
            {
                return _childGoals;
            }
            set
            {
                _childGoals = value;
                NotifyOfPropertyChange(() => ChildGoals);
            }
        }

        /// <summary>
        /// Grid row the user last acted on; ItemChecked and ItemUnchecked match rows by its ID, so
        /// it must be set before either runs.
        /// </summary>
        private ChildGoal _selectedChildGoal;
        public ChildGoal SelectedChildGoal
        {
            get { return _selectedChildGoal; }
            set
            {
                _selectedChildGoal = value;
                NotifyOfPropertyChange(() => SelectedChildGoal);
            }
        }

        /// <summary>
        /// Every goal read from ChildGoal.xml at construction, offered as a parent; Save uses only
        /// the chosen entry's ID and Name, so it need not be the same instance as the entry in
        /// list_ChildGoal.
        /// </summary>
        private BindableCollection<ChildGoal> _parentGoalsList;
        public BindableCollection<ChildGoal> ParentGoalsList
        {
            get { return _parentGoalsList; }
            set
            {
                _parentGoalsList = value;
                NotifyOfPropertyChange(() => ParentGoalsList);
            }
        }
        private ChildGoal selectedParentGoal;
        public ChildGoal SelectedParentGoal
        {
            get { return selectedParentGoal; }
            set
            {
                selectedParentGoal = value;
                NotifyOfPropertyChange(() => SelectedParentGoal);
            }
        }
        /// <summary>
        /// Metric names in the order GoalMetric.xml lists them; InitAmountDataType later finds the
        /// chosen name's AmountDataType in the same file.
        /// </summary>
        private BindableCollection<string> _goalMetricsList;
        public BindableCollection<string> GoalMetricsList
        {
            get { return _goalMetricsList; }
            set
            {
                _goalMetricsList = value;
                NotifyOfPropertyChange(() => GoalMetricsList);
            }
        }
        /// <summary>
        /// These two lists have plain auto-properties, so their Refresh methods raise the change
        /// notification themselves.
        /// </summary>
        public ObservableCollection<Person> LstGoalOwner { get; set; }
        public Person SelectedGoalOwner { get; set; }
        public ObservableCollection<Person> LstManager { get; set; }
        public Person SelectedManager { get; set; }

        /// <summary>
        /// The two period flags are kept opposite by rdCustomPeriodChecked and
        /// rdFiscalPeriodChecked; the constructor starts in fiscal mode.
        /// </summary>
        private bool _isFiscalPeriod;
        public bool isFiscalPeriod
        {
            get { return _isFiscalPeriod; }
            set
            {
                _isFiscalPeriod = value;
                NotifyOfPropertyChange(() => isFiscalPeriod);
            }
        }
        private bool _isCustomPeriod;
        public bool isCustomPeriod
        {
            get { return _isCustomPeriod; }
            set
            {
                _isCustomPeriod = value;
                NotifyOfPropertyChange(() => isCustomPeriod);
            }
        }
        /// <summary>
        /// Set to the UTC time at which the view model was built.
        /// </summary>
        public DateTime LastRollupDate { get; set; }
        /// <summary>
        /// Relative path, resolved against the process's current directory by both FileStream and
        /// XDocument.Load.
        /// </summary>
        private string xmlGoalMetricPath = @"XmlData/Goal/GoalMetric.xml";
        /// <summary>
        /// Order matters here: each owner and manager collection is created before its Refresh
        /// call, because both Refresh methods begin by clearing the existing collection.
        /// </summary>
        public EditSalesTarget_ViewModel()
        {
            isFiscalPeriod = true;
            isCustomPeriod = false;
            Authorize();
            LoadData();
            LoadParentGoalsList();
            LoadGoalMetricsList();
            LstGoalOwner = new ObservableCollection<Person>();
            RefreshLstGoalOwner();
            LstManager = new ObservableCollection<Person>();
            RefreshLstManager();
            LastRollupDate = DateTime.UtcNow;
        }
        /// <summary>
        /// Plain auto-properties with no notification, so they take effect only because Authorize
        /// sets them in the constructor, before any binding reads them.
        /// </summary>
        public bool CanAdd { get; set; }
        public bool CanViewList { get; set; }
        private void Authorize()
        {
            CanAdd = securityService.Authorize(ListOperationName_New.A_Sales_Target);
            CanViewList = securityService.Authorize(ListOperationName_New.V_Sales_Target_L);
        }
        /// <summary>
        /// Working copy of every goal in ChildGoal.xml; each LoadFile call replaces it with a fresh
        /// list, and Save serializes it back as the whole file.
        /// </summary>
        private List<ChildGoal> list_ChildGoal;
        public void LoadGoalMetricsList()
        {
            FileStream sr = new FileStream(xmlGoalMetricPath, FileMode.Open);
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(GoalMetricList));
                // The list is created before deserializing, so if reading fails the metric combo
                // is bound to an empty list rather than null.
                GoalMetricsList = new BindableCollection<string>();
                GoalMetricList goalMetricList = (GoalMetricList)xs.Deserialize(sr);
                // A file with no metric entries leaves the list empty instead of failing.
                if (goalMetricList.ListGoalMetric != null && goalMetricList.ListGoalMetric.Count > 0)
                {
                    foreach (GoalMetric item in goalMetricList.ListGoalMetric)
                    {
                        GoalMetricsList.Add(item.Name);
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString(), "General");
            }
        }
        /// <summary>
        /// The goal being edited. It must be set before LoadChildGoals,
        /// cbbFiscalPeriod_Year_OnSelectionChanged, InitAmountDataType or Save, since all of them
        /// dereference it.
        /// </summary>
        ChildGoal cg_ChildGoal;
        public ChildGoal Cg_ChildGoal
        {
            get
            {
                return cg_ChildGoal;
            }
            set
            {
                cg_ChildGoal = value;
                NotifyOfPropertyChange(() => Cg_ChildGoal);
            }
        }
        /// <summary>
        /// Reads every goal into a new list_ChildGoal. Any earlier in-memory state is discarded, so
        /// a second call drops edits that have not been saved.
        /// </summary>
        public void LoadFile()
        {
            try
            {
                ChildGoalList items = null;
                XmlSerializer xs = new XmlSerializer(typeof(ChildGoalList));
                // OpenOrCreate creates an empty file when none exists; that file then fails to
                // deserialize and is handled below.
                FileStream sr = new FileStream(string.Format(@"XmlData/Goal/ChildGoal.xml"), FileMode.OpenOrCreate);
                list_ChildGoal = new List<ChildGoal>();
                // A file that cannot be deserialized (empty or malformed) is treated as holding no
                // goals, so list_ChildGoal ends up empty rather than null.
                try
                {
                    items = (ChildGoalList)xs.Deserialize(sr);
                }
                catch
                {
                    items = null;
                }
                if (items != null)
                {
                    list_ChildGoal.AddRange(items.ListChildGoal);
                }
                else
                {
                    items = new ChildGoalList();
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString(), "General");
            }
        }

        /// <summary>
        /// Loads the goal file and exposes every goal as a possible parent, including the goal
        /// being edited, since the list is not filtered.
        /// </summary>
        protected void LoadParentGoalsList()
        {
            LoadFile();
            ParentGoalsList = new BindableCollection<ChildGoal>();
            foreach (ChildGoal child in list_ChildGoal)
            {
                ParentGoalsList.Add(child);
            }
        }
        /// <summary>
        /// Clears the old collection and then replaces it with a new one; the explicit notification
        /// is what makes the view rebind to the new instance. Each staff_tbl row returned by the
        /// local user service is wrapped in a Person, and a null or empty result leaves the list
        /// empty.
        /// </summary>
        protected void RefreshLstGoalOwner()
        {
            LstGoalOwner.Clear();
            var staffs = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>().GetAllStaff(); 
            LstGoalOwner = new BindableCollection<Person>();
            if (staffs != null && staffs.Count() > 0)
            {
                foreach (staff_tbl staff in staffs)
                {
                    Person person = new Person(staff);
                    LstGoalOwner.Add(person);
                }
            }
            NotifyOfPropertyChange(() => LstGoalOwner);
        }
        /// <summary>
        /// Unlike the owner list, the manager list is filled in place by PoSHelper, so the
        /// collection bound at construction stays the same instance.
        /// </summary>
        protected void RefreshLstManager()
        {
            LstManager.Clear();
            var condition = string.Format("@staff_code@{0}@staff_name@", PoSHelper.SEPARATOR);
            PoSHelper.GetListStaffByPosition("2", LstManager, condition, ToStringProperty.Code);
            NotifyOfPropertyChange(() => LstManager);
        }
        /// <summary>
        /// Pagination
        /// </summary>
        private int pageSelected = 1;

        /// <summary>
        /// Source list that GoPage slices a page from.
        /// </summary>
        private List<ChildGoal> childs = new List<ChildGoal>();
        /// <summary>
        /// MAX_RECORD counts grid rows and MAX_PAGE is that count divided by Constants.MAX_RECORD,
        /// rounded up; both are recomputed by LoadChildGoals and after each removal in RemoveItems.
        /// </summary>
        int MAX_RECORD;
        int MAX_PAGE;
        BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get
            {
                return _pageItemsList;
            }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }
        /// <summary>
        /// Each change re-raises all four Can* properties. Caliburn.Micro uses those as guards for
        /// the navigation methods of the same names, so the buttons enable or disable as the page
        /// moves.
        /// </summary>
        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }
        /// <summary>
        /// Cg_ChildGoal must already be set. This method reloads the goal file, copies the goal's
        /// owner name into SelectedGoalOwner, snapshots the current parent and child IDs for Save,
        /// and sets up the amount boxes. It then fills the grid with the goals whose ID appears in
        /// ChildID, in ChildID order, and rebuilds the page numbers.
        /// </summary>
        public void LoadChildGoals()
        {
            LoadFile();
            ChildGoals = new ObservableCollection<ChildGoal>();
            // Creates a placeholder owner when none is selected, so the owner name can be assigned
            // next.
            if (SelectedGoalOwner == null)
            {
                SelectedGoalOwner = new Person(ToStringProperty.Name);
            }
            SelectedGoalOwner.Name = Cg_ChildGoal.GoalOwner;
            // These snapshots let Save tell whether the parent changed. old_childID refers to the
            // same list object as Cg_ChildGoal.ChildID, not a copy, so later removals show through
            // it.
            str_oldParent = Cg_ChildGoal.ParentID;
            old_childID = Cg_ChildGoal.ChildID;
            InitAmountDataType();
            // A child ID with no matching goal in the file is skipped; an ID that matches several
            // entries adds each of them.
            foreach (string child in Cg_ChildGoal.ChildID)
            {
                foreach (ChildGoal item in list_ChildGoal)
                {
                    if (item.ID.Equals(child))
                    {
                        ChildGoals.Add(item);
                    }
                }
            }
            MAX_RECORD = ChildGoals.Count();
            // Ceiling division. With a page size of 10, 25 rows give 25 % 10 = 5, which is
            // non-zero, so 2 + 1 = 3 pages; 20 rows give exactly 2 pages; 0 rows give 0 pages.
            MAX_PAGE = ((MAX_RECORD % Constants.MAX_RECORD) != 0) ? (MAX_RECORD / Constants.MAX_RECORD + 1) : (MAX_RECORD / Constants.MAX_RECORD);
            _pageItemsList = new BindableCollection<int>();
            for (int i = 1; i <= MAX_PAGE; i++)
            {
                PageItemsList.Add(i);
            }
            // With no rows there are no pages, and PageSelected keeps its previous value.
            if (MAX_PAGE >= 1)
            {
                PageSelected = 1;
            }
        }
        /// <summary>
        /// First and Previous share one guard: any page after the first can move back.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }
        public bool CanGoNext
        {
            get
            {
                // Next and Last share this guard. With MAX_PAGE = 3, page 2 can move on but page 3
                // cannot; a single page, or page 0 after every row is removed, disables both.
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }
        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
        }
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
        }
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
        }
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
        }

        /// <summary>
        /// Shows the rows of the selected page taken from childs. For page 3 with a page size of
        /// 10, it skips 20 rows and takes up to 10; a short last page simply yields fewer rows.
        /// </summary>
        public void GoPage()
        {
            IEnumerable<ChildGoal> listChildGoal = childs.Skip(Constants.MAX_RECORD * (pageSelected - 1)).Take(Constants.MAX_RECORD);
            ChildGoals.Clear();
            foreach (ChildGoal goal in listChildGoal)
            {
                ChildGoals.Add(goal);
            }
        }
        /// <summary>
        /// Builds the tab title and the quarter and fiscal-year choices from the "Language"
        /// XmlDataProvider in application resources.
        /// </summary>
        public void LoadData()
        {
            XmlDataProvider languageData = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("SalesTargetEdit_Title");

            // The quarter entries are localized text, and cbbFiscalPeriod_Year_OnSelectionChanged
            // compares FiscalPeriod against these same tags, so both must come from the same
            // language resource.
            FiscalPeriodList = new ObservableCollection<string>();
            string q1 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter1");
            FiscalPeriodList.Add(q1);
            string q2 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter2");
            FiscalPeriodList.Add(q2);
            string q3 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter3");
            FiscalPeriodList.Add(q3);
            string q4 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter4");
            FiscalPeriodList.Add(q4);

            // Six fixed fiscal-year entries, each looked up by its own tag.
            FiscalYearList = new ObservableCollection<String>();
            string fy2010 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2010");
            FiscalYearList.Add(fy2010);
            string fy2011 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2011");
            FiscalYearList.Add(fy2011);
            string fy2012 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2012");
            FiscalYearList.Add(fy2012);
            string fy2013 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2013");
            FiscalYearList.Add(fy2013);
            string fy2014 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2014");
            FiscalYearList.Add(fy2014);
            string fy2015 = LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("FY2015");
            FiscalYearList.Add(fy2015);
        }
        private ObservableCollection<string> _fiscalPeriodList;
        public ObservableCollection<string> FiscalPeriodList
        {
            get
            {
                return _fiscalPeriodList;
            }
            set
            {
                _fiscalPeriodList = value;
                NotifyOfPropertyChange("FiscalPeriodList");
            }
        }
        private ObservableCollection<string> _fiscalYearList;
        public ObservableCollection<string> FiscalYearList
        {
            get
            {
                return _fiscalYearList;
            }
            set
            {
                _fiscalYearList = value;
                NotifyOfPropertyChange("FiscalYearList");
            }
        }
        /// <summary>
        /// Derives the From and To dates of the edited goal from its fiscal year and quarter, using
        /// calendar quarters.
        /// </summary>
        public void cbbFiscalPeriod_Year_OnSelectionChanged()
        {
            XmlDataProvider languageData = (XmlDataProvider)Application.Current.Resources["Language"];
            string Fiscal = "";
            // Removes the "FY" prefix and parses the rest as the year, e.g. "FY2013" becomes 2013;
            // any other leftover text makes int.Parse throw.
            Fiscal = Cg_ChildGoal.FiscalYear.Replace("FY", "");
            // With FiscalPeriod equal to the localized Quarter2 text and year 2013, the steps
            // below give From = 1 April 2013 and To = 30 June 2013.
            if (Cg_ChildGoal.FiscalPeriod.Equals(LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter1")))
            {
                Cg_ChildGoal.From = new DateTime(int.Parse(Fiscal), 1, 1);
                Cg_ChildGoal.To = new DateTime(int.Parse(Fiscal), 3, 31);
            }
            else if (Cg_ChildGoal.FiscalPeriod.Equals(LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter2")))
            {
                Cg_ChildGoal.From = new DateTime(int.Parse(Fiscal), 4, 1);
                Cg_ChildGoal.To = new DateTime(int.Parse(Fiscal), 6, 30);
            }
            else if (Cg_ChildGoal.FiscalPeriod.Equals(LanguageDOM.GetLanguageInstance(languageData).GetLanguageByTagName("Quarter3")))
            {
                Cg_ChildGoal.From = new DateTime(int.Parse(Fiscal), 7, 1);
                Cg_ChildGoal.To = new DateTime(int.Parse(Fiscal), 9, 30);
            }
            else
            {
                // Any period that matches none of the first three quarter texts is treated as the
                // fourth quarter, October 1 to December 31.
                Cg_ChildGoal.From = new DateTime(int.Parse(Fiscal), 10, 1);
                Cg_ChildGoal.To = new DateTime(int.Parse(Fiscal), 12, 31);
            }
        }
        /// <summary>
        /// Handle event Checked All; Unchecked All
        /// </summary>
        bool isCheckAll = false;
        /// <summary>
        /// Check-all and uncheck-all set every grid row and record the mode in isCheckAll, which
        /// ItemChecked and ItemUnchecked consult.
        /// </summary>
        public void ckbChildGoal_Checked()
        {
            isCheckAll = true;
            for (int i = 0; i < _childGoals.Count(); i++)
            {
                _childGoals[i].IsChecked = true;
            }
        }
        public void ckbChildGoal_UnChecked()
        {
            isCheckAll = false;
            for (int i = 0; i < _childGoals.Count(); i++)
            {
                _childGoals[i].IsChecked = false;
            }
        }
        public void rdCustomPeriodChecked()
        {
            isCustomPeriod = true;
            isFiscalPeriod = false;
        }
        public void rdFiscalPeriodChecked()
        {
            isCustomPeriod = false;
            isFiscalPeriod = true;
        }

        /// <summary>
        /// Returns at once in check-all mode. Otherwise it marks the first grid row whose ID equals
        /// SelectedChildGoal's ID.
        /// </summary>
        public void ItemChecked()
        {
            if (isCheckAll)
            {
                return;
            }
            for (int i = 0; i < ChildGoals.Count; i++)
            {
                if (ChildGoals[i].ID == SelectedChildGoal.ID)
                {
                    ChildGoals[i].IsChecked = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Acts only in check-all mode, clearing the first grid row whose ID equals
        /// SelectedChildGoal's ID.
        /// </summary>
        public void ItemUnchecked()
        {
            if (!isCheckAll)
            {
                return;
            }
            for (int i = 0; i < ChildGoals.Count; i++)
            {
                if (ChildGoals[i].ID == SelectedChildGoal.ID)
                {
                    ChildGoals[i].IsChecked = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Removes every checked row from the grid only; the file and Cg_ChildGoal.ChildID are
        /// untouched until Save notices that the counts differ.
        /// </summary>
        public void RemoveItems()
        {
            for (int i = 0; i < ChildGoals.Count; i++)
            {
                if (ChildGoals[i].IsChecked)
                {
                    ChildGoals.Remove(ChildGoals[i]);
                    // Steps back so the row that shifted into slot i is examined too. For rows [A,
                    // B, C] with B and C checked, removing B moves C into slot 1, which is checked
                    // on the next pass.
                    i--;
                    //Pagination
                    MAX_RECORD = ChildGoals.Count();
                    // The page count is recomputed after each removal, using the same ceiling
                    // division as LoadChildGoals, and the view returns to page 1.
                    MAX_PAGE = ((MAX_RECORD % Constants.MAX_RECORD) != 0) ? (MAX_RECORD / Constants.MAX_RECORD + 1) : (MAX_RECORD / Constants.MAX_RECORD);
                    PageItemsList = new BindableCollection<int>();
                    for (int pageIndex = 1; pageIndex <= MAX_PAGE; pageIndex++)
                    {
                        PageItemsList.Add(pageIndex);
                    }
                    if (1 <= MAX_PAGE)
                    {
                        PageSelected = 1;
                    }
                    else
                    {
                        // When the last row is gone there are no pages, and PageSelected becomes
                        // 0, which disables all four navigation guards.
                        PageSelected = 0;
                    }
                }
            }
        }
        string str_oldParent;
        List<string> old_childID;
        public void GoalMetricSelectionChanged()
        {
            InitAmountDataType();
        }
        /// <summary>
        /// Finds the selected metric in GoalMetric.xml by its Name attribute and reads its
        /// AmountDataType element. It enables exactly one pair of amount boxes, copies the goal's
        /// Target and StretchTarget into that pair and blanks the other two pairs. An empty metric
        /// or a name not in the file leaves the boxes as they were.
        /// </summary>
        protected void InitAmountDataType()
        {
            if (string.IsNullOrEmpty(Cg_ChildGoal.GoalMetric))
            {
                return;
            }
            XElement dataType = null;
            // Reloads the file on each call, so edits to GoalMetric.xml show up without rebuilding
            // the list; the first matching entry wins.
            dataType = (from g in XDocument.Load(xmlGoalMetricPath).Descendants("GoalMetric")
                        where (g.Attribute("Name").Value.Equals(Cg_ChildGoal.GoalMetric))
                        select g).FirstOrDefault();
            if (dataType == null)
            {
                return;
            }
            switch (dataType.Element("AmountDataType").Value)
            {
                case "Integer":
                    this.moneyIsEnabled = false;
                    this.TargetMoney = "";
                    this.StretchTargetMoney = "";
                    this.integerIsEnabled = true;
                    this.TargetInteger = Cg_ChildGoal.Target;
                    this.StretchTargetInteger = Cg_ChildGoal.StretchTarget;
                    this.decimalIsEnabled = false;
                    this.TargetDecimal = "";
                    this.StretchTargetDecimal = "";
                    break;
                case "Decimal":
                    this.moneyIsEnabled = false;
                    this.TargetMoney = "";
                    this.StretchTargetMoney = "";
                    this.integerIsEnabled = false;
                    this.TargetInteger = "";
                    this.StretchTargetInteger = "";
                    this.decimalIsEnabled = true;
                    this.TargetDecimal = Cg_ChildGoal.Target;
                    this.StretchTargetDecimal = Cg_ChildGoal.StretchTarget;
                    break;
                // "Money" and any unrecognized type share the money boxes.
                case "Money":
                default:
                    this.moneyIsEnabled = true;
                    this.TargetMoney = Cg_ChildGoal.Target;
                    this.StretchTargetMoney = Cg_ChildGoal.StretchTarget;
                    this.integerIsEnabled = false;
                    this.TargetInteger = "";
                    this.StretchTargetInteger = "";
                    this.decimalIsEnabled = false;
                    this.TargetDecimal = "";
                    this.StretchTargetDecimal = "";
                    break;
            }
        }
        /// <summary>
        /// Writes the edited goal and its links back to ChildGoal.xml. Any exception is passed on
        /// to the caller, and the success message is shown only after the file has been written.
        /// </summary>
        public void Save()
        {
            try
            {
                ChildGoalList items = new ChildGoalList();
                XmlSerializer xs = new XmlSerializer(typeof(ChildGoalList));
                // The amount boxes that InitAmountDataType enabled hold the target and stretch
                // target as edited, in the text it showed them in; they go back into the goal.
                if (moneyIsEnabled)
                {
                    Cg_ChildGoal.Target = TargetMoney;
                    Cg_ChildGoal.StretchTarget = StretchTargetMoney;
                }
                else if (integerIsEnabled)
                {
                    Cg_ChildGoal.Target = TargetInteger;
                    Cg_ChildGoal.StretchTarget = StretchTargetInteger;
                }
                else if (decimalIsEnabled)
                {
                    Cg_ChildGoal.Target = TargetDecimal;
                    Cg_ChildGoal.StretchTarget = StretchTargetDecimal;
                }
                // Runs only when the grid row count differs from the stored child count. That
                // happens after RemoveItems, since nothing in this view adds children.
                if (ChildGoals != null && ChildGoals.Count != Cg_ChildGoal.ChildID.Count)
                {
                    List<string> listIDInGrid = new List<string>();
                    foreach (ChildGoal item in ChildGoals)
                    {
                        listIDInGrid.Add(item.ID);
                    }
                    // Walks backwards so RemoveAt never shifts an index still to be visited. For
                    // ChildID [A, B, C] with grid [A, C], the loop sees C (kept), then B, which is
                    // unlinked from its parent in list_ChildGoal and removed at index 1.
                    for (int i = Cg_ChildGoal.ChildID.Count - 1; i >= 0; i--)
                    {
                        if (!listIDInGrid.Contains(Cg_ChildGoal.ChildID[i]))
                        {
                            // The removed child is unlinked inside list_ChildGoal, with
                            // Cg_ChildGoal's own ID naming the parent entry there.
                            ChildGoal childGoal = SearchGoal(list_ChildGoal, Cg_ChildGoal.ChildID[i]);
                            ChildGoal parentGoal = SearchGoal(list_ChildGoal, Cg_ChildGoal.ID);
                            RemoveChildGoad(ref list_ChildGoal, childGoal, parentGoal);
                            Cg_ChildGoal.ChildID.RemoveAt(i);
                            if (Cg_ChildGoal.ChildID.Count == 0)
                            {
                                Cg_ChildGoal.HasChild = false;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(Cg_ChildGoal.ParentGoal))//this Sales Target is a parent because we did not set its parent, so we just save it
                {
                    for (int i = 0; i < list_ChildGoal.Count; i++)
                    {
                        if (list_ChildGoal[i].ID.Equals(Cg_ChildGoal.ID))
                        {
                            list_ChildGoal.RemoveAt(i);
                            list_ChildGoal.Insert(i, Cg_ChildGoal);
                            break;
                        }
                    }
                }
                else //this Sales Target is a child, it has a Parent, so we need to remove it from old Parent, and then, add to new Parent
                {
                    // Replacement keeps the goal at its old position, so the file order stays the
                    // same; an ID not found in the list leaves the list unchanged.
                    for (int i = 0; i < list_ChildGoal.Count; i++)
                    {
                        if (list_ChildGoal[i].ID.Equals(Cg_ChildGoal.ID))
                        {
                            list_ChildGoal.RemoveAt(i);
                            list_ChildGoal.Insert(i, Cg_ChildGoal);
                            break;
                        }
                    }
                    // A null old parent counts as a change. For example, moving from parent "P1"
                    // to "P2" first detaches the goal from P1 and then attaches it to P2, and
                    // choosing the same parent again does nothing.
                    if (str_oldParent == null || !str_oldParent.Equals(SelectedParentGoal.ID))
                    {
                        // Detaching must come before attaching, because RemoveChildGoad clears
                        // ParentGoal and ParentID on the goal itself; the reverse order would wipe
                        // out the new link.
                        if (!string.IsNullOrEmpty(str_oldParent))//it has old parent, so we need to remove
                        {
                            ChildGoal oldParentGoal = SearchGoal(list_ChildGoal, str_oldParent);
                            RemoveChildGoad(ref list_ChildGoal, Cg_ChildGoal, oldParentGoal);
                        }
                        // Since Cg_ChildGoal was inserted into list_ChildGoal above, AddChildGoal
                        // finds this same object there and sets its ParentGoal name as well.
                        Cg_ChildGoal.ParentID = selectedParentGoal.ID;
                        AddChildGoal(ref list_ChildGoal, Cg_ChildGoal, SelectedParentGoal);
                    }
                }
                // The serialized list holds every goal, not just the edited one, and
                // FileMode.Create truncates the old file, so the file ends up containing exactly
                // list_ChildGoal.
                items.ListChildGoal = list_ChildGoal.ToArray();
                FileStream sw = new FileStream("XmlData/Goal/ChildGoal.xml", FileMode.Create);
                xs.Serialize(sw, items);
                sw.Close();

                // Refreshes the sales target list tab so it shows the saved values; nothing is
                // refreshed when that tab is not open.
                SalesTargetList_ViewModel salesTargetListPanel = MainView.GetMDIView<SalesTargetList_ViewModel>();
                if (salesTargetListPanel != null)
                {
                    salesTargetListPanel.Search();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.DataSavedSuccess);
        }

        /// <summary>
        /// Returns the first goal whose ID equals GoalID with surrounding spaces trimmed, or null
        /// when none matches; the stored IDs themselves are compared untrimmed.
        /// </summary>
        protected ChildGoal SearchGoal(List<ChildGoal> list, string GoalID)
        {
            foreach (ChildGoal item in list)
            {
                if (item.ID.Equals(GoalID.Trim()))
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Links child to parentGoal inside list: the list entry with the child's ID gets the
        /// parent's name and ID, and the entry with the parent's ID gets HasChild set and the
        /// child's ID appended. It does not check whether that ID is already present, so Save calls
        /// it only when the parent has changed.
        /// </summary>
        protected void AddChildGoal(ref List<ChildGoal> list, ChildGoal child, ChildGoal parentGoal)
        {
            foreach (ChildGoal item in list)
            {
                if (item.ID.Equals(child.ID))
                {
                    item.ParentGoal = parentGoal.Name;
                    item.ParentID = parentGoal.ID;
                    break;
                }
            }
            foreach (ChildGoal item in list)
            {
                if (item.ID.Equals(parentGoal.ID))
                {
                    item.HasChild = true;
                    // A parent that has never had children may have no ChildID list yet.
                    if (item.ChildID == null)
                    {
                        item.ChildID = new List<string>();
                    }
                    item.ChildID.Add(child.ID);
                }
            }
        }
        /// <summary>
        /// Clears the parent fields on the child object passed in, then removes its ID from the
        /// ChildID list of each list entry with the parent's ID. HasChild is cleared once that list
        /// is empty.
        /// </summary>
        protected void RemoveChildGoad(ref List<ChildGoal> list, ChildGoal child, ChildGoal parentGoal)
        {
            child.ParentGoal = null;
            child.ParentID = null;
            foreach (ChildGoal item in list)
            {
                if (item.ID.Equals(parentGoal.ID))
                {
                    item.ChildID.Remove(child.ID);
                    if (item.ChildID.Count == 0)
                    {
                        item.HasChild = false;
                    }
                }
            }
        }

        /// <summary>
        /// Each amount type has a string pair for target and stretch target, plus an enabled flag.
        /// InitAmountDataType fills the one pair that matches the metric, and Save reads back
        /// whichever pair's flag is set.
        /// </summary>
        private string _targetMoney;
        public string TargetMoney
        {
            get
            {
                return _targetMoney;
            }
            set
            {
                _targetMoney = value;
                NotifyOfPropertyChange(() => TargetMoney);
            }
        }
        private string _stretchTargetMoney;
        public string StretchTargetMoney
        {
            get
            {
                return _stretchTargetMoney;
            }
            set
            {
                _stretchTargetMoney = value;
                NotifyOfPropertyChange(() => StretchTargetMoney);
            }
        }
        /// <summary>
        /// At most one of the three enabled flags is true after InitAmountDataType. If none is set,
        /// Save leaves Target and StretchTarget as they are.
        /// </summary>
        private bool _moneyIsEnabled;
        public bool moneyIsEnabled
        {
            get
            {
                return _moneyIsEnabled;
            }
            set
            {
                _moneyIsEnabled = value;
                NotifyOfPropertyChange(() => moneyIsEnabled);
            }
        }

        private string _targetInteger;
        public string TargetInteger
        {
            get
            {
                return _targetInteger;
            }
            set
            {
                _targetInteger = value;
                NotifyOfPropertyChange(() => TargetInteger);
            }
        }
        private string _stretchTargetInteger;
        public string StretchTargetInteger
        {
            get
            {
                return _stretchTargetInteger;
            }
            set
            {
                _stretchTargetInteger = value;
                NotifyOfPropertyChange(() => StretchTargetInteger);
            }
        }
        private bool _integerIsEnabled;
        public bool integerIsEnabled
        {
            get
            {
                return _integerIsEnabled;
            }
            set
            {
                _integerIsEnabled = value;
                NotifyOfPropertyChange(() => integerIsEnabled);
            }
        }
        private string _targetDecimal;
        public string TargetDecimal
        {
            get
            {
                return _targetDecimal;
            }
            set
            {
                _targetDecimal = value;
                NotifyOfPropertyChange(() => TargetDecimal);
            }
        }
        private string _stretchTargetDecimal;
        public string StretchTargetDecimal
        {
            get
            {
                return _stretchTargetDecimal;
            }
            set
            {
                _stretchTargetDecimal = value;
                NotifyOfPropertyChange(() => StretchTargetDecimal);
            }
        }
        private bool _decimalIsEnabled;
        public bool decimalIsEnabled
        {
            get
            {
                return _decimalIsEnabled;
            }
            set
            {
                _decimalIsEnabled = value;
                NotifyOfPropertyChange(() => decimalIsEnabled);
            }
        }
    }
}
