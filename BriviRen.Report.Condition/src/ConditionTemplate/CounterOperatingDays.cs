/*
 * Provides a report condition with a single edChoose editor. SetDetail stores name and id, uses a
 * localized header and reads only the "required" flag from params. Through the aggregator it
 * clears the text or restores it from another instance of the same type. Every edit publishes
 * this. GetResult turns the text into a "co:" string.
 */
using System.Text;
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Security;
using BriviRen.Services.ReportServices;
using Newtonsoft.Json.Linq;
using System;
using MivoLix;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class CounterOperatingDays : OperatingMaster, IHandle<Object>
    {
        private string name = string.Empty;
        private string id = string.Empty;

        public CounterOperatingDays()
        {
        }

        /// <summary>
        /// Unlike the other conditions, the header comes from the language resource and not from
        /// the JSON name.
        /// </summary>
        public override void SetDetail(string json)
        {
            var r = JObject.Parse(json);

            this.name = r["name"].ToString();
            this.id = r["id"].ToString();

            var p = r["params"].ToString();

            this.gpName.Header = LanguageManager.GetResource("COUNTER_OPERATING_DAY");

            this.ParseParamsString(p);

            this.gpName.Foreground = this.groupHeaderColor;

        }

        /// <summary>
        /// The ReportConditionStateEvent branch needs the condition's runtime type to be exactly
        /// CounterOperatingDays, and it copies only the editor text.
        /// </summary>
        public void Handle(Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.edChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent)
                && (message as ReportConditionStateEvent).condition.GetType() == typeof(CounterOperatingDays))
            {
                this.edChoose.Text = ((message as ReportConditionStateEvent).condition as CounterOperatingDays).edChoose.Text;

            }
        }

        public override string GetID()
        {
            return this.id;
        }

        public override string GetName()
        {
            return this.name;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", this.id, this.edChoose.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Returns null for empty text. Otherwise the fixed prefix "co" is used, so text "5" gives
        /// "co:5".
        /// </summary>
        public override Object GetResult()
        {
            if (string.IsNullOrEmpty(this.edChoose.Text)) return null;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "co", this.edChoose.Text);
            return sb.ToString();
        }

        protected override void edChoose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.aggregator != null) aggregator.Publish(this);
        }

        /// <summary>
        /// Only the exact entry "required" is recognized, and every other entry is ignored.
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams)) return;
            var arrPrams = prams.Split(';');

            foreach (string item in arrPrams)
            {
                if (item.Equals("required"))
                {
                    this.IsRequired = true;
                }
            }
        }


    }
}
