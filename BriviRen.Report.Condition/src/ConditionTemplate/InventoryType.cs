/*
 * Provides a report condition for choosing inventory types from the master data service and
 * producing an "invType:" filter string. SetDetail reads name, id and params from JSON and parses
 * params into the required flag, the data source and the select mode. It then loads the items, so
 * those settings decide what LoadData builds. Single-select mode puts ItemMap.None at the top and
 * resets the combo box style settings. Selection changes are published on the aggregator, and
 * Handle reacts to clear and state-restore events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Caliburn.Micro;
using Newtonsoft.Json.Linq;
using System.Windows;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class InventoryType : ItemMaster,
    IHandle<object>
    {
        /// <summary>
        /// true : multi mode false: singlemode.
        /// </summary>
        public bool MultiSelectMode { get; set; }

        /// <summary>
        /// Set from data_source in params; when false, LoadData only clears Items and applies the
        /// select-mode styling.
        /// </summary>
        public bool LoadFromServer { get; set; }

        private string name = String.Empty;
        private string id = String.Empty;

        public InventoryType()
        {
            // Multi-select is the default; only a select_mode value containing
            // ParameterText.SINGLE_MODE turns it off.
            this.MultiSelectMode = true;
        }

        public override void SetDetail(string json)
        {
            JObject jsonObject = JObject.Parse(json);
            this.name = jsonObject["name"].ToString();
            this.id = jsonObject["id"].ToString();
            var prams = (string)jsonObject["params"].ToString();
            gpName.Header = name;
            cbChoose.NullText += name;
            ParseParamsString(prams);
            gpName.Foreground = groupHeaderColor;
            this.LoadData();
        }

        private void LoadData()
        {
            // Cleared on every call, so each call rebuilds the list; a null service reply returns
            // early, which also skips the style reset at the end.
            Items.Clear();
            if (LoadFromServer)
            {
                ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                typeVO[] invTypes = masterDataService.GetTypeByClass(TypeClass.SUFIX_INVENTORY);
                if (invTypes == null)
                {
                    return;
                }
                // On a terminal whose channel is "P", only types whose note contains "P" are kept;
                // a null or empty note excludes the type.
                if (Config.GetInstance.Terminal.Channel == "P")
                {
                    invTypes = invTypes.Where(x => (!String.IsNullOrEmpty(x.note) && x.note.Contains("P"))).ToArray();
                }
                List<Object> datalist = new List<Object>(invTypes);
                // ItemMap.None is added before the loaded types so it is the first choice in
                // single-select mode.
                if (!this.MultiSelectMode)
                {
                    Items.Add(ItemMap.None);
                }
                datalist.Apply(x =>
                {
                    typeVO item = x as typeVO;
                    Items.Add(new ItemMap()
                    {
                        Code = item.code,
                        Name = item.name,
                    });
                });
            }
            // Runs whether or not data came from the server, as long as the early return above was
            // not taken.
            if (!this.MultiSelectMode)
            {
                cbChoose.StyleSettings = null;
            }
        }

        private void ParseParamsString(String prams)
        {
            if (String.IsNullOrEmpty(prams))
            {
                return;
            }
            var params_data = prams.Split(';');
            foreach (var p in params_data)
            {
                if (p.Equals("required"))
                {
                    IsRequired = true;
                    continue;
                }
                var row_params = p.Split('=');
                if (row_params != null)
                {
                    if (row_params.Count() == 2)
                    {
                        switch (row_params[0])
                        {
                            case "data_source":
                                if (row_params[1].Equals(ParameterText.SERVER))
                                {
                                    LoadFromServer = true;
                                }
                                break;
                            case "select_mode":
                                if (row_params[1].Contains(ParameterText.SINGLE_MODE))
                                {
                                    MultiSelectMode = false;
                                    // This continue moves straight to the next params entry, which
                                    // has the same effect as the break below.
                                    continue;
                                }
                                break;
                        }
                    }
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

        public override object GetResult()
        {
            // Also returns null when every selected item has an empty code, so such a selection
            // adds no filter; otherwise codes A and B give "invType:A;B".
            if (cbChoose.SelectedItems == null || !cbChoose.SelectedItems.Any() ||
                (cbChoose.SelectedItems as IEnumerable<object>).All(x => String.IsNullOrEmpty((x as ItemMap).Code)))
            {
                return null;
            }
            var listResult = new List<String>();
            foreach (var item in this.cbChoose.SelectedItems)
            {
                listResult.Add((item as ItemMap).Code);
            }
            var result = new StringBuilder();
            result.AppendFormat("{0}:{1}", "invType", string.Join(";", listResult));
            return result.ToString();
        }

        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                // Only a condition of exactly InventoryType shares its displayed text here.
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(InventoryType))
                {
                    this.cbChoose.Text = ((message as ReportConditionStateEvent).condition as InventoryType).cbChoose.Text;
                }
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
            {
                // Publishes the condition itself, letting subscribers read its selection.
                aggregator.Publish(this);
            }
        }

        public override String ToString()
        {
            var result = new StringBuilder();
            // Yields the id and the displayed text as "id:text"; unlike GetResult it uses the
            // combo box text rather than item codes.
            result.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return result.ToString();
        }
    }

}
