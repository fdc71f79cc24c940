/*
 * Provides a required report condition for picking pharmacies from a CBPharmacy combo placed
 * inside a group box built in code. SetDetail takes the name and id from JSON and labels the group
 * box and the prompt. GetResult reports the combo text with a "ph:" prefix, and Handle clears or
 * mirrors that text in response to aggregator events.
 */
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using BriviRen.UserCtrls.Combobox;
using System.Windows.Controls;
using System.Windows;
using BriviRen.Framework;
using BriviRen.Services.UserServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Pharmacy : BriviRen.Common.Report.Template.AbsConditionTemplate, IHandle<System.Object>
    {
        GroupBox gb;
        CBPharmacy cbPharmacy;

        /// <summary>
        /// The visual tree is built here rather than in markup: a group box whose content is the
        /// stretched combo, 25 units high.
        /// </summary>
        public Pharmacy()
        {
            gb = new GroupBox();
            cbPharmacy = new CBPharmacy();
            cbPharmacy.Height = 25;
            cbPharmacy.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            gb.Content = cbPharmacy;
            this.Content = gb;
        }

        private string name = string.Empty;
        private string id = string.Empty;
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
            var pap = cbPharmacy.Text;
            // Null is returned unless the combo has both text and at least one selected item.
            if (string.IsNullOrEmpty(pap) || !cbPharmacy.SelectedItems.Any())
                return null;

            StringBuilder sb = new StringBuilder();
            // The raw combo text is sent, so the result is ph: followed by whatever the combo
            // displays.
            sb.AppendFormat("{0}:{1}", "ph", pap);
            return sb.ToString();
        }

         public  override void SetDetail(string json)
        {
            var jsonObj = JObject.Parse(json);
            // name, id and params must all exist in the JSON, since ToString on a missing key
            // throws.
            name = jsonObj["name"].ToString();
            id = jsonObj["id"].ToString();
            string parameters = jsonObj["params"].ToString();

            this.gb.Header = name;
            this.cbPharmacy.NullText = "Choose " + name;

            this.IsRequired = true;
            this.gb.Foreground = groupHeaderColor;
        }

        public void Handle(System.Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbPharmacy.Text = null;
            }
            else
            {
                if (message.GetType() == typeof(ReportConditionStateEvent))
                {
                    var ev = (message as ReportConditionStateEvent);
                    // Exact type match, so only another Pharmacy condition's text is copied.
                    if (ev.condition.GetType() == typeof(Pharmacy))
                    {
                        this.cbPharmacy.Text = (ev.condition as Pharmacy).cbPharmacy.Text;
                    }
                }
            }
        }
    }      
}
