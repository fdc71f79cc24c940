/*
 * Provides an expiry-period condition control: a numeric text box paired with day and month radio
 * buttons. SetDetail loads the name, id and required flag from JSON. GetResult turns the entry
 * into an ExpValueVO holding either Month or Day, and each edit is published on the aggregator.
 * Handle resets the control on a clear event, and on a restore event it copies the text and unit
 * from another ExpiredValue.
 */
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Transformer.Report.VO;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class ExpiredValue : ExpiredControlMaster, IHandle<object>, IHandle
    {
        private string name = String.Empty;
        private string id = String.Empty;
        public ExpiredValue()
            : base()
        {            
           
        }

        /// <summary>
        /// Reads name, id and params. Of the params, only the "required" token matters.
        /// </summary>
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

        public override string GetID()
        {

            return id;
        }

        public override string GetName()
        {
            return name;
        }

        /// <summary>
        /// Returns null when the text is empty or neither unit is checked. Text that isn't an
        /// integer parses to 0, so "abc" with Month checked yields Month = 0, while "12" with Day
        /// checked yields Day = 12.
        /// </summary>
        public override object GetResult()
        {
            if(string.IsNullOrEmpty(this.edValue.Text))
            {
                return null;
            }

            ExpValueVO expVal = new ExpValueVO();
            int val = 0;
            int.TryParse(this.edValue.Text, out val);

            // IsChecked is nullable, so both HasValue and Value are tested. Month wins if both
            // buttons report checked.
            if (this.monthRbtn.IsChecked.HasValue && this.monthRbtn.IsChecked.Value)
            {
                expVal.Month = val;
            } 
            else if (this.dayRbtn.IsChecked.HasValue && this.dayRbtn.IsChecked.Value)
            {
                expVal.Day = val;
            }
            else
            {
                return null;
            }

            return expVal;
        }

        /// <summary>
        /// Falls back to an empty string when GetResult has no value, so the display never shows
        /// null.
        /// </summary>
        public override string ToString()
        {
            object result = this.GetResult();

            if (result != null)
            {
                return result.ToString();
            }
            return String.Empty;
        }

        public virtual void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // Clearing resets the unit to days as well as emptying the value.
                this.edValue.Text = null;
                this.dayRbtn.IsChecked = true;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                var condition = message as ReportConditionStateEvent;
                if (condition.condition.GetType() == typeof(ExpiredValue))
                {
                    var temp = condition.condition as ExpiredValue;

                    this.edValue.Text = temp.edValue.Text;
                    // Both unit buttons are copied so the selected unit matches the source.
                    this.dayRbtn.IsChecked = temp.dayRbtn.IsChecked;
                    this.monthRbtn.IsChecked = temp.monthRbtn.IsChecked;
                    
                }
            }
        }

        /// <summary>
        /// Each edit publishes the control so listeners see the new value.
        /// </summary>
        protected override void edChoose_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.aggregator != null)
            {
                this.aggregator.Publish(this);
            }
        }

        /// <summary>
        /// Only the exact token "required" is recognised; every other token is ignored.
        /// </summary>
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
