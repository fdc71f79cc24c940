/*
 * Provides a staff-selection report condition whose choices are loaded from either the user web
 * service or the local store once the JSON detail is applied. The list is reloaded when a Counter
 * condition arrives as a message while counter dependency is set. SetDetail reads name, id and a
 * params string, and ParseParamsString turns that string into the LoadFromServer, LoadFromLocal
 * and CounterDependency flags; LoadData then uses those flags to pick the source, so parsing has
 * to come first. Selections are published through the aggregator, and GetResult encodes the chosen
 * staff codes as a "ba:" prefixed, semicolon-separated string.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.LocalService;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class BA : ItemMaster, IHandle<object>
    {
        /// <summary>
        /// Set by ParseParamsString from data_source. When both this flag and LoadFromLocal end up
        /// true, LoadData and LoadByCounter use only the server.
        /// </summary>
        private bool _loadFromServer;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        private bool _loadFromLocal;

        public bool LoadFromLocal
        {
            get { return _loadFromLocal; }
            set { _loadFromLocal = value; }
        }

        /// <summary>
        /// Set when the data_dependency value contains ParameterText.COUNTER; without it, Counter
        /// messages are ignored and the first loaded list stays in place.
        /// </summary>
        private bool _counterDependency;

        public bool CounterDependency
        {
            get { return _counterDependency; }
            set { _counterDependency = value; }
        }



        private string name = string.Empty;

        private string id = string.Empty;

        public BA()
        { }
        public override void SetDetail(string json)
        {
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            // The JSON must carry name, id and params keys, because a missing key gives null from
            // the JObject indexer and ToString on it then throws.
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            string param = joResponse["params"].ToString();

            gpName.Header = name;
            // Appends the name to the combo's existing prompt text rather than replacing it.
            cbChoose.NullText += name;
            ParseParamsString(param);
            gpName.Foreground = groupHeaderColor;
            // Must stay after ParseParamsString. With neither source flag set, LoadData loads
            // nothing and the list is left as it is.
            LoadData();
        }



        public void Handle(object message)
        {
            // Exact type comparison, so a subclass of ClearConditionEvent is not treated as a
            // clear.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
                return;
            }
            // The Counter instance itself is the message; its current SelectedItems are copied
            // into a new list and drive a reload filtered to those counters.
            if (CounterDependency && message is BriviRen.Report.Condition.ConditionTemplate.Counter)//if counter selectchanged do load
            {
                LoadByCounter(
                    new List<object>(
                        (message as BriviRen.Report.Condition.ConditionTemplate.Counter)
                        .cbChoose
                        .SelectedItems as ObservableCollection<object>));
                return;
            }
            if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                // Only state coming from another BA condition is applied; its combo text is copied
                // so this combo shows the same text.
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(BriviRen.Report.Condition.ConditionTemplate.BA))
                {
                    this.cbChoose.Text = ((message as ReportConditionStateEvent).condition
                        as BriviRen.Report.Condition.ConditionTemplate.BA).cbChoose.Text;
                }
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
            builder.AppendFormat("{0}:{1}", id, cbChoose.Text);
            return builder.ToString();
        }
        public void LoadData()
        {
            if (LoadFromServer)
            {
                LoadServer();
            }
            else if (LoadFromLocal)
            {
                LoadLocal();
            }
        }

        public override object GetResult()
        {
            // No selection yields null rather than an empty "ba:" string.
            if (cbChoose.SelectedItems == null || cbChoose.SelectedItems.Any() == false) return null;

            List<string> itemList = new List<string>();

            foreach (var item in cbChoose.SelectedItems)
            {
                itemList.Add((item as ItemMap).Code);
            }
            var s_builder = new StringBuilder();
            // Example: selected staff with codes S1 and S2 give "ba:S1;S2".
            s_builder.AppendFormat("{0}:{1}", "ba", string.Join(";", itemList));
            return s_builder.ToString();
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Publishing the control itself lets handlers read its selection; nothing is sent when
            // no aggregator is set.
            if (aggregator != null)
                aggregator.Publish(this);
        }

        private void FillData(staffVO[] data)
        {
            // Server results are sorted by full name before they are added, so the list order does
            // not depend on the service's order.
            data.OrderBy(item => item.staffFullName).Apply(x => {
                    var staff = x as staffVO;
                    this.Items.Add(new ItemMap()
                    {
                        Code = staff.staffCode,
                        Name = staff.staffFullName
                    });
                });
        }
        /// <summary>
        /// Local rows are added in the order returned, and the display name joins first and last
        /// name directly with no space.
        /// </summary>
        private void FillData(DBEntity.staff_tbl[] data)
        {
            data.Apply(x => {
                var staff = x as DBEntity.staff_tbl;
                this.Items.Add(new ItemMap()
                {
                    Code = staff.staff_code,
                    Name = staff.first_name+staff.last_name
                });
            });
        }
        private void LoadLocal()
        {
            this.Items.Clear();
            var data = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>().GetAllStaff();
            // Items was already cleared, so a null result leaves the list empty.
            if (data == null) return;
            this.FillData(data);
        }
        private void LoadServer()
        {
            this.Items.Clear();
            var service = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
           
            // Requests only non-deleted staff in the terminal's channel whose title is one of the
            // BA or CM constants. deleteFlagSpecified has to be true for deleteFlag=false to be
            // sent with the request.
            var data = service.searchStaffBaseInfo(
                new staffSCO()
                {
                    channel = Config.GetInstance.Terminal.Channel,
                    deleteFlag = false,
                    deleteFlagSpecified = true,

                    titleCodes = new searchTextVO() { 
                    @in=new string[]{Constants.STAFF_TITLE_BA,Constants.STAFF_TITLE_CM}}
                });
            if (data == null) return;
            this.FillData(data);
        }
        /// <summary>
        /// load ba by the selected counters
        /// </summary>
        /// <param name="counters"></param>
        private void LoadByCounter(List<object> counters)
        {
            // The list is cleared before the source check, so with neither source flag set a
            // counter change leaves it empty.
            Items.Clear();
            // Each selected counter must be an ItemMap, and its Code is the value filtered on; an
            // empty selection still sends an empty code array.
            var counterCodes = counters.Select(x => (x as ItemMap).Code).ToArray();
            if (LoadFromServer)
            {
                var service = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();

                // Unlike LoadServer, this query filters by counter codes instead of channel and
                // calls searchStaff; the result goes through the sorted staffVO FillData.
                var data = service.searchStaff(
                    new staffSCO()
                    {
                        counterCodes = counterCodes,
                        deleteFlag = false,
                        deleteFlagSpecified = true,
                        
                        titleCodes = new searchTextVO() {
                         @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM } }
                    });
                if (data == null) return;
                this.FillData(data);
            }
            else if (LoadFromLocal)
            {
                var data = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>()
               .SearchStaffByCounterCodes(counterCodes);
                if (data == null) return;
                this.FillData(data);
            }
        }

        /// <summary>
        ///parse the params string 
        /// </summary>
        /// <param name="prams"></param>
        private void ParseParamsString(string prams)
        {
            // Example: "required;data_source=S;data_dependency=C", where S equals
            // ParameterText.SERVER and C contains ParameterText.COUNTER, sets IsRequired,
            // LoadFromServer and CounterDependency.
            if (string.IsNullOrEmpty(prams))
                return;
            string[] s_prams = prams.Split(new char[] { ';' });
            foreach (var param in s_prams)
            {
                if (param.Equals("required"))
                {
                    this.IsRequired = true;
                    continue;
                }
                var pair = param.Split(new char[] { '=' });
                // Segments without exactly one '=', and unknown keys, are ignored without error.
                if (pair != null && pair.Count() == 2)
                {
                    switch (pair[0])
                    {
                        case "data_source":
                            {
                                // Values other than SERVER or LOCAL leave both source flags
                                // unchanged.
                                if (pair[1].Equals(ParameterText.SERVER))
                                { this.LoadFromServer = true; }
                                else if (pair[1].Equals(ParameterText.LOCAL))
                                {
                                    this.LoadFromLocal = true;
                                }
                                break;
                            }
                        case "data_dependency":
                            {
                                if (pair[1].Contains(ParameterText.COUNTER))
                                {
                                    this.CounterDependency = true;
                                }
                                break;
                            }
                    }
                }
            }

        }

    }
}
