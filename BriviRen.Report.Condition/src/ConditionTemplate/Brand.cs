/*
 * Provides a brand-selection report condition. Its list comes either from the master-data product
 * hierarchy for class BRAND or, under role dependency, from the current user's inventory records
 * grouped by brand. SetDetail reads name, id and params; ParseParamsString sets LoadFromServer,
 * RoleDependency and MultiSelectMode, which LoadData then uses to pick the loader and, in single
 * mode, to clear the combo's style settings. Selection changes are published through the
 * aggregator, ClearConditionEvent and matching ReportConditionStateEvent messages reset or copy
 * the combo text, and GetResult encodes the chosen brand codes as a "bd:" string.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Security;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Brand : ItemMaster, IHandle<object>
    {
        private string name = string.Empty;

        private string id = string.Empty;

        private bool _loadFromServer;
        /// <summary>
        /// Defaults to multi-select; only select_mode equal to SINGLE_MODE turns it off.
        /// </summary>
        private bool _multiSelectMode=true;
        private bool _roleDependency;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }


        public bool RoleDependency
        {
            get { return _roleDependency; }
            set { _roleDependency = value; }
        }

        public bool MultiSelectMode
        {
            get { return _multiSelectMode; }
            set { _multiSelectMode = value; }
        }

        public Brand()
        { }

        /// <summary>
        /// If both role dependency and server loading are on, only LoadByRole fills the list.
        /// Single mode drops the combo's style settings.
        /// </summary>
        public void LoadData()
        {
            // Role dependency without LoadFromServer yields an empty list, because LoadByRole only
            // queries when the server flag is set.
            if (RoleDependency)
            {
                this.LoadByRole();
            }
            else if (LoadFromServer)
            {
                this.LoadServer();
            }
            if (!MultiSelectMode)
                cbChoose.StyleSettings = null;
        }
        public override void SetDetail(string json)
        {
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            string param = joResponse["params"].ToString();

            gpName.Header = name;
            // Appends to the combo's existing prompt text.
            cbChoose.NullText += name;
            ParseParamsString(param);
            gpName.Foreground = groupHeaderColor;
            // Runs after parsing so the flags decide which loader fills the list.
            LoadData();
        }



        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
                return;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                // Copies the combo text only from another Brand condition; other condition types
                // are ignored.
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(BriviRen.Report.Condition.ConditionTemplate.Brand))
                {
                    this.cbChoose.Text = ((message as ReportConditionStateEvent).condition
                        as BriviRen.Report.Condition.ConditionTemplate.Brand).cbChoose.Text;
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

        public override object GetResult()
        {
            // No selection gives null.
            if (cbChoose.SelectedItems == null || cbChoose.SelectedItems.Any() == false) return null;

            List<string> itemList = new List<string>();

            foreach (var item in cbChoose.SelectedItems)
            {
                var model = item as ItemMap;
                // Entries that are not ItemMap or that carry an empty code are skipped; if all are
                // skipped, the result is "bd:" with nothing after the colon.
                if (model != null&&!string.IsNullOrEmpty(model.Code))
                {
                    itemList.Add(model.Code);
                }
            }
            var s_builder = new StringBuilder();
            // Example: brands with codes B1 and B2 selected give "bd:B1;B2".
            s_builder.AppendFormat("{0}:{1}", "bd", string.Join(";", itemList));
            return s_builder.ToString();
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
                aggregator.Publish(this);
        }


        private void FillData(List<object> data)
        {
            // In single-select mode an ItemMap.None entry is placed ahead of the loaded brands.
            if(!MultiSelectMode)
            Items.Add(ItemMap.None);
            data.Apply(x => {
                // Each element is cast to itemClassVO, and its category code and name become the
                // item's Code and Name.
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
            this.Items.Clear();
            var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            var data = service.GetProductHierarchyByClass("BRAND");
            if (data == null) return;
            // The service result is treated as an ICollection<object> and copied into a list for
            // FillData.
            var itemList = new List<object>(data as ICollection<object>);
            this.FillData(itemList);
        }
        private void LoadByRole()
        {
            this.Items.Clear();
            if (LoadFromServer)
            {
                // Queries only the counters assigned to the signed-in user, with inventoryType
                // equal to 1.
                var counterCodes = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                var service = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

                var data = service.searchInventory(new inventorySCO()
                {
                    inventoryType = new searchNumberVO() { eq = 1, eqSpecified=true },
                    inventoryCodes = counterCodes
                });
                if (data == null) return;

                // Grouping on code and name removes duplicates: rows with brands A, A and B give
                // two items, A then B, in first-seen order. Unlike FillData, this path adds no
                // None entry, even in single mode.
                data.GroupBy(x => new { x.brandCode, x.brandName }).ToList().Apply(x =>
                     this.Items.Add(new ItemMap() { Code = x.Key.brandCode, Name = x.Key.brandName }));
            }
        }
        /// <summary>
        ///parse the params string 
        /// </summary>
        /// <param name="prams"></param>
        private void ParseParamsString(string s_prams)
        {
            if (string.IsNullOrEmpty(s_prams))
                return;
            string[] prams = s_prams.Split(new char[] { ';' });
            foreach (var param in prams)
            {
                if (param.Equals("required"))
                {
                    this.IsRequired = true;
                    continue;
                }
                var pair = param.Split(new char[] { '=' });
                if (pair != null && pair.Count() == 2)
                {
                    switch (pair[0])
                    {
                        case "data_source":
                            {
                                // A value other than SERVER continues to the next segment, which
                                // here has the same effect as break.
                                if (!pair[1].Equals(ParameterText.SERVER))
                                 continue;
                                this.LoadFromServer = true;
                                break;
                            }
                        case "data_dependency":
                            {
                                // Contains lets the value list several dependencies, as long as it
                                // includes the ROLE text.
                                if (!pair[1].Contains(ParameterText.ROLE))
                                    continue;
                                this.RoleDependency = true;
                                break;
                            }
                        case "select_mode":
                            {
                                // Any other select_mode value keeps multi-select.
                                if (pair[1].Equals(ParameterText.SINGLE_MODE))
                                {
                                    MultiSelectMode = false;
                                }
                                break;
                            }
                    }
                }
            }

        }

    }
}
