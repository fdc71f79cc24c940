/*
 * Report condition for picking age groups from a combo box and turning the choice into a filter
 * string. SetDetail must run first. It reads the condition's name, id and params from JSON,
 * applies the params to the flags, and fills the list from the local XML config file. Selection
 * changes are published through the aggregator, and a ClearConditionEvent empties the box.
 * GetResult gives the selected codes under the "ap" key, while ToString pairs the id with the
 * displayed text.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class AgeGroup : ItemMaster, IHandle<object>
    {
        #region Property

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

        private bool _regionDependency;

        public bool RegionDependency
        {
            get { return _regionDependency; }
            set { _regionDependency = value; }
        }

        private bool _brandDependency;

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        /// <summary>
        /// ParseParamsString only ever sets this to false and it starts false, so LoadData clears
        /// StyleSettings unless other code sets it to true.
        /// </summary>
        public bool MultiSelectMode { get; set; }
        #endregion

        private string name = string.Empty;
        private string id = string.Empty;
        public AgeGroup()
        {
            this.cbChoose.DisplayMember = "Name";
        }

        /// <summary>
        /// Expects a JSON object with name, id and params keys; a missing key makes the indexer
        /// return null and the ToString call throw. LoadLocal runs here whatever data_source says,
        /// and it appends to Items without clearing, so a second call lists the ages twice.
        /// </summary>
        public override void SetDetail(string json)
        {
            JObject conObj = JObject.Parse(json);

            name = conObj["name"].ToString();

            id = conObj["id"].ToString();

            string paramsString = conObj["params"].ToString();

            gpName.Header = name;

            cbChoose.NullText = cbChoose.NullText + name;

            ParseParamsString(paramsString);
            gpName.Foreground = groupHeaderColor;
            LoadLocal();
        }

        public void Handle(object message)
        {
            // Only the exact ClearConditionEvent type matches; a subclass of it is ignored.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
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
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("{0}:{1}", id, cbChoose.Text);

            return builder.ToString();
        }

        /// <summary>
        /// Collects the Code of each selected ItemMap and joins the codes with semicolons after the
        /// "ap" key, so codes A1 and A3 give "ap:A1;A3". With nothing selected it returns null
        /// rather than an empty filter.
        /// </summary>
        public override object GetResult()
        {
            if (this.cbChoose.SelectedItems == null || this.cbChoose.SelectedItems.Count() == 0)
            {
                return null;
            }

            List<string> list = new List<string>();

            foreach (var item in this.cbChoose.SelectedItems)
            {
                var temp = item as ItemMap;

                list.Add(temp.Code);
            }

            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("{0}:{1}", "ap", string.Join(";", list));

            return builder.ToString();
        }


        #region Support function
        /// <summary>
        /// The server flag is checked first, so it wins when both flags are set; with neither set
        /// nothing is loaded.
        /// </summary>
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

            if (!MultiSelectMode)
            {
                this.cbChoose.StyleSettings = null;
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.aggregator != null)
            {
                // Publish event when user select new Age Group.
                this.aggregator.Publish(this);
            }
        }

        #endregion
        #region Data sources
        private void LoadLocal()
        {
            string path = string.Format("{0}\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase),
                "ExtenalConfig.xml");

            XmlDocument config = new XmlDocument();
            // A null resolver stops the loader from fetching any external DTD or entity that the
            // file references.
            config.XmlResolver = null;
            config.Load(path);

            // Each child of the AgeGroup element becomes one entry: the element name is the code
            // and its text is the display name, so an element named A1 with text Under 18 gives
            // Code A1 and Name Under 18. ChildNodes also includes comment nodes, and each of those
            // would become an entry too.
            XmlNodeList reasons = config.DocumentElement.SelectSingleNode("AgeGroup").ChildNodes;

            ItemMap[] ages = new ItemMap[reasons.Count];

            int i = 0;
            foreach (XmlNode node in reasons)
            {
                ItemMap item = new ItemMap();

                item.Code = node.Name;
                item.Name = node.InnerText;

                ages[i] = item;
                i++;
            }

            FillData(ages);
        }

        private void LoadServer()
        {

        }
        #endregion

        #region Fill data

        /// <summary>
        /// Copies each entry into a new ItemMap and appends it to Items.
        /// </summary>
        private void FillData(ItemMap[] data)
        {
            data.Apply(x => Items.Add(new BriviRen.Common.Report.ItemMap { Code = x.Code, Name = x.Name }));
        }

        private void FillData(inventory_tbl[] data)
        {
            data.Apply(x => Items.Add(new BriviRen.Common.Report.ItemMap { Code = x.inventory_code, Name = x.inventory_name }));
        }
        #endregion

        /// <summary>
        /// Params are separated by semicolons. The bare word required makes the condition
        /// mandatory, and every other part must be exactly one key=value pair. For
        /// "required;data_source=local;select_mode=single" this sets IsRequired and LoadFromLocal
        /// and sets MultiSelectMode to false. A part with no '=' or more than one '=' is skipped,
        /// and so is an unknown key.
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
            {
                return;
            }

            string[] ps = prams.Split(';');

            foreach (string p in ps)
            {
                if (p.Equals(ParameterText.KEY_REQUIRED))
                {
                    this.IsRequired = true;
                }
                else
                {
                    string[] temp = p.Split('=');

                    if (temp != null && temp.Count() == 2)
                    {
                        switch (temp[0])
                        {
                            case ParameterText.KEY_DATA_SOURCE:
                                if (temp[1].Equals(ParameterText.SERVER))
                                {
                                    LoadFromServer = true;
                                }
                                else if (temp[1].Equals(ParameterText.LOCAL))
                                {
                                    LoadFromLocal = true;
                                }
                                break;
                            case ParameterText.KEY_SELECT_MODE:
                                // Uses Contains rather than Equals, so any value that includes the
                                // word single selects single mode.
                                if (temp[1].Contains(ParameterText.SINGLE_MODE))
                                {
                                    MultiSelectMode = false;
                                }
                                break;
                            default:
                                continue;
                        }
                    }
                }
            }

        }


    }
}
