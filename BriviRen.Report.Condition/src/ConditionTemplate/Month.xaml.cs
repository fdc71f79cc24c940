/*
 * A report condition control for picking one or more months. SetDetail parses a JSON config,
 * applies the params (required flag, single-select mode), then fills the month list, so the mode
 * is known before the list is built. Handle reacts to aggregator messages: a clear event empties
 * the box, and a state event from another Month copies its text. GetResult turns the selected
 * items' codes into a "month:" string, and changes to the selection publish this control on the
 * aggregator.
 */
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    /// <summary>
    /// Month.xaml 的互動邏輯
    /// </summary>
    public class Month : MonthMaster, IHandle<object>
    {
        /// <summary>
        /// Defaults to multi-select. ParseParamsString sets it to false for single mode, and
        /// LoadLocal reads it to decide whether to put ItemMap.None first.
        /// </summary>
        public bool MultiSelected = true;
        public Month()
        {
            AutomaticCheck = false;


        }

        protected string name
        {
            get; set;
        }
        protected string id
        {
            get; set;
        }
        public override void SetDetail(string json)
        {
            // Reset on each call, so single mode is applied only when the current params ask for
            // it.
            MultiSelected = true;

            // The name, id and params keys must all be present. A missing key gives a null token,
            // and its ToString call throws.
            JObject opt = JObject.Parse(json);

            name = opt["name"].ToString();

            id = opt["id"].ToString();

            string prams = opt["params"].ToString();

            this.gpName.Header = name;

            // Must run before LoadLocal, because LoadLocal depends on the MultiSelected value this
            // sets.
            ParseParamsString(prams);
            gpName.Foreground = groupHeaderColor;

            LoadLocal();

        }
        public virtual void Handle(object message)
        {
            // Exact type comparison, so subclasses of these event types fall through and are
            // ignored.
            if (message.GetType() == typeof(BriviRen.Common.Aggregator.ClearConditionEvent))
            {
                this.cbxMonth.Text = string.Empty;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent) &&
                 (message as ReportConditionStateEvent).condition.GetType() == typeof(Month))
            {
                var v = (message as ReportConditionStateEvent).condition as Month;
                this.cbxMonth.Text = v.cbxMonth.Text;
            }



        }
        public override string GetID()
        {
            return this.id;
        }

        public override string GetName()
        {
            return name;
        }

        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            // Uses the id and the raw displayed text. For example, id m1 produces "m1:" followed
            // by whatever the box shows.
            value.AppendFormat("{0}:{1}", this.id, this.cbxMonth.Text);
            return value.ToString();
        }

        public override object GetResult()
        {
            // When the null text is showing, nothing is selected, so there is no condition to
            // send.
            if (this.cbxMonth.IsNullTextVisible)
            {
                return null;
            }
            {
                List<string> selectedList = new List<string>();
                this.cbxMonth.Text.Split(';');
                // A null or empty selection also yields null rather than "month:".
                if (this.cbxMonth.SelectedItems == null || !this.cbxMonth.SelectedItems.Any())
                {
                    return null;
                }
                else
                {
                    foreach (var item in cbxMonth.SelectedItems)
                    {
                        selectedList.Add((item as ItemMap).Code);
                    }
                }

                StringBuilder value = new StringBuilder();
                // The key is always the literal "month", not the id. Selecting January and March
                // gives "month:1;3".
                value.AppendFormat("{0}:{1}", "month", string.Join(";", selectedList));
                return value.ToString();

            }
        }

        protected override void cbxYTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Publishes the control itself, so subscribers can read its current selection.
            aggregator.Publish(this);
        }

        protected override void cbxMTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {

            if (null != aggregator)
                aggregator.Publish(this);

        }

        public virtual void LoadLocal()
        {
            // In single mode, ItemMap.None is added ahead of the twelve months, whose codes run
            // from "1" to "12".
            if (!MultiSelected)
            {
                MonthItems.Add(ItemMap.None);
            }
            MonthItems.Add(new ItemMap() { Code = "1", Name = "January" });
            MonthItems.Add(new ItemMap() { Code = "2", Name = "February" });
            MonthItems.Add(new ItemMap() { Code = "3", Name = "March" });
            MonthItems.Add(new ItemMap() { Code = "4", Name = "April" });
            MonthItems.Add(new ItemMap() { Code = "5", Name = "May" });
            MonthItems.Add(new ItemMap() { Code = "6", Name = "Jun" });
            MonthItems.Add(new ItemMap() { Code = "7", Name = "July" });
            MonthItems.Add(new ItemMap() { Code = "8", Name = "August" });
            MonthItems.Add(new ItemMap() { Code = "9", Name = "September" });
            MonthItems.Add(new ItemMap() { Code = "10", Name = "October" });
            MonthItems.Add(new ItemMap() { Code = "11", Name = "Novemver" });
            MonthItems.Add(new ItemMap() { Code = "12", Name = "December" });

        }
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;
            // Params are ';'-separated tokens. A select_mode token with no '=' makes the [1] index
            // throw.
            string[] ps = prams.Split(';');
            foreach (string p in ps)
            {
                if (p.Equals("required"))
                {
                    this.IsRequired = true;
                }
                if (p.StartsWith("select_mode"))
                {
                    if (p.Split('=')[1].Equals(ParameterText.SINGLE_MODE))
                    {
                        MultiSelected = false;
                        // Swaps the editor to plain combo-box style, so only one month is picked
                        // at a time.
                        cbxMonth.StyleSettings = new DevExpress.Xpf.Editors.ComboBoxStyleSettings();
                    }

                }
            }
        }
    }
}
