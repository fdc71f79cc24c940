/*
 * Holds a report condition made of two day offsets around month boundaries. SetDetail reads a JSON
 * description, sets the group header and the required flag, and stores the name and id used by
 * GetID, GetName and ToString. Handle resets both boxes on a clear event or copies them from
 * another MonthFormat's state event. Each value edit publishes the instance through the
 * aggregator, and GetResult turns the two boxes into a FormatMonthVO.
 */
using System;
using System.Text;
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer.Report.VO;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Controls;
using BriviRen.Report.Condition.ConditionTemplate.Master;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    /// <summary>
    /// Day offset filter for month boundaries, read from the last-day and next-day text boxes.
    /// </summary>
    public class MonthFormat : MonthFormatMaster, IHandle<System.Object>
    {
        public MonthFormat()
            : base()
        { 
        }

        /// <summary>
        /// Unlike VoucherType this loads no data; only the "required" token in params is acted on.
        /// </summary>
        public override void SetDetail(string json)
        {
            // The JSON must carry name, id and params keys; a missing key gives a null token, and
            // calling ToString on it throws.
            var jsonObj = JObject.Parse(json);
            name = jsonObj["name"].ToString();
            id = jsonObj["id"].ToString();
            string parameters = jsonObj["params"].ToString();

            this.gpName.Header = name;

            ParseParamsString(parameters);
            this.gpName.Foreground = groupHeaderColor;
        }

        public virtual void Handle(System.Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // Clearing sets both offsets to "0", not empty, so GetResult still reads numbers.
                this.tbxLastDay.Text = "0";
                this.tbxNextDay.Text = "0";
            }
            else
            {
                if (message.GetType() == typeof(ReportConditionStateEvent))
                {
                    var ev = (message as ReportConditionStateEvent);
                    // Matched by exact type, so state is not copied from a subclass of
                    // MonthFormat.
                    if (ev.condition.GetType() == typeof(MonthFormat))
                    {
                        var condition = ev.condition as MonthFormat;
                        this.tbxLastDay.Text = condition.tbxLastDay.Text;
                        this.tbxNextDay.Text = condition.tbxNextDay.Text;
                    }
                }
            }
        }

        protected string name { get; set; }
        protected string id { get; set; }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams)) return;
            var tmp = prams.Split(';');
            foreach (var pram in tmp)
            {
                // Tokens are compared whole and case-sensitively, so " required" with a leading
                // space does not count, and every other token is ignored.
                if (pram.Equals("required")) this.IsRequired = true;
            }
        }

        public override string GetID()
        {
            return id;
        }

        public override string GetName()
        {
            return name;
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Shows the label contents, not the numbers typed in the text boxes.
            result.AppendFormat("{0}:{1},{2}", this.id, this.lbLastDay.Content, this.lbNextDay.Content);
            return result.ToString();
        }

        /// <summary>
        /// Never returns null. Unparsable text counts as 0.
        /// </summary>
        public override object GetResult()
        {
            FormatMonthVO view = new FormatMonthVO();
            int lastDay = 0;
            Int32.TryParse(this.tbxLastDay.Text, out lastDay);
            int nextDay = 0;
            // A negative entry parses too, so "-2" for the next day gives DaysOfNextMonth = 2.
            Int32.TryParse(this.tbxNextDay.Text, out nextDay);
            view.DaysOfLastMonth = lastDay;
            // The next-month value is negated: entering 3 gives DaysOfNextMonth = -3, while 3 for
            // the last month stays 3.
            view.DaysOfNextMonth = 0 - nextDay;
            return view;
        }

        protected override void ValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Every edit of either box publishes the whole condition; with no aggregator set,
            // nothing is sent.
            if (aggregator != null) aggregator.Publish(this);
        }
    }
}
