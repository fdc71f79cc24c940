/*
 * Provides a free-entry report condition for BA operating days. SetDetail stores name and id,
 * takes the header from a language resource rather than the JSON name, and reads only the required
 * flag from params. Edits are published through the aggregator, a ClearConditionEvent empties the
 * editor, and GetResult returns the entered text prefixed with "bo:", or null when nothing is
 * entered.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Language;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class BaOperatingDays : OperatingMaster,IHandle<object>
    {
        private string name = string.Empty;

        private string id = string.Empty;

        public BaOperatingDays()
        { }
        public override void SetDetail(string json)
        {
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            string param = joResponse["params"].ToString();

            // The JSON name is still stored and returned by GetName but is not shown as the
            // header.
            gpName.Header = LanguageManager.GetResource("BA_OPERATING_DAY");
            ParseParamsString(param);
            gpName.Foreground = groupHeaderColor;
        }

        public void Handle(object message)
        {
            // Only a clear is handled; every other message, including state events, is ignored.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                edChoose.Text = null;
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
            var builder = new StringBuilder();
            builder.AppendFormat("{0}:{1}", id, edChoose.Text);
            return builder.ToString();
        }

        public override object GetResult()
        {
            // Null or empty text yields null, so the condition is left out; text 5 gives "bo:5".
            if(string.IsNullOrEmpty(edChoose.Text)==true)
                return null;
            var s_builder = new StringBuilder();
            s_builder.AppendFormat("{0}:{1}", "bo", edChoose.Text);
            return s_builder.ToString();
        }

        protected override void edChoose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Publishes on each edit change when an aggregator is present.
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
                // Only an exact "required" segment has an effect; key=value segments are ignored.
                if (param.Equals("required"))
                {
                    this.IsRequired = true;
                }
            }

        }


    }
}
