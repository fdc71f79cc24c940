/*
 * Backs a form that creates a sales goal and adds it to the child-goal XML file. The constructor
 * checks view permission, loads existing goals from that file as parent candidates, and loads goal
 * metrics from a second XML file. It also fills the owner and manager lists and presets the
 * quarter and year with first-quarter dates of the first year. Choosing a metric runs
 * SelectionChanged, which enables one of the money, integer or decimal target inputs and clears
 * the other two. Save rereads the goal file, builds a ChildGoal with the next numeric ID, links it
 * to an optional parent, rewrites the whole file and refreshes an open SalesTargetList view.
 */
using Caliburn.Micro;
using BriviRen.Services.UserServices;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
using MivoLix.Views.Goal.Class;
using BriviRen.Services.LocalService;
using BriviRen.Framework;
using BriviRen.DBEntity;
using MivoLix.Models.Sales;

namespace MivoLix.Views
{
    /// <summary>
    /// Form state and actions; parameterless public methods such as Save, rdCustomPeriodChecked and
    /// GoalMetricSelectionChanged have no caller in this class and are entry points for the view.
    /// </summary>
    public class SalesTarget_ViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<IUserService>
    {
        #region Property

        /// <summary>
        /// Name of the new goal; Save writes nothing when it is null or empty.
        /// </summary>
        public string SalesTargetName { get; set; }

        BindableCollection<ChildGoal> _parentGoalsList;
        /// <summary>
        /// Goals offered as parents, held in a collection separate from ChildGoalList, so Save
        /// adding to this one does not change the list that gets serialized.
        /// </summary>
        public BindableCollection<ChildGoal> ParentGoalsList
        {
            get { return _parentGoalsList; }
            set
            {
                _parentGoalsList = value;
                NotifyOfPropertyChange(() => ParentGoalsList);
            }
        }

        ChildGoal _selectedParentGoal;

        /// <summary>
        /// Optional parent; when null Save stores an empty ParentGoal and leaves ParentID unset.
        /// </summary>
        public ChildGoal SelectedParentGoal
        {
            get { return _selectedParentGoal; }
            set
            {
                _selectedParentGoal = value;
                NotifyOfPropertyChange(() => SelectedParentGoal);
            }
        }
        BindableCollection<string> _goalMetricsList;

        /// <summary>
        /// Metric names from GoalMetric.xml in file order; LoadGoalMetricsList preselects the first
        /// one.
        /// </summary>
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
        /// Auto-property without change notification; SelectionChanged looks this name up in
        /// GoalMetric.xml.
        /// </summary>
        public string SelectedGoalMetric { get; set; }

        /// <summary>
        /// Replaced as a whole by RefreshLstGoalOwner, which raises the change notification itself
        /// because this setter does not.
        /// </summary>
        public ObservableCollection<Person> LstGoalOwner { get; set; }
        public Person SelectedGoalOwner { get; set; }

        /// <summary>
        /// Filled in place by RefreshLstManager, so the instance created in the constructor stays
        /// the bound one.
        /// </summary>
        public ObservableCollection<Person> LstManager { get; set; }
        public Person SelectedManager { get; set; }

        bool _isFiscalPeriod;
        /// <summary>
        /// isFiscalPeriod and isCustomPeriod are kept opposite by the two radio handlers.
        /// </summary>
        public bool isFiscalPeriod
        {
            get { return _isFiscalPeriod; }
            set
            {
                _isFiscalPeriod = value;
                NotifyOfPropertyChange(() => isFiscalPeriod);
            }
        }

        ObservableCollection<string> _fiscalPeriodList;
        /// <summary>
        /// Localized quarter names in Quarter1 to Quarter4 order; the date code compares the
        /// selection against these texts.
        /// </summary>
        public ObservableCollection<string> FiscalPeriodList
        {
            get { return _fiscalPeriodList; }
            set
            {
                _fiscalPeriodList = value;
                NotifyOfPropertyChange("FiscalPeriodList");
            }
        }

        string _fiscalPeriodSelected;
        public string FiscalPeriodSelected
        {
            get { return _fiscalPeriodSelected; }
            set
            {
                _fiscalPeriodSelected = value;
                NotifyOfPropertyChange("FiscalPeriodSelected");
            }
        }

        bool _isCustomPeriod;
        public bool isCustomPeriod
        {
            get { return _isCustomPeriod; }
            set
            {
                _isCustomPeriod = value;
                NotifyOfPropertyChange(() => isCustomPeriod);
            }
        }

        ObservableCollection<string> _fiscalYearList;
        /// <summary>
        /// Localized fiscal-year texts; each must read as a year once the letters FY are removed,
        /// because the date code passes the remainder to int.Parse.
        /// </summary>
        public ObservableCollection<string> FiscalYearList
        {
            get { return _fiscalYearList; }
            set
            {
                _fiscalYearList = value;
                NotifyOfPropertyChange("FiscalYearList");
            }
        }

        string _fiscalYearSelected;
        public string FiscalYearSelected
        {
            get { return _fiscalYearSelected; }
            set
            {
                _fiscalYearSelected = value;
                NotifyOfPropertyChange("FiscalYearSelected");
            }
        }

        DateTime? fromDate;
        /// <summary>
        /// FromDate and ToDate are derived from quarter and year; Save keeps only their date part
        /// and leaves From/To unset when null.
        /// </summary>
        public DateTime? FromDate
        {
            get { return fromDate; }
            set
            {
                fromDate = value;
                NotifyOfPropertyChange(() => FromDate);
            }
        }

        DateTime? toDate;
        public DateTime? ToDate
        {
            get { return toDate; }
            set
            {
                toDate = value;
                NotifyOfPropertyChange(() => ToDate);
            }
        }

        string _targetMoney;
        /// <summary>
        /// The money, integer and decimal target pairs are strings; SelectionChanged clears the
        /// inactive pairs so Save's first-non-empty rule picks the active type.
        /// </summary>
        public string TargetMoney
        {
            get { return _targetMoney; }
            set
            {
                _targetMoney = value;
                NotifyOfPropertyChange(() => TargetMoney);
            }
        }

        string _stretchTargetMoney;
        public string StretchTargetMoney
        {
            get { return _stretchTargetMoney; }
            set
            {
                _stretchTargetMoney = value;
                NotifyOfPropertyChange(() => StretchTargetMoney);
            }
        }

        bool _moneyIsEnabled;
        /// <summary>
        /// The three enable flags are set only by SelectionChanged.
        /// </summary>
        public bool moneyIsEnabled
        {
            get { return _moneyIsEnabled; }
            set
            {
                _moneyIsEnabled = value;
                NotifyOfPropertyChange(() => moneyIsEnabled);
            }
        }

        string _targetInteger;
        public string TargetInteger
        {
            get { return _targetInteger; }
            set
            {
                _targetInteger = value;
                NotifyOfPropertyChange(() => TargetInteger);
            }
        }

        string _stretchTargetInteger;
        public string StretchTargetInteger
        {
            get { return _stretchTargetInteger; }
            set
            {
                _stretchTargetInteger = value;
                NotifyOfPropertyChange(() => StretchTargetInteger);
            }
        }

        bool _integerIsEnabled;
        public bool integerIsEnabled
        {
            get { return _integerIsEnabled; }
            set
            {
                _integerIsEnabled = value;
                NotifyOfPropertyChange(() => integerIsEnabled);
            }
        }

        string _targetDecimal;
        public string TargetDecimal
        {
            get { return _targetDecimal; }
            set
            {
                _targetDecimal = value;
                NotifyOfPropertyChange(() => TargetDecimal);
            }
        }

        string _stretchTargetDecimal;
        public string StretchTargetDecimal
        {
            get { return _stretchTargetDecimal; }
            set
            {
                _stretchTargetDecimal = value;
                NotifyOfPropertyChange(() => StretchTargetDecimal);
            }
        }

        bool _decimalIsEnabled;
        public bool decimalIsEnabled
        {
            get { return _decimalIsEnabled; }
            set
            {
                _decimalIsEnabled = value;
                NotifyOfPropertyChange(() => decimalIsEnabled);
            }
        }

        /// <summary>
        /// Set to the UTC time of construction.
        /// </summary>
        public DateTime LastRollupDate { get; set; }

        BindableCollection<ChildGoal> childGoalList;
        public BindableCollection<ChildGoal> ChildGoalList
        {
            get { return childGoalList; }
            set
            {
                childGoalList = value;
                NotifyOfPropertyChange("ChildGoalList");
            }
        }

        /// <summary>
        /// Result of the permission check in Authorize.
        /// </summary>
        public bool CanViewList { get; set; }

        /// <summary>
        /// Relative paths, so FileStream and XDocument resolve them against the process's current
        /// directory.
        /// </summary>
        string xmlGoalMetricPath = "XmlData/Goal/GoalMetric.xml";
        string xmlChildGoalPath = "XmlData/Goal/ChildGoal.xml";
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: LoadParentGoalsList fills ChildGoalList through LoadFile,
        /// LoadGoalMetricsList sets the enable flags via SelectionChanged, and both person lists
        /// must exist before their refresh methods call Clear on them.
        /// </summary>
        public SalesTarget_ViewModel()
        {
            isCustomPeriod = false;
            isFiscalPeriod = true;
            Authorize();
            LoadParentGoalsList();
            LoadGoalMetricsList();
            // Must be non-null before RefreshLstGoalOwner, which starts with Clear.
            LstGoalOwner = new ObservableCollection<Person>();
            RefreshLstGoalOwner();
            // Must be non-null before RefreshLstManager, which starts with Clear.
            LstManager = new ObservableCollection<Person>();
            RefreshLstManager();
            LoadData();
            this.LastRollupDate = DateTime.UtcNow;
        }
        #endregion

        #region Method

        void Authorize()
        {
            // CanViewList is true only when the security service grants the sales-target list
            // operation.
            CanViewList = securityService.Authorize(ListOperationName_New.V_Sales_Target_L);
        }

        /// <summary>
        /// Builds one Person per staff record returned by the local user service; a null or empty
        /// result leaves an empty list.
        /// </summary>
        protected void RefreshLstGoalOwner()
        {
            LstGoalOwner.Clear();
            IUserLocalService _userLocalService = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>();
            staff_tbl[] lstUserStaff = _userLocalService.GetAllStaff();
            // The Clear above empties the old instance and this line swaps in a new one, so
            // bindings only see it through the notification at the end.
            LstGoalOwner = new BindableCollection<Person>();
            if (lstUserStaff != null && lstUserStaff.Count() > 0)
            {
                foreach (var item in lstUserStaff)
                {
                    Person itemPerson = new Person(item);
                    LstGoalOwner.Add(itemPerson);
                }
            }
            NotifyOfPropertyChange(() => LstGoalOwner);
        }

        /// <summary>
        /// Refills LstManager in place through PoSHelper, passing the literal position argument "2"
        /// and a where parameter built around PoSHelper.SEPARATOR.
        /// </summary>
        protected void RefreshLstManager()
        {
            LstManager.Clear();
            string parameterWhere = string.Format("@staff_code@{0}@staff_name@", PoSHelper.SEPARATOR);
            PoSHelper.GetListStaffByPosition("2", LstManager, parameterWhere, ToStringProperty.Code);
            NotifyOfPropertyChange(() => LstManager);
        }

        /// <summary>
        /// Any failure is logged under the General category: if opening the file throws,
        /// GoalMetricsList is still unassigned and stays null; if deserializing throws, it stays
        /// the new empty collection.
        /// </summary>
        protected void LoadGoalMetricsList()
        {
            try
            {
                FileStream fs = new FileStream(xmlGoalMetricPath, FileMode.Open);
                XmlSerializer serializer = new XmlSerializer(typeof(GoalMetricList));
                GoalMetricsList = new BindableCollection<string>();
                GoalMetricList xml = (GoalMetricList)serializer.Deserialize(fs);
                // A file with no entries yields an empty list and no preselection.
                if (xml.ListGoalMetric != null && xml.ListGoalMetric.Count > 0)
                {
                    foreach (GoalMetric goalMetric in xml.ListGoalMetric)
                    {

                        GoalMetricsList.Add(goalMetric.Name);
                    }
                }

                // Closed before SelectionChanged, which opens the same file again through
                // XDocument.
                fs.Close();
                if (0 < GoalMetricsList.Count)
                {
                    SelectedGoalMetric = GoalMetricsList.First();
                    SelectionChanged();
                }
                NotifyOfPropertyChange(() => GoalMetricsList);
            }
            catch (Exception err)
            {
                Logger.Write(err.ToString(), "General");
            }
        }

        /// <summary>
        /// If LoadFile failed before assigning ChildGoalList, the loop throws, the error is logged
        /// and ParentGoalsList stays empty.
        /// </summary>
        protected void LoadParentGoalsList()
        {
            try
            {
                LoadFile();
                ParentGoalsList = new BindableCollection<ChildGoal>();
                foreach (ChildGoal childGoal in ChildGoalList)
                {
                    ParentGoalsList.Add(childGoal);
                }

            }
            catch (Exception err)
            {
                Logger.Write(err.ToString(), err.StackTrace);
            }

        }

        /// <summary>
        /// Fills four localized quarter names and six localized year texts, selects the first of
        /// each and sets first-quarter dates; if the first year text reads FY2010, FromDate becomes
        /// 2010-01-01 and ToDate 2010-03-31.
        /// </summary>
        protected void LoadData()
        {
            FiscalPeriodList = new ObservableCollection<string>();

            XmlDataProvider language = (XmlDataProvider)App.Current.Resources["Language"];
            string fp1 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter1");
            FiscalPeriodList.Add(fp1);

            string fp2 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter2");
            FiscalPeriodList.Add(fp2);

            string fp3 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter3");
            FiscalPeriodList.Add(fp3);

            string fp4 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter4");
            FiscalPeriodList.Add(fp4);

            FiscalPeriodSelected = fp1;

            FiscalYearList = new ObservableCollection<string>();

            string fiscalYear = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2010");
            FiscalYearList.Add(fiscalYear);

            string fiscalYear1 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2011");
            FiscalYearList.Add(fiscalYear1);

            string fiscalYear2 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2012");
            FiscalYearList.Add(fiscalYear2);

            string fiscalYear3 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2013");
            FiscalYearList.Add(fiscalYear3);

            string fiscalYear4 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2014");
            FiscalYearList.Add(fiscalYear4);

            string fiscalYear5 = LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("FY2015");
            FiscalYearList.Add(fiscalYear5);

            FiscalYearSelected = fiscalYear;

            // int.Parse throws FormatException when the text is not a number once FY is removed,
            // and nothing here catches it, so the constructor fails as well.
            FromDate = new DateTime(int.Parse(fiscalYear.Replace("FY", "")), 1, 1);
            ToDate = new DateTime(int.Parse(fiscalYear.Replace("FY", "")), 3, 31);
        }

        /// <summary>
        /// Both FiscalYearSelected and FiscalPeriodSelected must be non-null; for example FY2013
        /// with the Quarter2 text gives 2013-04-01 to 2013-06-30.
        /// </summary>
        public void cbbFiscalPeriod_Year_OnSelectionChanged()
        {
            XmlDataProvider language = (XmlDataProvider)App.Current.Resources["Language"];

            string fiscalYear = FiscalYearSelected.Replace("FY", "");
            // The comparison uses freshly looked-up localized texts, so the selection must match
            // the current language resource exactly.
            if (FiscalPeriodSelected.Equals(LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter1")))
            {
                FromDate = new DateTime(int.Parse(fiscalYear), 1, 1);
                ToDate = new DateTime(int.Parse(fiscalYear), 3, 31);
            }
            else if (FiscalPeriodSelected.Equals(LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter2")))
            {
                FromDate = new DateTime(int.Parse(fiscalYear), 4, 1);
                ToDate = new DateTime(int.Parse(fiscalYear), 6, 30);
            }
            else if (FiscalPeriodSelected.Equals(LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("Quarter3")))
            {
                FromDate = new DateTime(int.Parse(fiscalYear), 7, 1);
                ToDate = new DateTime(int.Parse(fiscalYear), 9, 30);
            }
            else
            {
                // Any text not equal to Quarter1 to Quarter3, not only Quarter4, falls through to
                // October to December.
                FromDate = new DateTime(int.Parse(fiscalYear), 10, 1);
                ToDate = new DateTime(int.Parse(fiscalYear), 12, 31);
            }
        }

        public void rdCustomPeriodChecked()
        {
            // Save stores FromDate and ToDate whichever mode is set.
            isCustomPeriod = true;
            isFiscalPeriod = false;
        }

        public void rdFiscalPeriodChecked()
        {
            isCustomPeriod = false;
            isFiscalPeriod = true;
        }



        #region Xml
        /// <summary>
        /// A corrupt or empty file is swallowed by the inner catch and yields an empty list. A
        /// missing file is created empty by OpenOrCreate, so it yields an empty list too.
        /// </summary>
        public void LoadFile()
        {
            try
            {
                string xmlReturn = xmlChildGoalPath;

                ChildGoalList salesgoalList = null;
                XmlSerializer serializer = new XmlSerializer(typeof(ChildGoalList));
                FileStream fs = new FileStream(xmlReturn, FileMode.OpenOrCreate);
                // Replaced before deserializing, so later readers see only what this call read; if
                // opening the file throws first, the previous collection is kept and the error is
                // logged.
                ChildGoalList = new BindableCollection<ChildGoal>();
                try
                {
                    salesgoalList = (ChildGoalList)serializer.Deserialize(fs);
                }
                catch
                {
                    salesgoalList = null;
                }
                if (salesgoalList != null)
                {
                    // Appended in file order, so the last item is the one whose ID Save
                    // increments.
                    foreach (ChildGoal goal in salesgoalList.ListChildGoal)
                    {

                        ChildGoalList.Add(goal);
                    }
                }
                else
                {
                    salesgoalList = new ChildGoalList();
                }
                fs.Close();


            }
            catch (Exception err)
            {
                Logger.Write(err.ToString(), "General");
            }
        }

        /// <summary>
        /// Validates the form, builds one ChildGoal, writes the complete goal list back to the XML
        /// file, refreshes an open list view, then confirms and closes.
        /// </summary>
        public void Save()
        {
            try
            {
                // Rereads the file so the new ID and the parent link are based on what is on disk
                // now rather than on the list loaded at construction.
                LoadFile();

                int id = 0;
                if (ChildGoalList != null && ChildGoalList.Count > 0)
                {
                    // The next ID is the last entry's numeric ID plus one, so a last ID of "7"
                    // gives "8" and an empty file gives "1"; a non-numeric ID makes int.Parse
                    // throw, and the catch below rethrows it.
                    id = int.Parse(ChildGoalList[ChildGoalList.Count - 1].ID);
                }

                ChildGoal cg = new ChildGoal();
                // A missing required field returns before the success message, so nothing is
                // written and the window stays open.
                if (string.IsNullOrEmpty(SalesTargetName) || string.IsNullOrEmpty(SelectedGoalMetric)
                    || SelectedGoalOwner == null || string.IsNullOrEmpty(SelectedGoalOwner.Name)
                    || SelectedManager == null || string.IsNullOrEmpty(SelectedManager.Name)
                    || string.IsNullOrEmpty(FiscalPeriodSelected) || string.IsNullOrEmpty(FiscalYearSelected))
                {
                    return;
                }

                cg.ID = (++id).ToString();
                cg.Name = SalesTargetName;
                cg.HasChild = false;
                cg.GoalOwner = SelectedGoalOwner.Name;
                cg.Manager = SelectedManager.Name;

                string target = "";
                // The first non-empty of money, integer and decimal wins; money gets a "$" prefix,
                // so "1500" becomes "$1500", and all empty gives "$0".
                if (!string.IsNullOrEmpty(TargetMoney))
                {
                    target = "$" + TargetMoney;
                }
                else if (!string.IsNullOrEmpty(TargetInteger))
                {
                    target = TargetInteger;
                }
                else if (!string.IsNullOrEmpty(TargetDecimal))
                {
                    target = TargetDecimal;
                }
                else
                {
                    target = "$0";
                }
                cg.Target = target;

                string stretchTarget = "";
                // Same precedence and "$" rule as the target.
                if (!string.IsNullOrEmpty(StretchTargetMoney))
                {
                    stretchTarget = "$" + StretchTargetMoney;
                }
                else if (!string.IsNullOrEmpty(StretchTargetInteger))
                {
                    stretchTarget = StretchTargetInteger;
                }
                else if (!string.IsNullOrEmpty(StretchTargetDecimal))
                {
                    stretchTarget = StretchTargetDecimal;
                }
                else
                {
                    stretchTarget = "$0";
                }

                cg.StretchTarget = stretchTarget;
                cg.FiscalPeriod = FiscalPeriodSelected;
                cg.FiscalYear = FiscalYearSelected;
                cg.GoalMetric = SelectedGoalMetric;

                if (SelectedParentGoal == null)
                {
                    cg.ParentGoal = "";
                }
                else
                {
                    cg.ParentGoal = SelectedParentGoal.Name;
                }

                if (FromDate.HasValue)
                {
                    cg.From = FromDate.Value.Date;
                }

                if (ToDate.HasValue)
                {
                    cg.To = ToDate.Value.Date;
                }

                // The parent is matched by ID because SelectedParentGoal comes from
                // ParentGoalsList, not from the freshly loaded ChildGoalList.
                if (SelectedParentGoal != null)
                {
                    cg.ParentID = SelectedParentGoal.ID;
                    // Runs before cg is added, so the parent's HasChild flag and new child ID go
                    // into the same write as the new goal.
                    AddChildGoal(ChildGoalList, cg, SelectedParentGoal);
                }

                ChildGoalList.Add(cg);

                ChildGoalList cgl = new ChildGoalList();
                // The whole list is serialized, so every save rewrites all goals, not only the new
                // one.
                cgl.ListChildGoal = ChildGoalList.ToArray();

                FileStream targetItem = new FileStream(xmlChildGoalPath, FileMode.OpenOrCreate);
                XmlSerializer serializer = new XmlSerializer(typeof(ChildGoalList));
                serializer.Serialize(targetItem, cgl);


                targetItem.Close();

                // Makes the new goal selectable as a parent without rereading the file.
                ParentGoalsList.Add(cg);

                // The list tab is refreshed only when one is open.
                SalesTargetList_ViewModel sales_node = MainView.GetMDIView<SalesTargetList_ViewModel>();
                if (sales_node != null)
                {
                    sales_node.Search();
                }

            }
            catch (Exception err)
            {
                throw err;
            }
            // Reached only after a successful write; validation returns earlier and exceptions
            // propagate.
            DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.DataSavedSuccess);
            TryClose();
        }

        /// <summary>
        /// Linear search returning the first goal whose ID equals the trimmed parentGoalID, or
        /// null; only the argument is trimmed, not the stored IDs.
        /// </summary>
        protected ChildGoal SearchParentGoal(List<ChildGoal> list, string parentGoalID)
        {
            foreach (ChildGoal cg in list)
            {
                if (cg.ID.Equals(parentGoalID.Trim()))
                {
                    return cg;
                }
            }
            return null;
        }

        /// <summary>
        /// The first loop sets ParentGoal and ParentID on the first entry already carrying the
        /// child's ID; the second marks the first entry with the parent's ID as having children and
        /// appends the child ID, creating ChildID on first use. Both stop at the first match, so
        /// later entries with a duplicate ID stay untouched.
        /// </summary>
        protected void AddChildGoal(BindableCollection<ChildGoal> list, ChildGoal child, ChildGoal parentGoal)
        {
            foreach (ChildGoal cg in list)
            {
                if (cg.ID.Equals(child.ID))
                {
                    cg.ParentGoal = parentGoal.Name;
                    cg.ParentID = parentGoal.ID;
                    break;
                }
            }
            foreach (ChildGoal cg in list)
            {
                if (cg.ID.Equals(parentGoal.ID))
                {
                    cg.HasChild = true;

                    if (cg.ChildID == null)
                    {
                        cg.ChildID = new List<string>();

                    }
                    cg.ChildID.Add(child.ID);

                    break;
                }
            }
        }

        /// <summary>
        /// Edits the goal XML directly: the first ChildGoal element whose ID attribute equals
        /// parentID gets HasChild "1" on its Childs element and a new ChildID element. Every
        /// ChildGoal element needs an ID attribute, and the parent must exist with a Childs
        /// element; otherwise the lookup or dereference throws.
        /// </summary>
        protected void UpdateParentGoalNode(string parentID, string childID)
        {
            XDocument doc = XDocument.Load(xmlChildGoalPath);
            XElement parentGoal = doc.Descendants("ChildGoal").Where(cg => cg.Attribute("ID").Value.Equals(parentID)).FirstOrDefault();
            parentGoal.Element("Childs").SetAttributeValue("HasChild", "1");

            XElement childIDElement = new XElement("ChildID");
            childIDElement.SetValue(childID);
            parentGoal.Element("Childs").Add(childIDElement);
            doc.Save(xmlChildGoalPath);
        }
        #endregion

        public void GoalMetricSelectionChanged()
        {
            // Public entry point for metric changes; the work is in SelectionChanged.
            SelectionChanged();
        }

        /// <summary>
        /// Rereads GoalMetric.xml on each call; an empty selection or a name with no matching
        /// element leaves flags and values unchanged. Every GoalMetric element needs a Name
        /// attribute and the match an AmountDataType child, or the lookup throws.
        /// </summary>
        protected void SelectionChanged()
        {
            if (string.IsNullOrEmpty(SelectedGoalMetric))
            {
                return;
            }
            XDocument doc = XDocument.Load(xmlGoalMetricPath);
            XElement gm = doc.Descendants("GoalMetric")
                         .Where(g => g.Attribute("Name")
                         .Value.Equals(SelectedGoalMetric)).FirstOrDefault();

            if (gm == null)
            {
                return;
            }

            // Money shares its branch with default, so any type other than Integer or Decimal
            // enables money input; each branch clears the two disabled types' values but keeps the
            // enabled type's.
            switch (gm.Element("AmountDataType").Value)
            {
                case "Money":
                default:
                    {
                        moneyIsEnabled = true;
                        integerIsEnabled = false;
                        TargetInteger = "";
                        StretchTargetInteger = "";
                        decimalIsEnabled = false;
                        TargetDecimal = "";
                        StretchTargetDecimal = "";
                        break;
                    }
                case "Integer":
                    {
                        moneyIsEnabled = false;
                        TargetMoney = "";
                        StretchTargetMoney = "";
                        integerIsEnabled = true;
                        decimalIsEnabled = false;
                        TargetDecimal = "";
                        StretchTargetDecimal = "";
                        break;
                    }
                case "Decimal":
                    {
                        moneyIsEnabled = false;
                        TargetMoney = "";
                        StretchTargetMoney = "";
                        integerIsEnabled = false;
                        TargetInteger = "";
                        StretchTargetInteger = "";
                        decimalIsEnabled = true;
                        break;
                    }
            }
        }
        #endregion

    }
}
