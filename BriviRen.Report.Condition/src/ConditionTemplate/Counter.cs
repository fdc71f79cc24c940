/*
 * Provides a report condition that lets the user pick one or more inventory records from the
 * cbChoose combo and turns the picks into a filter string. SetDetail must run first: it reads
 * name, id, field name and params from JSON, sets flags through ParseParamsString and then calls
 * LoadData, which fills Items from the server service or the local service. Through the
 * aggregator, it reloads on a clear event and refilters when a CounterBrand or Region selection
 * arrives. The last brand and region lists are kept in currBrand and currRegion so that each new
 * selection is combined with the other. Selection changes are published back through the
 * aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using Newtonsoft.Json.Linq;
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Counter : ItemMaster, IHandle<Object>
    {
        /// <summary>
        /// Set when params has data_source equal to ParameterText.SERVER. LoadData and
        /// LoadByBrand/LoadByRegion check this flag before LoadFromLocal, so the server path wins
        /// if both are set.
        /// </summary>
        private bool _loadFromServer = false;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        private bool _loadFromLocal = false;

        public bool LoadFromLocal
        {
            get { return _loadFromLocal; }
            set { _loadFromLocal = value; }
        }

        /// <summary>
        /// When true, Handle reacts to Region messages, and brand reloads also narrow the list by
        /// the last region selection.
        /// </summary>
        private bool _regionDependency = false;

        public bool RegionDependency
        {
            get { return _regionDependency; }
            set { _regionDependency = value; }
        }

        /// <summary>
        /// When true, Handle reacts to CounterBrand messages, and region reloads also narrow the
        /// list by the last brand selection.
        /// </summary>
        private bool _brandDependency = false;

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        /// <summary>
        /// Filled from the JSON in SetDetail. Until then GetID, GetName and ToString work with
        /// empty strings.
        /// </summary>
        private string name = string.Empty;
        private string id = string.Empty;

        public Counter()
        {
        }

        /// <summary>
        /// The JSON must carry the keys name, id, field_name and params. A missing key gives a null
        /// token, and the chained ToString on it then throws.
        /// </summary>
        public override void SetDetail(string json)
        {
            var r = JObject.Parse(json);

            this.name = r["name"].ToString();
            this.id = r["id"].ToString();

            this.FieldName = r["field_name"].ToString();
            // If field_name is empty, "ct" is used, and it becomes the prefix of the string
            // GetResult builds.
            if (string.Empty.Equals(this.FieldName)) this.FieldName = "ct";

            var p = r["params"].ToString();

            this.gpName.Header = this.name;
            // Appends the condition name to whatever NullText the control already holds.
            this.cbChoose.NullText = this.cbChoose.NullText + this.name;

            // Must run before LoadData, because LoadData reads the source flags this call sets. If
            // neither flag gets set, LoadData does nothing and the list stays empty.
            this.ParseParamsString(p);

            this.gpName.Foreground = this.groupHeaderColor;

            LoadData();
        }

        /// <summary>
        /// The type checks pick the reaction. A clear event resets and reloads, brand and region
        /// selections refilter only when the matching dependency flag is set, and a state event
        /// copies text from another Counter. The sender's SelectedItems is expected to be an
        /// ObservableCollection&lt;object&gt; and is copied into a new list.
        /// </summary>
        public void Handle(Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // Reloads the full list. currBrand and currRegion keep their last values.
                this.cbChoose.Text = null;
                LoadData();
            }
            else if (message is CounterBrand && this.BrandDependency)
            {
                this.LoadByBrand(new List<object>(((message as CounterBrand).cbChoose.SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>)));
            }
            else if (message is Region && this.RegionDependency)
            {
                this.LoadByRegion(new List<object>(((message as Region).cbChoose.SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>)));
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent)
                && (message as ReportConditionStateEvent).condition.GetType() == typeof(Counter))
            {
                // Restores only the displayed text, not SelectedItems, and only when the
                // condition's runtime type is exactly Counter.
                this.cbChoose.Text = ((message as ReportConditionStateEvent).condition as Counter).cbChoose.Text;
            }
        }

        public override string GetID()
        {
            return this.id;
        }

        public override string GetName()
        {
            return this.name;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // For example, id "c1" with text "A;B" gives "c1:A;B".
            sb.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return sb.ToString();
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise every selected item is cast to ItemMap
        /// and its Code is collected, so with FieldName "ct" and codes 001 and 002 the result is
        /// "ct:001;002".
        /// </summary>
        public override object GetResult()
        {
            if (this.cbChoose.SelectedItems == null || !(this.cbChoose.SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>).Any())
                return null;

            var r = new List<string>();
            foreach (ItemMap i in this.cbChoose.SelectedItems as System.Collections.ObjectModel.ObservableCollection<object>)
            {
                r.Add(i.Code);
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", this.FieldName, string.Join(";", r));
            return sb.ToString();
        }

        public void LoadData()
        {
            if (this.LoadFromServer)
                LoadServer();
            else if (this.LoadFromLocal)
                LoadLocal();
        }
        
        /// <summary>
        /// Publishing this lets conditions that depend on this selection react to it. It is skipped
        /// while no aggregator is set.
        /// </summary>
        protected override void cbChoose_SelectedIndexChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.aggregator != null) aggregator.Publish(this);
        }


        /// <summary>
        /// Clears Items first so a reload does not duplicate entries. A null result from the
        /// service leaves the list empty.
        /// </summary>
        private void LoadLocal()
        {
            this.Items.Clear();

            inventory_tbl[] data = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchCounterInventory();

            if (data == null) return;

            FillData(data);
        }

        /// <summary>
        /// Builds the base server criteria: inventoryType equals 1, deleteFlag is false and channel
        /// is "R". The paired *Specified flags mark eq and deleteFlag as set, so the proxy sends
        /// them. Users who fail the R_Daily_Sales_All authorization are limited to their own
        /// CounterCodes.
        /// </summary>
        private inventorySCO InitializeSCO()
        {
            inventorySCO inventory = new inventorySCO();
            searchNumberVO sno = new searchNumberVO();

            sno.eq = 1;
            sno.eqSpecified = true;

            inventory.inventoryType = sno;
            inventory.deleteFlag = false;
            inventory.deleteFlagSpecified = true;
            inventory.channel = "R";

            var caldavio = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            if (!caldavio.Authorize(MivoLix.ListOperationName_New.R_Daily_Sales_All))
            {
                CALDAVIOUserInfo user = caldavio.CurrentUser;
                inventory.belongCounterCodes = user.CounterCodes;
            }

            return inventory;
        }

        private void LoadServer()
        {
            this.Items.Clear();

            ISSMInventoryService invService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

            var inventory = InitializeSCO();

            inventoryVO[] data = invService.searchInventory(inventory);

            if (data == null) return;

            FillData(data);
        }

        /// <summary>
        /// Maps each record's code and name to an ItemMap. On an Office client it then preselects
        /// the entry whose Code equals the store ID and publishes this, so dependent conditions
        /// start filtered. The local overload below does no preselection.
        /// </summary>
        private void FillData(inventoryVO[] data)
        {
            data.Apply(
                x =>
                    Items.Add(new ItemMap
                    {
                        Code = x.inventoryCode,
                        Name = x.inventoryName
                    }));

            ItemMap item = null;

            if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                var counterCode = Config.GetInstance.Store.ID;
                // FirstOrDefault yields null when no code matches, and then nothing is selected or
                // published.
                item = this.Items.Where(x => x.Code.Equals(counterCode)).FirstOrDefault();
            }

            if (item != null)
            {
                this.cbChoose.SelectedItem = item;

                aggregator.Publish(this);

            }
        }

        private void FillData(inventory_tbl[] data)
        {
            data.Apply(
                x =>
                    Items.Add(new ItemMap
                    {
                        Code = x.inventory_code,
                        Name = x.inventory_name
                    }));
        }

        /// <summary>
        /// Stores the brand list for later region reloads, then rebuilds Items. Empty or null codes
        /// are dropped, so brands [A, "", B] give codes [A, B]. On the server path, brandCodes is
        /// set only when codes remain, so an empty selection applies no brand filter. On the local
        /// path, rows are kept only if their association_code matches a code in currRegion.
        /// </summary>
        private void LoadByBrand(List<object> brands)
        {
            this.currBrand = brands;

            this.Items.Clear();

            var brand = brands.Select(x => (x as ItemMap).Code).Where(x => !string.IsNullOrEmpty(x)).ToArray();

            if (this.LoadFromServer)
            {
                ISSMInventoryService invService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                var inventory = InitializeSCO();
                if (brand != null && brand.Any())
                    inventory.brandCodes = brand;

                if (this.currRegion != null && this.RegionDependency)
                {
                    var association = currRegion.Select(r => (r as ItemMap).Code).ToArray();
                    if (association != null && association.Any())
                        inventory.associationCodes = association;
                }

                inventoryVO[] data = invService.searchInventory(inventory);

                if (data == null) return;
                FillData(data);
            }
            else if (this.LoadFromLocal)
            {
                var data = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchCounterInventoryByBrands(
                                    brand);
                if (data == null) return;

                if (this.currRegion != null && this.RegionDependency)
                    data = data.Where(
                        x =>
                        (from i in this.currRegion
                         where (i as ItemMap).Code == x.association_code
                         select i).ToList().Count > 0).ToArray();

                FillData(data);
            }
        }

        /// <summary>
        /// The last brand and region selections received. They stay null until the first matching
        /// message arrives and are read by the opposite Load method.
        /// </summary>
        private List<Object> currBrand;

        private List<Object> currRegion;

        /// <summary>
        /// Mirrors LoadByBrand with the roles swapped. Region codes are not checked for empty
        /// values, and on the server path associationCodes is assigned even when the array is
        /// empty. The local path keeps only rows whose brand_code matches a code in currBrand.
        /// </summary>
        private void LoadByRegion(List<object> regions)
        {
            this.currRegion = regions;

            this.Items.Clear();
            var association = regions.Select(x => (x as ItemMap).Code).ToArray();

            if (this.LoadFromServer)
            {
                ISSMInventoryService invService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                var inventory = InitializeSCO();
                inventory.associationCodes = association;

                if (this.currBrand != null && this.BrandDependency)
                {
                    var brand = currBrand.Select(b => (b as ItemMap).Code).ToArray();
                    if (brand != null && brand.Any())
                        inventory.brandCodes = brand;
                }

                inventoryVO[] data = invService.searchInventory(inventory);

                if (data == null) return;
                FillData(data);
            }
            else if (this.LoadFromLocal)
            {
                var data = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchCounterInventoryByRegions(
                                    association);
                if (data == null) return;

                if (this.currBrand != null && this.BrandDependency)
                    data = data.Where(
                        x =>
                        (from i in this.currBrand
                         where (i as ItemMap).Code == x.brand_code
                         select i).ToList().Count > 0).ToArray();

                FillData(data);
            }
        }

        /// <summary>
        /// Parses ';'-separated entries such as required, data_source=&lt;value&gt; and
        /// data_dependency=&lt;value&gt;. Entries without exactly one '=' and unknown keys are
        /// ignored.
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams)) return;
            var arrPrams = prams.Split(';');

            foreach (string item in arrPrams)
            {
                if (item.Equals("required"))
                {
                    this.IsRequired = true;
                    continue;
                }
                var temps = item.Split('=');
                if ((null != temps) && (temps.Count() == 2))
                {
                    switch (temps[0])
                    {
                        case "data_source":
                            if (temps[1].Equals(ParameterText.SERVER))
                            {
                                this.LoadFromServer = true;
                                // This continue moves on to the next entry of the foreach, while
                                // break only leaves the switch.
                                continue;
                            }
                            else if (temps[1].Equals(ParameterText.LOCAL))
                            {
                                this.LoadFromLocal = true;
                                continue;
                            }
                            break;
                        case "data_dependency":
                            // Contains is used, so one data_dependency value can turn on both the
                            // brand and the region dependency.
                            if (temps[1].Contains(ParameterText.BRAND)) this.BrandDependency = true;
                            if (temps[1].Contains(ParameterText.REGION)) this.RegionDependency = true;
                            break;
                    }
                }
            }
        }
    }
}
