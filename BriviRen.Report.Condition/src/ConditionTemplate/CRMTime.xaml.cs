/*
 * Time-period condition that reuses the MTD month and year editors but collects one month and
 * possibly several years, and tags the result as month-to-date or year-to-date. The constructor
 * turns the month box into a single-select combo and the year box into a checked (multi-select)
 * combo. SetDetail reads the JSON, whose params string decides the mode, then titles the group
 * from GetName and fills both lists through the inherited LoadLocal. GetResult turns the editor
 * texts into a CRMTimeVO.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using BriviRen.Language;
using BriviRen.Transformer.Report.VO;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class CRMTime : MTD
    {
        #region Properties
        /// <summary>
        /// Defaults to month-to-date; only a "time_type=YTD" parameter turns it off.
        /// </summary>
        public bool isMTD = true;
        #endregion

        public CRMTime()
        {
            // False makes the inherited LoadLocal put ItemMap.None ahead of the months, so the
            // month can be left blank.
            MultiSelected = false;
            cbxMonth.StyleSettings = new ComboBoxStyleSettings();
            cbxYear.StyleSettings = new CheckedComboBoxStyleSettings();
        }

        public override object GetResult()
        {
            // If either editor shows its null text, nothing is selected, so no condition is
            // produced.
            if (cbxMonth.IsNullTextVisible || cbxYear.IsNullTextVisible)
                return null;
            CRMTimeVO vo = new CRMTimeVO();
            vo.isMTD = isMTD;
            int tmp = 0;
            string m = cbxMonth.Text.Trim();
            try
            {
                if (int.TryParse(m, out tmp))
                    vo.month = tmp;
                else return null;
            }
            catch (Exception)
            {
                return null;
            }
            // The checked year box joins selections with ';', so "2019;2020" gives years [2019,
            // 2020]. Parts that don't parse as integers are skipped, and if none parse, vo.year is
            // left unset.
            string[] year = cbxYear.Text.Split(';');
            List<int> years = new List<int>();
            foreach (string y in year)
            {
                try
                {
                    if (int.TryParse(y, out tmp))
                        years.Add(tmp);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            if (years.Count > 0)
                vo.year = years.ToArray();
            return vo;
        }

        public override void SetDetail(string json)
        {
            JObject detail = JObject.Parse(json);
            name = detail["name"].ToString();
            id = detail["id"].ToString();
            string prams = detail["params"].ToString();
            // Parsing must come before the header assignment, because GetName depends on isMTD.
            ParseParamsString(prams);
            gpName.Header = GetName();
            gpName.Foreground = groupHeaderColor;
            LoadLocal();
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
                if (item.StartsWith("time_type"))
                {
                    string type = item.Split('=')[1];
                    if (type.Equals("MTD"))
                        isMTD = true;
                    if (type.Equals("YTD"))
                        isMTD = false;
                }
            }
        }

        public override string GetName()
        {
            if (isMTD)
                return LanguageManager.GetResource("MTD");
            else return LanguageManager.GetResource("YTD");
        }
    }
}
