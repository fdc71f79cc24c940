/*
 * Wraps a list of unit and value thresholds as a high-value transaction condition. SetDetail sets
 * the name, id and required flag from JSON. GetResult and ToString format the Items list, and each
 * change to the list is published on the aggregator through NotifyItemsChangedEvent.
 */
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class HighValueTransaction : HighTransactionMaster
    {

        private string name = String.Empty;
        private string id = String.Empty;
        public HighValueTransaction()
            : base()
        {

        }

        public override void SetDetail(string json)
        {
            JObject jo = JObject.Parse(json);
            name = jo["name"].ToString();
            id = jo["id"].ToString();
            string param = jo["params"].ToString();

            this.gpName.Header = name;
            this.ParseParamsString(param);
            this.gpName.Foreground = groupHeaderColor;
        }

        /// <summary>
        /// Adds nothing; all message handling is left to the base class.
        /// </summary>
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

        /// <summary>
        /// Each item becomes "unit#value", with missing parts written as 0. For example, units 3
        /// with no value plus units 5 with value 100 give "transactionValue:3#0;5#100". An empty
        /// list returns null.
        /// </summary>
        public override object GetResult()
        {
            List<string> listValue = new List<string>();
            foreach (TransactionValue obj in this.Items)
            {
                listValue.Add(String.Format("{0}#{1}", obj.TotalUnit.HasValue ? obj.TotalUnit.Value.ToString() : "0", obj.TotalValue.HasValue ? obj.TotalValue.ToString() : "0"));
            }

            if (listValue.Count == 0)
            {
                return null;
            }

            return String.Format("{0}:{1}", "transactionValue", String.Join(";", listValue));
        }

        /// <summary>
        /// Produces "id:unit,value;..." and then drops the final separator. Null parts print as
        /// empty text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(id+":");
            if (this.Items != null)
            {
                foreach (TransactionValue obj in this.Items)
                {
                    sb.AppendFormat("{0},{1};", obj.TotalUnit, obj.TotalValue);
                }
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Publishing the control lets listeners recompute from its current items.
        /// </summary>
        protected override void NotifyItemsChangedEvent()
        {
            if (this.aggregator != null)
            {
                this.aggregator.Publish(this);
            }
        }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
            {
                return;
            }


            foreach (string x in prams.Split(';'))
            {
                if (x.Equals("required"))
                {
                    this.IsRequired = true;
                }
            }
        }
    }
}
