/*
 * Provides a report condition that offers membership levels as choices in a combo box, and reports
 * the selected level codes as a "customerClass:" string. SetDetail sets the header and prompt text
 * from JSON and then loads the levels from the master data service, filtered by the terminal's
 * channel and to entries that are not deleted. Each selection change publishes this condition on
 * the aggregator. Handle empties the choice on a clear event and copies the text of any
 * CustomerClass carried by a ReportConditionStateEvent.
 */
namespace BriviRen.Report.Condition.ConditionTemplate
{
    using BriviRen.Common.Aggregator;
    using BriviRen.Common.Report;
    using BriviRen.Common.Report.Template;
    using BriviRen.Framework;
    using BriviRen.Report.Condition.ConditionTemplate.Master;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.WSProxy.WcfMasterDataService;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Caliburn.Micro;
    using System.Text;

    public class CustomerClass: ItemMaster,
        IHandle<object>
    {
        public CustomerClass()
            : base()
        {
        }

        string name = string.Empty;
        string id = string.Empty;

        /// <summary>
        /// Loading happens at the end of SetDetail, so the item list is rebuilt each time a detail
        /// is applied.
        /// </summary>
        public override void SetDetail(string json)
        {
            var JObject = Newtonsoft.Json.Linq.JObject.Parse(json);

            name = JObject["name"].ToString();
            id = JObject["id"].ToString();
            string prams = JObject["params"].ToString();
            gpName.Header = name;
            // Appends the condition name to the existing prompt text instead of replacing it.
            cbChoose.NullText = cbChoose.NullText + name;
            gpName.Foreground = groupHeaderColor;
            LoadData();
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
            sb.AppendFormat("{0}:{1}", id, cbChoose.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Collects the Code of each selected ItemMap; for levels L1 and L2 the result is
        /// "customerClass:L1;L2". With nothing selected it returns null.
        /// </summary>
        public override object GetResult()
        {
            if (cbChoose.SelectedItems == null || cbChoose.SelectedItems.Any() == false)
                return null;

            List<string> list = new List<string>();
            foreach (var tmp in this.cbChoose.SelectedItems)
            {
                list.Add((tmp as ItemMap).Code);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "customerClass", string.Join(";", list));

            return sb.ToString();
        }

        #region load
        /// <summary>
        /// Items are cleared first so that repeated loads do not duplicate entries; a null reply
        /// leaves the list empty.
        /// </summary>
        public void LoadData()
        {
            Items.Clear();

            ISSMMasterDataService service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            membershipLevelSCO sco = new membershipLevelSCO();
            sco.channel = Config.GetInstance.Terminal.Channel;
            sco.deleteFlag = false;
            // With XmlSerializer-style proxies, the false deleteFlag is only sent because its
            // Specified companion is set to true.
            sco.deleteFlagSpecified = true;

            membershipLevelVO[] lv = service.SearchMembershipLevel(sco);

            if (lv == null)
                return;

            List<object> lvData = new List<object>(lv);

            this.FillData(lvData);
        }

        /// <summary>
        /// Maps each membershipLevelVO to an ItemMap, using levelCode as Code and levelName as
        /// Name.
        /// </summary>
        void FillData(List<object> data)
        {
            var lang = BriviRen.Framework.Config.GetInstance.Terminal.Language;

            data.Apply(x =>
            {
                membershipLevelVO d = x as membershipLevelVO;

                this.Items.Add(new ItemMap()
                {
                    Code = d.levelCode,
                    Name = d.levelName
                });
            });
        }

        #endregion

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Publishes on every selection change so that subscribers can react to the new choice.
            if (aggregator != null)
                aggregator.Publish(this);
        }


        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
                return;
            }

            // Only an event whose condition is exactly CustomerClass is copied; subclasses and
            // other conditions are ignored.
            if (message.GetType() == typeof(BriviRen.Common.Report.Template.ReportConditionStateEvent))
            {
                var evt = message as ReportConditionStateEvent;
                if (evt.condition.GetType() == typeof(CustomerClass))
                {
                    cbChoose.Text = (evt.condition as CustomerClass).cbChoose.Text;
                }
            }
        }
    }
}
