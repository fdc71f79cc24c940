/*
 * Provides a range report condition for bill values. Each row in Items holds optional From and To
 * bounds, and GetResult encodes the rows into a "bv:" string with one entry per non-empty row.
 * SetDetail stores name and id and applies params: "required" sets IsRequired, and the SINGLE_MODE
 * text hides the add button. Row changes are published through the aggregator via
 * NotifyItemsChangedEvent, and message handling is passed to the base class.
 */
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class BillValue : RangeValueMaster
    {
        private string name = string.Empty;

        private string id = string.Empty;

        public BillValue()
        { }
        public override void SetDetail(string json)
        {
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            string param = joResponse["params"].ToString();

            gpName.Header = name;
            ParseParamsString(param);
            gpName.Foreground = groupHeaderColor;
        }
        public override void Handle(object message)
        {
            base.Handle(message);
        }
        public override string GetID()
        {
            return id;
        }

        public override string GetName()
        {
            return name;
        }
        public override object GetResult()
        {
            List<string> itemList = new List<string>();
            foreach (var item in this.Items)
            {
                //empty item
                if (!item.From.HasValue && !item.To.HasValue)
                    continue;
                //error item        
                if (item.To.HasValue && item.From.HasValue && item.From.Value > item.To.Value)
                {
                    // A row with From above To is sent as the marker "e" instead of its bounds;
                    // rows with equal bounds pass as normal ranges.
                    itemList.Add("e");
                    continue;
                }
                // A missing bound leaves its side of '#' empty. Example: rows (10,50), (null,30),
                // (60,20) and (null,null) give "bv:10#50;#30;e".
                itemList.Add(string.Format("{0}#{1}", item.From.HasValue ? item.From.Value.ToString() : "", item.To.HasValue ? item.To.ToString() : ""));
            }
            // When every row is empty the result is null, not "bv:".
            if (itemList.Count == 0)
                return null;
            return string.Format("{0}:{1}", "bv", string.Join(";", itemList));
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(id + ":");
            if(Items!=null)
            {
                foreach (var item in Items)
                {
                    // Null bounds print as nothing, so (5,null) gives "5,;"; the trailing
                    // semicolon is removed after the loop.
                    builder.AppendFormat("{0},{1};", item.From, item.To);
                }
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }

        protected override void NotifyItemsChangedEvent()
        {
            if (aggregator != null)
                aggregator.Publish(this);
        }

        /// <summary>
        ///parse the params string 
        /// </summary>
        /// <param name="prams"></param>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;
            string[] s_prams = prams.Split(new char[] { ';' });
            foreach (var param in s_prams)
            {
                if (param.Equals("required"))
                {
                    this.IsRequired = true;
                }
                // Checked as a whole segment, not as a key=value pair, and independently of the
                // "required" check.
                if (param.Equals(ParameterText.SINGLE_MODE))
                {
                    this.BtnAdd.Visibility = Visibility.Hidden;
                }
            }

        }

    }
}
