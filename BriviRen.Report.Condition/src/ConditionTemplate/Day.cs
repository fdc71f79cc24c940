/*
 * Provides a date-range report condition backed by the dteFrom and dteTo editors. SetDetail reads
 * name, id and params and then publishes this, so listeners receive the initial range. A clear
 * event resets both dates to now, and a state event copies both dates from another Day. Each
 * change is republished. GetResult returns a DayVO with both dates formatted as yyyyMMdd.
 */
using System;
using System.Text;
using Caliburn.Micro;
using BriviRen.Security;
using BriviRen.Framework;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Newtonsoft.Json.Linq;
using BriviRen.Common.Report;
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.VO;
using DevExpress.Xpf.Editors;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Day : DateMaster, IHandle<Object>
    {
        private string name = string.Empty;
        private string id = string.Empty;

        public Day()
        {
        }

        /// <summary>
        /// The JSON must carry the name, id and params keys. The Publish call at the end relies on
        /// aggregator already being set.
        /// </summary>
        public override void SetDetail(string json)
        {
            var r = JObject.Parse(json);

            this.name = r["name"].ToString();
            this.id = r["id"].ToString();

            var p = r["params"].ToString();

            this.gpName.Header = this.name;

            this.ParseParamsString(p);

            this.gpName.Foreground = this.groupHeaderColor;

            aggregator.Publish(this);
        }

        public void Handle(Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // DateTime.Now includes the time of day, but GetResult formats only the date part.
                this.dteTo.DateTime = DateTime.Now;
                this.dteFrom.DateTime = DateTime.Now;
                aggregator.Publish(this);
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent)
                && (message as ReportConditionStateEvent).condition.GetType() == typeof(Day))
            {
                this.dteTo.DateTime = ((message as ReportConditionStateEvent).condition as Day).dteTo.DateTime;
                this.dteFrom.DateTime = ((message as ReportConditionStateEvent).condition as Day).dteFrom.DateTime;
                aggregator.Publish(this);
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
            // Uses the editors' displayed text, giving "id:from,to".
            sb.AppendFormat("{0}:{1},{2}",
                            this.id, 
                            this.dteFrom.Text,
                            this.dteTo.Text);
            return sb.ToString();
        }

        public override object GetResult()
        {
            // Returns null if either editor shows no text. Otherwise both DateTime values are
            // formatted as a four-digit year followed by a two-digit month and a two-digit day,
            // with no separators.
            if (string.IsNullOrEmpty(this.dteFrom.Text)
                || string.IsNullOrEmpty(this.dteTo.Text))
                return null;

            return new DayVO
            {
                FromDate = this.dteFrom.DateTime.ToString("yyyyMMdd"),
                ToDate = this.dteTo.DateTime.ToString("yyyyMMdd")
            };
        }

        /// <summary>
        /// Edits to the from-date publish this so that listeners see the new range. It is skipped
        /// while no aggregator is set.
        /// </summary>
        protected override void dteFrom_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.aggregator != null) aggregator.Publish(this);
        }

        /// <summary>
        /// Only the exact entry "required" is recognized among the ';'-separated params.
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
