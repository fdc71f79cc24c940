/*
 * Category filter control that reads its setup from a settings JSON, labels its group box and
 * combo, parses the params string and then loads its list. Items come from the master data service
 * only when params set data_source to the server value, otherwise nothing is loaded. Selection
 * changes publish the control on the aggregator, clear events empty the combo text, and state
 * events copy another Category's text into this one. GetResult joins the selected codes after the
 * "cy" prefix.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    /// <summary>
    /// Category filter, filled from the product hierarchy class "CATEGORY". The result is "cy:"
    /// followed by the chosen codes.
    /// </summary>
    public class Category : ItemMaster, IHandle<object>
    {
        private string name = string.Empty;

        private string id = string.Empty;

        private bool _loadFromServer;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        private bool _brandDependency;

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        public Category()
        { }
        public override void SetDetail(string json)
        {

            // The "name", "id" and "params" keys must all be present, or the indexer returns null
            // and ToString throws.
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            string param = joResponse["params"].ToString();

            gpName.Header = name;
            // The name is appended to the existing NullText, so a second call repeats it.
            cbChoose.NullText += name;
            // Params must be parsed before LoadData, because parsing sets LoadFromServer and
            // LoadData reads it.
            ParseParamsString(param);
            gpName.Foreground = groupHeaderColor;
            LoadData();
        }
        public void Handle(object message)
        {
            // Only clear and state events are handled; brand selections and any other messages are
            // ignored.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
                return;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                // The exact type check means a subclass of Category sent as the condition is not
                // copied.
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(BriviRen.Report.Condition.ConditionTemplate.Category))
                {
                    this.cbChoose.Text = ((message as ReportConditionStateEvent).condition
                        as BriviRen.Report.Condition.ConditionTemplate.Category).cbChoose.Text;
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

        /// <summary>
        /// Returns null when nothing is selected. Each selected item is cast to ItemMap, so an item
        /// of any other type makes the cast yield null and reading Code throws.
        /// </summary>
        public override object GetResult()
        {
            if (cbChoose.SelectedItems == null || cbChoose.SelectedItems.Any() == false) return null;

            List<string> itemList = new List<string>();

            foreach (var item in cbChoose.SelectedItems)
            {
                itemList.Add((item as ItemMap).Code);
            }
            var s_builder = new StringBuilder();
            // Codes keep the selection order, so selecting C1 then C2 gives "cy:C1;C2".
            s_builder.AppendFormat("{0}:{1}", "cy", string.Join(";", itemList));
            return s_builder.ToString();
        }

        public void LoadData()
        {
            // There is no local source here, so without data_source set to the server value the
            // list is left as it is.
            if (LoadFromServer)
            {
                this.LoadServer();
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // The control publishes itself, so handlers read its state from the message; nothing
            // is sent when no aggregator is set.
            if (aggregator != null)
                aggregator.Publish(this);
        }

        private void FillData(List<object> data)
        {
            // Items keep the service's order, and every element must be an itemClassVO, or the
            // cast yields null and reading categoryCode throws.
            data.Apply(x =>
                {
                    var itemclass = x as itemClassVO;
                    this.Items.Add(new ItemMap()
                    {
                        Code = itemclass.categoryCode,
                        Name = itemclass.categoryName
                    });
                });
        }
        private void LoadServer()
        {
            // The list is cleared first, so a null result leaves it empty rather than stale.
            this.Items.Clear();
            var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            // The result must also implement ICollection<object>, or the cast yields null and the
            // list constructor throws.
            var data = service.GetProductHierarchyByClass(
                "CATEGORY");
            if (data == null) return;
            var itemList = new List<object>(data as ICollection<object>);
            this.FillData(itemList);

        }
        /// <summary>
        /// load category by the selected brands
        /// </summary>
        /// <param name="brands"></param>
        private void LoadByBrand(List<object> brands)
        {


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
                // "required" marks the control as required and skips the key=value parsing for
                // that entry.
                if (param.Equals("required"))
                {
                    this.IsRequired = true;
                    continue;
                }
                var pair = param.Split(new char[] { '=' });
                // Entries with more or fewer than one '=' are ignored.
                if (pair != null && pair.Count() == 2)
                {
                    switch (pair[0])
                    {
                        case "data_source":
                            {
                                // Any other data_source value, such as a local one, leaves
                                // LoadFromServer unchanged, and continue moves on to the next
                                // entry.
                                if (!pair[1].Equals(ParameterText.SERVER))
                                    continue;
                                this.LoadFromServer = true;
                                break;
                            }
                        case "data_dependency":
                            {
                                // The brand dependency flag is recorded, but loading here does not
                                // read it.
                                if (pair[1].Contains(ParameterText.BRAND))
                                {
                                    this.BrandDependency = true;
                                }
                                break;
                            }
                    }
                }
            }

        }



    }
}
