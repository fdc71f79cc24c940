/*
 * View model for a paged, editable list of goal metrics kept in an XML file. The constructor reads
 * the user's permissions and fills the two combo lists with language-resource strings.
 * SearchGoalMetric deserializes the file into GoalMetrics, counts the pages and resets to page 1;
 * the Go methods move PageSelected, and GoPage fills GoalMetrics with that page's slice. Row
 * selection from the view arrives through OnSelectedItems, which gates the edit and delete flags
 * and supplies the rows that DeleteGoalMetric removes before it rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

using Caliburn.Micro;

using Microsoft.Practices.EnterpriseLibrary.Logging;

using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.Services.UserServices;
using MivoLix.Views.Goal.Class;

using System.Windows.Data;
using System.Windows;

namespace MivoLix.Views
{
    public sealed class GoalMetricList_ViewModel : MDITabViewBase<IUserService>
    {
        /// <summary>
        /// Read once when the instance is created; LoadData looks up the same resource again into a
        /// local variable.
        /// </summary>
        private XmlDataProvider l_xmlProvider = (XmlDataProvider)(Application.Current.Resources["Language"]);

        private string xmlPath = @"XmlData/Goal/GoalMetric.xml";
        private IEnumerable<GoalMetric> goalmetrics;
        private XDocument xDoc;
        /// <summary>
        /// Holds the total number of loaded records, while Constants.MAX_RECORD is the page size
        /// used for slicing.
        /// </summary>
        private int MAX_RECORD = 0;
        private int MAX_PAGE = 0;
        private int pageSelected = 1;

        private BindableCollection<int> _pageItemsList = new BindableCollection<int>();

        private IList<long> IdsList;

        private IList selectionGoalMetricList;
        private BindableCollection<GoalMetric> _goalMetrics = new BindableCollection<GoalMetric>();

        public BindableCollection<GoalMetric> GoalMetrics
        {
            get { return _goalMetrics; }
            set
            {
                _goalMetrics = value;
                NotifyOfPropertyChange(() => GoalMetrics);
            }
        }

        public string GoalMetricName { set; get; }

        public ObservableCollection<string> AmountDataTypeList { set; get; }
        public string AmountDataTypeSelected { set; get; }

        public ObservableCollection<string> MetricTypeList { set; get; }
        public string MetricTypeSelected { set; get; }

        public int PageSelected
        {
            get { return pageSelected; }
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
        /// Previous shares this rule, so both first and previous are enabled from page 2 upward.
        /// </summary>
        public Boolean CanGoFirst { get { return PageSelected > 1; } }
        public Boolean CanGoPrevious { get { return CanGoFirst; } }
        /// <summary>
        /// Next and last need more than one page and a current page below the last; with MAX_PAGE 0
        /// or 1 both stay disabled.
        /// </summary>
        public Boolean CanGoNext { get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; } }
        public Boolean CanGoLast { get { return CanGoNext; } }

        private GoalMetric selectedGoalMetric;
        public GoalMetric SelectedGoalMetric
        {
            get { return selectedGoalMetric; }
            set
            {
                selectedGoalMetric = value;
                NotifyOfPropertyChange(() => SelectedGoalMetric);
            }
        }

        private Boolean _editFlag = false;
        public Boolean EditFlag
        {
            get { return _editFlag; }
            set
            {
                // The value only changes when the user may edit, but the notification is raised
                // either way so the view re-reads the unchanged flag.
                if (CanEdit) { _editFlag = value; }
                NotifyOfPropertyChange(() => EditFlag);
            }
        }

        private Boolean _deleteFlag = false;
        public Boolean DeleteFlag
        {
            get { return _deleteFlag; }
            set
            {
                if (CanDelete) { _deleteFlag = value; }
                NotifyOfPropertyChange(() => DeleteFlag);
            }
        }

        public Boolean CanAdd { get; set; }
        public Boolean CanEdit { get; set; }
        public Boolean CanDelete { get; set; }
        public Boolean CanExport { get; set; }

        Boolean useFormula = false;

        #region Constructor

        /// <summary>
        /// Permissions must be set before any selection arrives, because the Edit and Delete flag
        /// setters read CanEdit and CanDelete.
        /// </summary>
        public GoalMetricList_ViewModel()
        {
            Authorize();
            LoadXmlData();
            LoadData();

        }
        #endregion Constructor

        #region Authorization

        /// <summary>
        /// Setting the list of authroized command in the page
        /// </summary>
        private void Authorize()
        {
            // Export permission is not read here, so CanExport keeps its default false.
            CanAdd = securityService.Authorize(ListOperationName_New.A_Metric);
            CanEdit = securityService.Authorize(ListOperationName_New.E_Metric);
            CanDelete = securityService.Authorize(ListOperationName_New.D_Metric);
        }

        #endregion

        #region Paging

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

        public void GoPage()
        {
            // Page n skips page-size × (n − 1) records; for a page size of 10, page 2 skips 10 and
            // takes records 11 to 20.
            IEnumerable<GoalMetric> _goalMetrics = goalmetrics.Skip(Constants.MAX_RECORD * (pageSelected - 1)).Take(Constants.MAX_RECORD);

            GoalMetrics.Clear();

            foreach (GoalMetric gm in _goalMetrics)
            {
                GoalMetrics.Add(gm);
            }
        }
        #endregion Paging

        public void LoadXmlData()
        {
            try
            {
                // Any load error is swallowed, leaving xDoc as it was.
                xDoc = XDocument.Load(xmlPath);

            }
            catch
            {
            }
        }

        public void LoadData()
        {
            try
            {
                AmountDataTypeList = new ObservableCollection<string>();
                XmlDataProvider l_xmlProvider = (XmlDataProvider)(Application.Current.Resources["Language"]);

                // Each entry is the text for a language tag, so the combo shows localized words
                // and AmountDataTypeSelected receives that text, not a tag.
                string money = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Money");
                AmountDataTypeList.Add(money);
                string decimalstring = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Decimal");
                AmountDataTypeList.Add(decimalstring);
                string integer = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Integer");
                AmountDataTypeList.Add(integer);

                MetricTypeList = new ObservableCollection<string>();
                string count = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Count");
                MetricTypeList.Add(count);
                string amount = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Amount");
                MetricTypeList.Add(amount);
            }
            catch (Exception myException)
            {
                // A failure part way leaves the lists holding whatever strings were already added.
                Logger.Write("An exception on GoalMetricList_ViewModel::onLoadData " + myException.Message + "\n" + myException.StackTrace);
            }
        }

        /// <summary>
        /// Returns false only when the file cannot be opened; a deserialization error closes the
        /// stream and is rethrown.
        /// </summary>
        public Boolean LoadFile()
        {
            FileStream fs = null;
            try
            { fs = new FileStream(xmlPath, FileMode.Open); }
            catch
            {
                return false;
            }

            try
            {

                XmlSerializer deserializer = new XmlSerializer(typeof(GoalMetricList));

                // Assigning a new collection raises the GoalMetrics notification so the grid
                // rebinds to it.
                GoalMetrics = new BindableCollection<GoalMetric>();
                GoalMetricList list = (GoalMetricList)deserializer.Deserialize(fs);
                GoalMetrics.AddRange(list.ListGoalMetric);
                fs.Close();

                return true;
            }
            catch (Exception ex)
            {
                fs.Close();
                throw ex;
            }
        }
        public void SearchGoalMetric()
        {
            try
            {
                if (LoadFile())
                {
                    MAX_RECORD = GoalMetrics.Count();
                    // Rounds up to whole pages: for a page size of 10 and 23 records, 23 % 10 is
                    // 3, so MAX_PAGE is 23 / 10 + 1 = 3; 20 records give exactly 2, and 0 records
                    // give 0.
                    MAX_PAGE = ((MAX_RECORD % Constants.MAX_RECORD) != 0) ? (MAX_RECORD / Constants.MAX_RECORD) + 1
                        : (MAX_RECORD / Constants.MAX_RECORD);

                    PageItemsList.Clear();
                    for (int i = 1; i <= MAX_PAGE; i++)
                    {
                        PageItemsList.Add(i);
                    }
                    // With no records the page stays as it was and PageItemsList stays empty.
                    if (MAX_PAGE >= 1)
                    {
                        PageSelected = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void Open_GoalMetric()
        {
            MainView.Open_GoalMetric();
        }

        public void OnSelectedGoalMetric()
        {
            try
            {
                // Checked again here because this can be called directly, not only through the
                // EditFlag binding.
                if (!securityService.Authorize(ListOperationName_New.E_Metric))
                {
                    throw new CustomException.SecurityException(ListOperationName_New.E_Metric, securityService.CurrentUser.StaffCode, "");
                }

                // Reuses an editor tab that is already open, otherwise creates one, then hands it
                // the row to edit.
                EditGoalMetric_ViewModel list = MainView.GetMDIView<EditGoalMetric_ViewModel>() ?? new EditGoalMetric_ViewModel();
                list.SelectedGoalMetric = this.SelectedGoalMetric;
                MainView.ActivateItem(list);
            }
            catch (Exception ex)
            {
                // A missing permission ends up here as well, so it is logged under "General"
                // instead of reaching the caller.
                Logger.Write(ex.ToString(), "General");
            }
        }

        /// <summary>
        /// Overwrites the identity, name, types and rollup list of gm1 with the values from gm2.
        /// </summary>
        private void Copy(GoalMetric gm1, GoalMetric gm2)
        {
            gm1.ID = gm2.ID;
            gm1.Name = gm2.Name;
            gm1.MetricType = gm2.MetricType;
            gm1.AmountDataType = gm2.AmountDataType;
            gm1.RollupFieldsList = gm2.RollupFieldsList;
        }

        public void OnSelectedItems(IList list)
        {
            selectionGoalMetricList = list;
            if (selectionGoalMetricList.Count > 0)
            {
                // Any non-empty selection asks to enable both edit and delete; each setter still
                // applies its own permission check.
                EditFlag = DeleteFlag = true;
            }
            else
            {
                EditFlag = DeleteFlag = false;
            }
        }

        /// <summary>
        /// Relies on OnSelectedItems having stored the grid selection first; rows that are not
        /// GoalMetric are skipped.
        /// </summary>
        public void DeleteGoalMetric()
        {
            try
            {
                IdsList = new List<long>();

                foreach (var item in selectionGoalMetricList)
                {
                    GoalMetric goalMetric = item as GoalMetric;
                    if (goalMetric != null)
                    {
                        // IDs are stored as text in GoalMetric, so a non-numeric ID makes
                        // long.Parse throw and the exception is rethrown.
                        IdsList.Add(long.Parse(goalMetric.ID));
                    }
                }

                if (IdsList.Count > 0)
                {
                    if (DialogHelper.ShowMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ConfirmDelete"),
                                                 Common.LanguageResource.ConfirmMessage,
                                                 MessageBoxButton.YesNo,
                                                 MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        foreach (long id in IdsList)
                        {
                            for (int i = 0; i < GoalMetrics.Count; i++)
                            {
                                // Only the first row with a matching ID is removed per selected
                                // ID, then the scan moves on to the next ID.
                                if (GoalMetrics[i].ID.Equals(id.ToString()))
                                {
                                    GoalMetrics.RemoveAt(i);
                                    break;
                                }
                            }
                        } // end for loop

                        //Save to xml
                        GoalMetricList gridviewList = new GoalMetricList(); 
                        gridviewList.ListGoalMetric= new List<GoalMetric>();
                        gridviewList.ListGoalMetric.AddRange(GoalMetrics);
                        
                        // FileMode.Create truncates the file, so the whole remaining collection,
                        // not just the change, is written back to the same path LoadFile reads.
                        FileStream fs = new FileStream(@"XmlData/Goal/GoalMetric.xml", FileMode.Create);
                        XmlSerializer srlizer = new XmlSerializer(typeof(GoalMetricList));
                        srlizer.Serialize(fs, gridviewList);
                        fs.Close();
                    }
                }
                else
                {
                    // Shown when nothing in the selection produced an ID.
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_DAT_006"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Clear()
        {
            // These are plain auto-properties that raise no change events, so each reset is
            // followed by an explicit notification for the bindings.
            GoalMetricName = string.Empty;
            NotifyOfPropertyChange("GoalMetricName");

            AmountDataTypeSelected = null;
            NotifyOfPropertyChange("AmountDataTypeSelected");

            MetricTypeSelected = null;
            NotifyOfPropertyChange("MetricTypeSelected");
        }

        public void UseFormulaChecked()
        {
            // Raises the UseFormula notification so bound controls pick up the new state.
            useFormula = true;
            NotifyOfPropertyChange(() => UseFormula);
        }

        public void RollupFieldsChecked()
        {
            // Only the backing field is reset; no UseFormula notification is raised here.
            useFormula = false;
        }

        public Boolean UseFormula
        {
            get
            {
                return useFormula;
            }
            set
            {
                useFormula = value;
                NotifyOfPropertyChange(() => UseFormula);
            }
        }
    }
}
