/*
 * Provides a report condition that lets the user pick customer types, loaded from the master data
 * service and turned into a "cusType:" filter string. SetDetail must be called first: it reads the
 * condition's name and id from JSON, labels the group and combo box, then loads the items.
 * Selection changes are published on the aggregator. Handle listens for clear and state-restore
 * events and resets or copies the combo box text. GetResult joins the codes of the selected items,
 * while ToString pairs the id with the displayed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Caliburn.Micro;
using Newtonsoft.Json.Linq;
using System.Windows;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class CustomerType : ItemMaster,
    IHandle<object>
        
    {
        private string name = String.Empty;
        private string id = String.Empty;

        public CustomerType()
        {
        }

        public void LoadData()
        {
            // Clearing first keeps repeated loads from appending duplicates; if the service
            // returns null the list stays empty.
            Items.Clear();
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            typeVO[] customerTypes = masterDataService.GetTypeByClass(TypeClass.REPORT_CUSTOMER_TYPE);
            if (customerTypes == null)
            {
                return;
            }
            List<Object> datalist = new List<Object>(customerTypes);
            FillData(datalist);
        }

        private void FillData(List<object> data)
        {
            // Display names depend on the terminal language: only the exact string "Việt Nam" uses
            // item.name, and any other value uses item.enName, while both branches take the code
            // from item.code.
            String currentLanguage = Config.GetInstance.Terminal.Language;
            data.Apply(x =>
            {
                typeVO item = x as typeVO;
                if (currentLanguage.Equals("Việt Nam"))
                {
                    Items.Add(new ItemMap()
                    {
                        Code = item.code,
                        Name = item.name,
                    });
                }
                else
                {
                    Items.Add(new ItemMap()
                    {
                        Code = item.code,
                        Name = item.enName,
                    });
                }
            });
        }

        public override void SetDetail(string json)
        {
            // The JSON must contain name, id and params keys, since each value is read with
            // ToString. NullText gets the name appended to whatever placeholder text it already
            // holds.
            JObject jsonObject = JObject.Parse(json);
            this.name = jsonObject["name"].ToString();
            this.id = jsonObject["id"].ToString();
            var prams = (string)jsonObject["params"].ToString();
            gpName.Header = name;
            cbChoose.NullText += name;
            gpName.Foreground = groupHeaderColor;
            this.LoadData();
        }

        public override string GetID()
        {
            return id;
        }

        public override string GetName()
        {
            return name;
        }

        public override String ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return result.ToString();
        }

        public override object GetResult()
        {
            // No selection yields null rather than an empty filter; otherwise the selected codes
            // are joined with ';', so codes A and B give "cusType:A;B".
            if (cbChoose.SelectedItems == null || !cbChoose.SelectedItems.Any())
            {
                return null;
            }

            List<String> listResult = new List<string>();
            foreach (var item in this.cbChoose.SelectedItems)
            {
                listResult.Add((item as ItemMap).Code);
            }
            var result = new StringBuilder();
            result.AppendFormat("{0}:{1}", "cusType", string.Join(";", listResult));
            return result.ToString();
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
            {
                // Publishes the condition itself so other subscribers can read its current
                // selection.
                aggregator.Publish(this);
            }
        }

        public void Handle(object message)
        {
            // Matching is by exact type: a clear event empties the text, and a state event is
            // applied only when its condition is exactly a CustomerType, copying that condition's
            // displayed text.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(CustomerType))
                {
                    this.cbChoose.Text = ((message as ReportConditionStateEvent).condition as CustomerType).cbChoose.Text;
                }
            }
        }
    }
}
