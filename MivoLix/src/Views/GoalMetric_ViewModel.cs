/*
 * Backs an editor tab where a user builds a goal metric, attaches rollup fields to it and appends
 * it to a local XML file. The constructor checks permissions, then fills the dropdown lists from
 * the "Language" resource and reads rollup choices from RollupData.xml. Rollup fields are added
 * and edited through a modal dialog, marked with check-box handlers that share the isCheckAll
 * flag, and deleted by Remove when marked. Save validates the form, reloads the stored metrics
 * through LoadFile, gives the new metric the next ID, rewrites the whole file, refreshes any open
 * list tab and clears the form. All file paths are relative, so they resolve against the process's
 * working directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using MivoLix.Views.Common;
using MivoLix.Views.Goal.Class;
using MivoLix.Views.Routing.Rollup;
using RollupFields = MivoLix.Views.Goal.Class.RollupVO;

namespace MivoLix.Views
{
    public class GoalMetric_ViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<BriviRen.Services.UserServices.IUserService>
    {
        /// <summary>
        /// The item handlers and Copy dereference this, so they need a row to be selected; with
        /// none, they throw NullReferenceException.
        /// </summary>
        private RollupFields _selectedRollupField;

        public List<string> MetricTypeList { get; set; }
        public List<string> AmountDataTypeList { get; set; }

        public bool TrackStretchTargetChecked { get; set; }

        private System.Xml.Linq.XDocument xDoc;

        // For Get Language                
        public System.Windows.Data.XmlDataProvider pXmlProvider = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];

        /// <summary>
        /// The metric being edited. Save appends this instance to the stored list and then calls
        /// Clear on it to empty the form.
        /// </summary>
        private GoalMetric _goalMetric = new GoalMetric();

        private string xmlPath = "XmlData/Goal/GoalMetric.xml";

        /// <summary>
        /// Filled by LoadFile. A null value means the stored file could not be read.
        /// </summary>
        public List<GoalMetric> list_GoalMetric;

        public GoalMetric Goal_Metric
        {
            get { return _goalMetric; }
            set
            {
                _goalMetric = value;
                NotifyOfPropertyChange(() => Goal_Metric);
            }
        }

        public RollupFields SelectedRollupField
        {
            get { return _selectedRollupField; }
            set
            {
                _selectedRollupField = value;
                NotifyOfPropertyChange(() => SelectedRollupField);
            }
        }

        private BindableCollection<RollupVO> rollupList;

        public BindableCollection<RollupVO> RollupList
        {
            get
            {
                return rollupList;
            }
            set
            {
                rollupList = value;
                NotifyOfPropertyChange("RollupList");
            }
        }

        /// <summary>
        /// Permissions are set before any data loads, so CanAdd and CanViewList already hold when
        /// the view first binds.
        /// </summary>
        public GoalMetric_ViewModel()
        {
            Authorize();

            LoadData();
        }

        /// <summary>
        /// CanAdd and CanViewList are plain auto-properties that raise no change notification, so
        /// values set after binding would not reach the view.
        /// </summary>
        private void Authorize()
        {
            CanAdd = securityService.Authorize(MivoLix.ListOperationName_New.A_Metric);
            CanViewList = securityService.Authorize(MivoLix.ListOperationName_New.V_Metric_L);

        }
        public bool CanAdd
        {
            get;
            set;
        }

        public bool CanViewList
        {
            get;
            set;
        }

        public void LoadData()
        {
            try
            {
                // Loading the XML first means a malformed GoalMetric.xml skips filling
                // the dropdown lists. The error is only logged, and the lists stay null.
                if (System.IO.File.Exists(xmlPath))
                    xDoc = System.Xml.Linq.XDocument.Load(xmlPath);

                // The lists hold translated display text, in this order: Money, Decimal, Integer,
                // then Count, Amount.
                AmountDataTypeList = new List<string>();
                string amountData1 = BriviRen.Framework.LanguageDOM.GetLanguageInstance(pXmlProvider).GetLanguageByTagName("Money");
                AmountDataTypeList.Add(amountData1);
                string amountData2 = BriviRen.Framework.LanguageDOM.GetLanguageInstance(pXmlProvider).GetLanguageByTagName("Decimal");
                AmountDataTypeList.Add(amountData2);
                string amountData3 = BriviRen.Framework.LanguageDOM.GetLanguageInstance(pXmlProvider).GetLanguageByTagName("Integer");
                AmountDataTypeList.Add(amountData3);

                MetricTypeList = new List<string>();
                string metricType1 = BriviRen.Framework.LanguageDOM.GetLanguageInstance(pXmlProvider).GetLanguageByTagName("Count");
                MetricTypeList.Add(metricType1);
                string metricType2 = BriviRen.Framework.LanguageDOM.GetLanguageInstance(pXmlProvider).GetLanguageByTagName("Amount");
                MetricTypeList.Add(metricType2);

                // Rollup data loads last. Its errors are handled inside LoadRollupData, and only
                // one rethrown by the exception policy reaches the catch below.
                LoadRollupData();

            }
            catch (Exception ex)
            {
                var msg = ("An exception GoalMetric_ViewModel::LoadData" + ex.Message + "\n" + ex.StackTrace);
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(msg);             
            }
        }

        /// <summary>
        /// Set only by the select-all handlers. While it is true, single-item checks are ignored;
        /// while it is false, single-item unchecks are ignored.
        /// </summary>
        bool isCheckAll = false;
        /// <summary>
        /// A missing RollupData.xml makes the FileStream constructor throw FileNotFoundException,
        /// which goes to the general catch and the "UI Policy" handler. The stream is closed in
        /// finally whether or not deserializing succeeds.
        /// </summary>
        private void LoadRollupData()
        {
            System.IO.FileStream fs = null;
            string dataPath = @"XmlData/Goal/RollupData.xml";
            try
            {
                System.Xml.Serialization.XmlSerializer xs1 = new System.Xml.Serialization.XmlSerializer(typeof(XmlRollup));
                fs = new System.IO.FileStream(dataPath, System.IO.FileMode.Open);
                XmlRollup rollup = (XmlRollup)xs1.Deserialize(fs);
                // RollupList is created only when the file holds at least one rollup. Otherwise it
                // stays null.
                if (rollup != null && rollup.RollupList != null && rollup.RollupList.Length > 0)
                {
                    RollupList = new BindableCollection<RollupVO>(rollup.RollupList);
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                var message = LanguageResource.ServerDisconnect;
                var title = LanguageResource.Warning;
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(message);
            }
            catch (Exception er)
            {
                logWriter.Write("End load Data from ServiceManager", "General", 2);
                // HandleException returning true means the policy wants the exception to
                // propagate, so it is rethrown to LoadData's catch.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(er,
                        "UI Policy"))
                {
                    throw;
                }
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return;
        }

        /// <summary>
        /// The new field is appended only if the dialog reports CanAdd after it closes. Closing it
        /// any other way adds nothing.
        /// </summary>
        public virtual void ShowRollupFieldInformation()
        {
            RollupFieldInformationViewModel rollupFieldInformationViewModel = new RollupFieldInformationViewModel();
            base.MainView.WindowManager.ShowDialog(rollupFieldInformationViewModel);
            if (rollupFieldInformationViewModel.CanAdd)
            {
                this.Goal_Metric.RollupFieldsList.Add(rollupFieldInformationViewModel.Rollup_Field);
            }
        }

        public virtual void Save()
        {
            try
            {
                // All three values are required, and an empty string counts as missing.
                if((string.IsNullOrEmpty(Goal_Metric.Name) || 
                    string.IsNullOrEmpty(Goal_Metric.MetricType) ||
                    string.IsNullOrEmpty(Goal_Metric.AmountDataType)))
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage("You never input data fully. Please try again!!!");
                    return;
                }

                // LoadFile replaces list_GoalMetric on every save, so the ID below is based on the
                // file's current contents.
                LoadFile();
                if (list_GoalMetric == null)
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage("The saved metrics could not be read. Nothing was saved.");
                    return;
                }
                        
                // The next ID is the last stored metric's ID plus one: if the last ID is "7", the
                // new one is "8", and an empty list gives "1". A non-numeric last ID makes
                // int.Parse throw, and nothing is written.
                int iID = 0;

                if(list_GoalMetric != null && list_GoalMetric.Count > 0)
                {
                    iID = int.Parse(list_GoalMetric[list_GoalMetric.Count - 1].ID);
                }

                Goal_Metric.ID = (++iID).ToString();

                GoalMetricList glm = new GoalMetricList();
                list_GoalMetric.Add(Goal_Metric);
                glm.ListGoalMetric = list_GoalMetric;
                // FileMode.Create truncates the file, so the whole list, including the new metric,
                // is written again.
                System.IO.FileStream fs = new System.IO.FileStream("XmlData/Goal/GoalMetric.xml", System.IO.FileMode.Create);

                System.Xml.Serialization.XmlSerializer xs1 = new System.Xml.Serialization.XmlSerializer(typeof(GoalMetricList));
                xs1.Serialize(fs, glm);
                fs.Close();

                // Reloads an open metric list tab, if one exists, so it shows the new entry.
                GoalMetricList_ViewModel glm_VM = MainView.GetMDIView<GoalMetricList_ViewModel>();
                if(glm_VM != null)
                {
                    glm_VM.LoadXmlData();
                    glm_VM.SearchGoalMetric();
                }
                Goal_Metric.Clear();

            }
            catch (Exception ex)
            {
                // Any failure reaches the caller before the success message, so that message
                // appears only after a complete write.
                throw ex;
            }
            BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
        }

        /// <summary>
        /// Rebuilds list_GoalMetric from GoalMetric.xml. OpenOrCreate creates the file empty if it
        /// does not exist.
        /// </summary>
        public void LoadFile()
        {
            try
            {
                GoalMetricList gl = null; ;
                System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(GoalMetricList));
                System.IO.FileStream fs = new System.IO.FileStream("XmlData/Goal/GoalMetric.xml", System.IO.FileMode.OpenOrCreate);

                list_GoalMetric = new List<GoalMetric>();
                try
                {
                    // A file that is empty, for example one just created by OpenOrCreate, is
                    // treated as holding no metrics. One that cannot be parsed leaves
                    // list_GoalMetric null, so Save writes nothing.
                    gl = (GoalMetricList)s1.Deserialize(fs);
                }
                catch
                {
                    // A non-empty stream means real content failed to parse. Rethrowing lets the
                    // outer catch log it and set the list to null.
                    if (fs.Length > 0)
                    {
                        fs.Close();
                        throw;
                    }
                    gl = null;
                }

                if (gl != null)
                {                    
                    // A deserialized object whose ListGoalMetric is null makes AddRange throw,
                    // which also ends in the outer catch with the list set to null.
                    list_GoalMetric.AddRange(gl.ListGoalMetric);
                }
                else
                {
                    gl = new GoalMetricList();
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex.ToString(), "General");
                list_GoalMetric = null;
            }
        }

        /// <summary>
        /// Select-all sets the flag first, so per-item check events raised while the rows update
        /// are ignored by ckbRollupFieldItemChecked.
        /// </summary>
        public void ckbRollupField_Checked()
        {
            isCheckAll = true;
            for (int i = 0; i < Goal_Metric.RollupFieldsList.Count(); i++)
            {
                Goal_Metric.RollupFieldsList[i].IsChecked = true;
            }
        }

        public void ckbRollupField_UnChecked()
        {
            isCheckAll = false;
            for (int i = 0; i < Goal_Metric.RollupFieldsList.Count(); i++)
            {
                Goal_Metric.RollupFieldsList[i].IsChecked = false;
            }
        }

        /// <summary>
        /// Marks only the first field whose ID matches the selected row.
        /// </summary>
        public void ckbRollupFieldItemChecked()
        {
            if (isCheckAll) return;
            for (int i = 0; i < Goal_Metric.RollupFieldsList.Count; i++)
            {
                if (Goal_Metric.RollupFieldsList[i].ID == SelectedRollupField.ID)
                {
                    Goal_Metric.RollupFieldsList[i].IsChecked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Acts only while isCheckAll is true, and does not reset the flag itself.
        /// </summary>
        public void ckbRollupFieldItemUnChecked()
        {
            if (!isCheckAll) return;
            for (int i = 0; i < Goal_Metric.RollupFieldsList.Count; i++)
            {
                if (Goal_Metric.RollupFieldsList[i].ID == SelectedRollupField.ID)
                {
                    Goal_Metric.RollupFieldsList[i].IsChecked = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The dialog is pre-filled from the selected row. On confirm, the values are copied into
        /// that row in place rather than replacing it in the list.
        /// </summary>
        public void OnSelectedRollupField()
        {
            RollupFieldInformationViewModel rollupFieldInformationViewModel = new RollupFieldInformationViewModel();
            rollupFieldInformationViewModel.Validate(SelectedRollupField);
            base.MainView.WindowManager.ShowDialog(rollupFieldInformationViewModel);
            if (rollupFieldInformationViewModel.CanAdd)
            {
                this.Copy(rollupFieldInformationViewModel.Rollup_Field);
            }
        }

        /// <summary>
        /// Copies six values onto the selected object. ID and IsChecked are not copied, so the row
        /// keeps its identity and check state.
        /// </summary>
        public void Copy(RollupFields rf)
        {
            this.SelectedRollupField.RollupField = rf.RollupField;
            this.SelectedRollupField.SourceRecordType = rf.SourceRecordType;
            this.SelectedRollupField.SourceField = rf.SourceField;
            this.SelectedRollupField.SourceRecordTypeState = rf.SourceRecordTypeState;
            this.SelectedRollupField.SourceRecordTypeStatus = rf.SourceRecordTypeStatus;
            this.SelectedRollupField.DateField = rf.DateField;
        }

        /// <summary>
        /// Stepping i back after RemoveAt re-tests the element that moved into that slot. For [A
        /// checked, B checked, C], A and then B are removed at index 0, and C remains.
        /// </summary>
        public void Remove()
        {
            for (int i = 0; i < Goal_Metric.RollupFieldsList.Count; i++)
            {
                if (Goal_Metric.RollupFieldsList[i].IsChecked)
                {
                    Goal_Metric.RollupFieldsList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Starts collapsed, and no method in this class changes it.
        /// </summary>
        private Visibility visibility_AddFormula = Visibility.Collapsed;
        public Visibility Visibility_AddFormula
        {
            get { return visibility_AddFormula; }
            set 
            {
                visibility_AddFormula = value;
                NotifyOfPropertyChange(() => Visibility_AddFormula);
            }
        }

        /// <summary>
        /// Set by the two choice handlers below. They write the field directly and then raise
        /// UseFormula's change notification, which has the same effect as going through the setter.
        /// </summary>
        bool useFormula = false;
        public void RollupFieldsChecked()
        {
            useFormula = false;
            NotifyOfPropertyChange(() => UseFormula);
        }

        public void UseFormulaChecked()
        {
            useFormula = true;
            NotifyOfPropertyChange(() => UseFormula);
        }

        public bool UseFormula
        {
            get { return useFormula; }
            set 
            {
                useFormula = value;
                NotifyOfPropertyChange(() => UseFormula);
            }
        }        
    }
}
