/*
 * A report condition for a week number typed into a numeric input. SetDetail reads name, id,
 * field_name and params from JSON, and only the required flag is taken from params. Handle empties
 * the input on a clear event, or copies the text from another WeekNumber on a state event.
 * GetResult returns "weekNumber:" plus the text, or null when the input is empty. Each edit
 * publishes this control on the aggregator.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using BriviRen.Report.Condition.Master;
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class WeekNumber : WeekNumberMaster, IHandle<object>
    {
        public WeekNumber()
            : base()
        {
        }

        /// <summary>
        /// Empty defaults, so GetID and GetName return "" until SetDetail has run.
        /// </summary>
        private string name = string.Empty;
        private string id = string.Empty;

        public override void SetDetail(string json)
        {
            JObject opt = JObject.Parse(json);
            name = opt["name"].ToString();
            id = opt["id"].ToString();
            // Sets FieldName from the field_name key, which must be present, otherwise ToString on
            // the missing token throws.
            FieldName = opt["field_name"].ToString();
            var prams = opt["params"].ToString();
            this.gpName.Header = name;

            ParseParamsString(prams);
        }

        public override string GetID()
        {
            return this.id;
        }

        public override string GetName()
        {
            return name;
        }

        public virtual void Handle(object message)
        {
            if (message.GetType() == typeof(BriviRen.Common.Aggregator.ClearConditionEvent))
            {
                this.inputNumberWeek.Text = string.Empty;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent) &&
                   (message as ReportConditionStateEvent).condition.GetType() == typeof(WeekNumber))
            {
                var v = (message as ReportConditionStateEvent).condition as WeekNumber;
                this.inputNumberWeek.Text = v.inputNumberWeek.Text;
            }
        }

        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.AppendFormat("{0}:{1}", this.id, this.inputNumberWeek.Text);
            return value.ToString();
        }

        public override object GetResult()
        {
            // The text is not parsed here. Empty means no condition, and "12" gives
            // "weekNumber:12".
            if (string.IsNullOrEmpty(this.inputNumberWeek.Text))
            {
                return null;
            }

            StringBuilder value = new StringBuilder();
            value.AppendFormat("{0}:{1}", "weekNumber", this.inputNumberWeek.Text);
            return value.ToString();
        }

        protected override void inputValue_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Publishing is skipped when no aggregator has been set.
            if (null != aggregator)
                aggregator.Publish(this);
        }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;
            string[] ps = prams.Split(';');
            foreach (string p in ps)
            {
                // "required" is the only token recognised, and any other token is ignored.
                if (p.Equals("required"))
                {
                    IsRequired = true;
                }
            }
        }
    }
}
