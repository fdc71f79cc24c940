/*
 * Produces a rolling-value condition as a RollingVO holding one month and a list of years. It
 * reuses the YTD month and year combos, but the year combo takes several checked years.
 */
using BriviRen.Transformer.Report.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Editors;


namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class RollingValue : YTD
    {
        public RollingValue():base()
        {
            this.cbxYear.StyleSettings = new CheckedComboBoxStyleSettings();
        }

        public override object GetResult()
        {
            // Null unless both a month and a year have been chosen and the month text parses as an
            // integer.
            if (cbxMonth.IsNullTextVisible || cbxYear.IsNullTextVisible) return null;
            RollingVO view = new RollingVO();
            Int32 tmpVal = 0;
            string monthVal = this.cbxMonth.Text.Trim();
            try
            {
                if (Int32.TryParse(monthVal, out tmpVal))
                {
                    view.month = tmpVal;
                }
                else return null;
            }
            catch (Exception)
            {
                return null;
            }

            // Checked years arrive as text joined with ';'. Parts that do not parse are skipped,
            // so 2;x;4 yields years 2 and 4, and year stays unset when no part parses.
            string[] yearStr = this.cbxYear.Text.Split(new char[] { ';' });
            List<int> yearLst = new List<int>();
            foreach (string strVal in yearStr)
            {
                try
                {
                    if (Int32.TryParse(strVal, out tmpVal))
                    {
                        yearLst.Add(tmpVal);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            if (yearLst.Count > 0)
            {
                view.year = yearLst.ToArray();
            }

            return view;
        }
    }
}
