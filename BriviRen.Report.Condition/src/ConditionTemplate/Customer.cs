/*
 * Provides a report condition where the user picks customer codes in a dialog, and reports the
 * selection as a "cusCode:" string with the codes joined by semicolons. SetDetail reads the
 * display name, id and a params string from JSON; the params can make the condition required or
 * make it depend on a Counter condition. When that dependency is on, Counter selections arriving
 * through the event aggregator clear the typed codes and limit the next customer search to those
 * store codes. The edit button loads customers, passes them and the current codes to
 * ChoosingCustomerWindow, writes the chosen codes back and publishes this condition.
 */
namespace BriviRen.Report.Condition.ConditionTemplate
{
    using DevExpress.Xpf.Editors;
    using BriviRen.Common.Aggregator;
    using BriviRen.Common.Report;
    using BriviRen.Framework;
    using BriviRen.Report.Condition.ConditionTemplate.Master;
    using BriviRen.Services.CustomerServices;
    using BriviRen.UserCtrls.ChoosingBox;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.WSProxy.WcfCustomerService;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Caliburn.Micro;
    using System.Text;
    
    public class Customer : ItemCodeMaster,
        IHandle<object>
    {
        /// <summary>
        /// Turned on only by ParseParamsString when a data_dependency param names a counter; until
        /// then Counter messages are ignored by Handle.
        /// </summary>
        bool createdCounterDependency;
        /// <summary>
        /// Snapshot of the Counter condition's selected items, copied into a new list; LoadData
        /// reads each item as an ItemMap and uses its Code.
        /// </summary>
        List<object> createdCounter;
        Dictionary<string, List<object>> objectDependency;

        public Customer()
            : base()
        {
            this.objectDependency = new Dictionary<string, List<object>>();

            gbName.Header = "Customer";
        }

        /// <summary>
        /// ClearConditionEvent is matched by exact type and only empties the codes. A Counter
        /// message also empties them, because the next search will be limited to the newly selected
        /// counters.
        /// </summary>
        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                teCode.Text = null;
                return;
            }

            if (message is Counter && this.createdCounterDependency)
            {
                teCode.Text = null;
                createdCounter = new List<object>((message as Counter).cbChoose.SelectedItems);
            }
        }

        /// <summary>
        /// Params are separated by ';'. The exact token "required" sets IsRequired; any other token
        /// counts only if it splits on '=' into exactly two parts, so "a=b=c" is skipped. Of those
        /// pairs, only data_dependency with a value containing ParameterText.COUNTER has an effect.
        /// </summary>
        protected void ParseParamsString(string s_prams)
        {
            if (string.IsNullOrEmpty(s_prams))
                return;

            var prams = s_prams.Split(new char[] { ';' });

            foreach (var p in prams)
            {
                if (p.Equals("required"))
                    base.IsRequired = true;
                else
                {
                    var s = p.Split(new char[] { '=' });

                    if (s != null && s.Count() == 2)
                    {
                        if (s[0] == "data_dependency" && s[1].Contains(ParameterText.COUNTER))
                        {
                            this.createdCounterDependency = true;
                        }
                    }
                }
            }
        }

        private List<customerVO> LoadData()
        {
            List<customerVO> data = new List<customerVO>();

            customerSCO sco = new customerSCO();

            // With counters selected, their codes become the storeCode "in" filter; with none, the
            // criteria object stays empty and the search is not limited by store.
            if (createdCounter != null && createdCounter.Count > 0)
            {
                String[] counterIds = createdCounter.Select(x => (x as ItemMap).Code).ToArray();
                sco.storeCode = new searchTextVO();
                sco.storeCode.@in = counterIds;
            }

            customerVO[] customers = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>().searchCustomers(sco);

            // A null reply from the service leaves the empty list, so callers always get a list.
            if(customers != null)
            {
                data = new List<customerVO>(customers);
            }

            return data;
        }

        protected override void ButtonEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            // Nothing runs without an aggregator, since the busy events and the final publish both
            // go through it.
            if (aggregator == null)
                return;

            List<customerVO> customers = new List<customerVO>();
            aggregator.Publish(new BriviRen.Common.Aggregator.IsBusyEvent() { IsBusy = true });
            customers = this.LoadData();
            List<string> points = null;

            // Splits on ';', matching the format written below, so "C1;C2" is passed to the dialog
            // as ["C1","C2"].
            if(!string.IsNullOrEmpty(teCode.Text))
            {
                points = new List<string>(teCode.Text.Split(new char[] { ';' }));
            }

            ChoosingCustomerWindow box = new ChoosingCustomerWindow(customers, points);
            UserCtrls.DialogHelper.DialogHelper.ShowDialog(box);
            aggregator.Publish(new BriviRen.Common.Aggregator.IsBusyEvent() { IsBusy = false });
            // Only a true DialogResult changes the codes and publishes; a cancelled or closed
            // dialog leaves everything as it was.
            if (box.DialogResult.HasValue)
            {
                if (box.DialogResult.Value == true)
                {
                    List<string> codes = box.CustomerCodes;
                    if (codes != null && codes.Count() > 0)
                    {
                        // Joins the chosen codes with ';', e.g. ["C1","C2","C3"] becomes
                        // "C1;C2;C3".
                        teCode.Text = codes.Aggregate((a, b) => a + ";" + b);
                    }
                    else
                    {
                        teCode.Text = string.Empty;
                    }

                    PublishEvent();
                }
            }
        }

        public virtual void PublishEvent()
        {
            this.aggregator.Publish(this);
        }

        string name = string.Empty;
        string id = string.Empty;

        /// <summary>
        /// The JSON must contain name, id and params; a missing key gives a null token, and calling
        /// ToString on it throws.
        /// </summary>
        public override void SetDetail(string json)
        {
            var JObject = Newtonsoft.Json.Linq.JObject.Parse(json);

            name = JObject["name"].ToString();
            id = JObject["id"].ToString();
            string prams = JObject["params"].ToString();
            gbName.Header = name;
            ParseParamsString(prams);
            gbName.Foreground = groupHeaderColor;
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
            sb.AppendFormat("{0}:{1}", id, teCode.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Returns null when no codes are entered; otherwise, for codes "C1;C2", it returns
        /// "cusCode:C1;C2".
        /// </summary>
        public override object GetResult()
        {
            if (string.IsNullOrEmpty(teCode.Text))
                return null;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "cusCode", this.teCode.Text);

            return sb.ToString();
        }
    }
}
