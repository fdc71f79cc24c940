/*
 * Month-to-date report condition: a month editor and a year editor whose texts are turned into an
 * MtdVO filter. SetDetail reads name, id and a params string from JSON, decides between single and
 * multiple month selection, sets the group header, and then fills the month and year lists through
 * LoadLocal. Changing either editor publishes this condition on the aggregator. Handle listens for
 * events that either clear the editors or copy another MTD's texts into them. GetResult returns
 * null when nothing usable is selected.
 */
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Newtonsoft.Json.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Common.Aggregator;
using Caliburn.Micro;
using DevExpress.Xpf.Editors;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class MTD : MonthToDateMaster, IHandle<object>
    {
        #region Properties
        /// <summary>
        /// Controls whether LoadLocal puts an empty choice first. SetDetail resets it to true
        /// before the params get a chance to turn it off.
        /// </summary>
        public bool MultiSelected = true;

        protected string name { get; set; }

        protected string id { get; set; }
        #endregion

        public MTD()
        {
            AutomaticCheck = false;
        }

        public override void SetDetail(string json)
        {
            MultiSelected = true;
            JObject detail = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = detail["name"].ToString();
            id = detail["id"].ToString();
            string prams = detail["params"].ToString();
            gpName.Header = name;
            ParseParamsString(prams);
            gpName.Foreground = groupHeaderColor;
            LoadLocal();
        }

        public virtual void Handle(object message)
        {
            // Type checks use exact equality, so subclasses of these event types are ignored.
            if (message.GetType() == typeof(BriviRen.Common.Aggregator.ClearConditionEvent))
            {
                cbxYear.Text = string.Empty;
                cbxMonth.Text = string.Empty;
                return;
            }
            if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                // Only a condition whose runtime type is exactly MTD is copied. A CRMTime, whose
                // month and year selections have a different shape, does not match.
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(MTD))
                {
                    MTD mtd = (message as ReportConditionStateEvent).condition as MTD;
                    cbxMonth.Text = mtd.cbxMonth.Text;
                    cbxYear.Text = mtd.cbxYear.Text;
                }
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
            StringBuilder sb = new StringBuilder();
            // Produces "id:months,year"; for example, an id of m with months 1;3 and year 2020
            // gives "m:1;3,2020".
            sb.AppendFormat("{0}:{1},{2}", id, cbxMonth.Text, cbxYear.Text);
            return sb.ToString();
        }

        public override object GetResult()
        {
            if (cbxMonth.IsNullTextVisible || cbxYear.IsNullTextVisible)
                return null;
            BriviRen.Transformer.Report.VO.MtdVO result = null;
            List<int> months = new List<int>();
            // Multi-select month text is separated by ';'. For example, "3;1;0" parses to 3, 1 and
            // 0, and the filter below keeps [1, 3].
            string[] monthArr = cbxMonth.Text.Split(';');
            for (int i = 0; i < monthArr.Length; i++)
            {
                try
                {
                    int m = 0;
                    if (int.TryParse(monthArr[i], out m))
                        months.Add(m);
                }
                catch (Exception ex)
                { Logger.Write(string.Format("{0}\n{1}", ex.Message, ex.StackTrace)); }
            }
            if (months.Count > 0)
            {
                if (result == null)
                    result = new BriviRen.Transformer.Report.VO.MtdVO();
                // Codes of zero or less are dropped and the rest are sorted in ascending order. If
                // every parsed value is zero or less, Month becomes an empty array rather than
                // null.
                result.Month = months.Where(x=>x>0).OrderBy(m=>m).ToArray();
            }
            try
            {
                int y = 0;
                // The whole year text is parsed as one integer, so year is set only when a single
                // year is selected. The result stays null when neither the months nor the year
                // parsed.
                if (int.TryParse(cbxYear.Text, out y))
                {
                    if (result == null)
                        result = new BriviRen.Transformer.Report.VO.MtdVO();
                    result.year = y;
                }
            }
            catch (Exception ex)
            { Logger.Write(ex); }
            return result;
        }

        protected override void cbxYTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            aggregator.Publish(this);
        }

        protected override void cbxMTD_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
                aggregator.Publish(this);
        }

        public virtual void LoadLocal()
        {
            // Single mode adds ItemMap.None first so the month choice can be left blank.
            if (!MultiSelected)
                MonthItems.Add(ItemMap.None);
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
            // Years are listed newest first, from the current year down to 2005 inclusive, after
            // an empty choice. Both lists are appended to without being cleared.
            YearItems.Add(ItemMap.None);
            for (int y = DateTime.Now.Year; y >= 2005; y--)
                YearItems.Add(new ItemMap() { Code = y.ToString() });
        }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;
            string[] subItems = prams.Split(';');
            foreach (string item in subItems)
            {
                if (item.Equals("required"))
                    this.IsRequired = true;
                // A select_mode entry is split on '=' and compared with the single-mode constant.
                // On a match, the month editor becomes a plain single-select combo.
                if (item.StartsWith("select_mode") && item.Split('=')[1].Equals(ParameterText.SINGLE_MODE))
                {
                    MultiSelected = false;
                    cbxMonth.StyleSettings = new ComboBoxStyleSettings();
                }
            }
        }
    }
}
