using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using MivoLix.Views.Common;
using MivoLix.Views.Goal.Class;

namespace MivoLix.Views
{
    /// <summary>
    /// Edit screen of a goal metric picked in the metric list. It shows the add screen's form on a
    /// copy of the metric, and Save writes that copy back in place of the entry with the same ID
    /// in XmlData/Goal/GoalMetric.xml.
    /// </summary>
    [UseView("GoalMetric_View")]
    public class EditGoalMetric_ViewModel : GoalMetric_ViewModel
    {
        private GoalMetric m_selectedGoalMetric;

        /// <summary>
        /// Saving an edit needs the edit right, where the add screen checks the add right.
        /// </summary>
        public EditGoalMetric_ViewModel()
        {
            CanAdd = securityService.Authorize(ListOperationName_New.E_Metric);
        }

        /// <summary>
        /// The metric being edited. The form works on a copy, so the list row changes only once
        /// the edit is saved and the list reloads the file.
        /// </summary>
        public GoalMetric SelectedGoalMetric
        {
            get { return m_selectedGoalMetric; }
            set
            {
                m_selectedGoalMetric = value;
                if (value != null)
                {
                    Goal_Metric = new GoalMetric
                    {
                        ID = value.ID,
                        Name = value.Name,
                        MetricType = value.MetricType,
                        AmountDataType = value.AmountDataType,
                        RollupFieldsList = new ObservableCollection<RollupVO>(value.RollupFieldsList ?? new ObservableCollection<RollupVO>())
                    };
                }
                NotifyOfPropertyChange(() => SelectedGoalMetric);
            }
        }

        public override void Save()
        {
            if (string.IsNullOrEmpty(Goal_Metric.Name) ||
                string.IsNullOrEmpty(Goal_Metric.MetricType) ||
                string.IsNullOrEmpty(Goal_Metric.AmountDataType))
            {
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage("You never input data fully. Please try again!!!");
                return;
            }

            // The file is read again so that metrics added or deleted meanwhile are kept.
            LoadFile();
            if (list_GoalMetric == null)
            {
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage("The saved metrics could not be read. Nothing was saved.");
                return;
            }
            int index = list_GoalMetric.FindIndex(g => g.ID == Goal_Metric.ID);
            if (index >= 0)
            {
                list_GoalMetric[index] = Goal_Metric;
            }
            else
            {
                // Deleted from the list while it was being edited: written back under its ID.
                list_GoalMetric.Add(Goal_Metric);
            }

            GoalMetricList glm = new GoalMetricList();
            glm.ListGoalMetric = list_GoalMetric;
            using (FileStream fs = new FileStream("XmlData/Goal/GoalMetric.xml", FileMode.Create))
            {
                new XmlSerializer(typeof(GoalMetricList)).Serialize(fs, glm);
            }

            GoalMetricList_ViewModel glm_VM = MainView.GetMDIView<GoalMetricList_ViewModel>();
            if (glm_VM != null)
            {
                glm_VM.LoadXmlData();
                glm_VM.SearchGoalMetric();
            }
            BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
        }
    }
}
