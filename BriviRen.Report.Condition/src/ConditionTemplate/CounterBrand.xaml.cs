/*
 * Provides a report condition for picking counter brands from a combo box that is multi-select
 * unless configured otherwise. SetDetail reads the condition's name, id and params from JSON,
 * turns the params into loading and selection flags, and then loads the items. The order matters
 * because LoadData and FillData read those flags. Server loading fetches counter brands, narrows
 * them to the current staff member's brands on counter terminals, and preselects the store's
 * brand. GetResult turns the selection into a "cb:" string, while Handle and the selection-changed
 * override keep this condition in step with others through the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Newtonsoft.Json.Linq;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class CounterBrand : Master.ItemMaster, IHandle<System.Object>
    {
        public CounterBrand()
            : base()
        {
            // Multi-select is the default; a select_mode parameter whose value contains the
            // single-mode text turns it off during SetDetail.
            this.MultiSelectMode = true;
        }

        public override void SetDetail(string json)
        {
            // The JSON must carry name, id and params keys, because a missing key gives a null
            // token and the ToString call on it throws.
            var jsonObj = JObject.Parse(json);
            name = jsonObj["name"].ToString();
            id = jsonObj["id"].ToString();
            string parameters = jsonObj["params"].ToString();

            this.gpName.Header = name; 
            // Appends the name to whatever prompt text the combo already has, so calling SetDetail
            // twice appends it twice.
            this.cbChoose.NullText = cbChoose.NullText + name;
            
            // Params are parsed before LoadData so the data-source and select-mode flags are
            // already set when loading runs.
            ParseParamsString(parameters);
            this.gpName.Foreground = groupHeaderColor;
            LoadData();
        }

        public void Handle(System.Object message)
        {
            // Types are compared exactly, so subclasses of these events are not matched.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else
            {
                if (message.GetType() == typeof(ReportConditionStateEvent))
                {
                    var ev = (message as ReportConditionStateEvent);
                    // The exact type check means only a condition that is exactly a CounterBrand
                    // has its text mirrored here.
                    if (ev.condition.GetType() == typeof(CounterBrand))
                    {
                        this.cbChoose.Text = (ev.condition as CounterBrand).cbChoose.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Flags set by ParseParamsString from the data_source and data_dependency parameters.
        /// </summary>
        private bool _loadFromServer = false;
        private bool _loadFromLocal = false;
        private bool _regionDependency = false;
        private bool _brandDependency = false;

        #region Base Functions
        public bool LoadFromServer
        {
            get
            {
                return _loadFromServer;
            }
            set
            {
                _loadFromServer = value;
            }
        }

        public bool LoadFromLocal
        {
            get
            {
                return _loadFromLocal;
            }
            set
            {
                _loadFromLocal = value;
            }
        }

        public bool RegionDependency
        {
            get
            {
                return _regionDependency;
            }
            set
            {
                _regionDependency = value;
            }
        }

        public bool BrandDependency
        {
            get
            {
                return _brandDependency;
            }
            set
            {
                _brandDependency = value;
            }
        }

        public bool MultiSelectMode { get; set; }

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

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Formats as the condition id, a colon, and then the combo's display text.
            result.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return result.ToString();
        }

        public override object GetResult()
        {
            // Returns null when nothing is selected or when every selected item has an empty code.
            if (this.cbChoose.SelectedItems == null ||
                !this.cbChoose.SelectedItems.Any() ||
                this.cbChoose.SelectedItems.All(x => string.IsNullOrEmpty(((ItemMap)x).Code)))
                return null;

            var itemMapResult = new List<string>();

            // Null items and empty codes are skipped, so selected codes A, an empty code and B
            // give cb:A;B.
            foreach (ItemMap itemMap in this.cbChoose.SelectedItems)
            {
                if (itemMap != null && !string.IsNullOrEmpty(itemMap.Code))
                {
                    itemMapResult.Add(itemMap.Code);
                }           
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "cb", string.Join(";", itemMapResult));
            return sb.ToString();
        }

        public void LoadData()
        {
            // Server loading takes precedence when both sources are flagged; when neither is
            // flagged, no items are loaded.
            if (this.LoadFromServer)
            {
                LoadServer();
            }
            else if (this.LoadFromLocal)
            {
                LoadLocal();
            }
            if (!MultiSelectMode)
            {
                // In single-select mode the combo's style settings are cleared after loading.
                this.cbChoose.StyleSettings = null;
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Publishes this condition object itself so subscribers can react to the new
            // selection; nothing is sent when no aggregator is set.
            if (aggregator != null) aggregator.Publish(this);
        }

        #endregion

        private void LoadLocal()
        {           
        }

        private void LoadServer()
        {
            // Items are cleared first so that reloading does not duplicate entries.
            this.Items.Clear();
            counterBrandVO[] data = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCounterBrands();
            // On counter terminals the list is narrowed to the brands assigned to the current
            // user's staff record, which is looked up by exact staff code.
            if (data != null && Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                var userService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                var security = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                var staff = userService.searchStaff(new staffSCO
                {
                    staffCode = new searchTextVO() { eq = security.CurrentUser.StaffCode }
                });

                // With no matching staff record the unfiltered list is kept. With a record whose
                // brandCodes is null, every brand fails the filter and an empty array is filled.
                if(staff != null && staff.Length > 0)
                {
                    // Only the first matching staff record is used.
                    var curStaff = staff.ElementAt(0);
                    var stCodes = curStaff.brandCodes;
                    data = data.Where(c => (stCodes != null) && stCodes.Contains(c.counterBrandCode)).ToArray();
                }
             
            }

            if (data == null) return;
            FillData(data);
        }

        private void FillData(counterBrandVO[] data)
        {
            // Single-select lists start with a None entry so the user can choose no brand.
            if (!MultiSelectMode) this.Items.Add(ItemMap.None);

            data.Apply(x =>
            {
                this.Items.Add(new ItemMap() { Code = x.counterBrandCode, Name = x.counterBrandName });
            });

            ItemMap selectedItem = null;
            // On counter terminals the brand whose code equals the configured store ID is
            // preselected, if the list contains it.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                var code = Config.GetInstance.Store.ID;
                selectedItem = Items.Where(x => x.Code.Equals(code)).FirstOrDefault();
            }

            if (selectedItem != null) this.cbChoose.SelectedItem = selectedItem;
        }

        private void FillData(inventory_tbl[] data)
        {
            if (!MultiSelectMode) this.Items.Add(ItemMap.None);

            data.Apply(x =>
            {
                this.Items.Add(new ItemMap() { Code = x.inventory_code, Name = x.inventory_name });
            });
        }

        /// <summary>
        /// Params are separated by ';' and each part is either the flag required or a key=value
        /// pair; pairs that do not split into exactly two pieces, such as a=b=c, are ignored. For
        /// example, required;select_mode=X marks the condition required and turns off multi-select
        /// if X contains the single-mode text.
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams)) return;
            var tmp = prams.Split(';');
            foreach (var pram in tmp)
            {
                if (pram.Equals("required")) this.IsRequired = true;
                else
                {
                    var detail = pram.Split('=');
                    if (detail != null && detail.Count() == 2)
                    {
                        switch (detail[0])
                        {
                            case "data_source":
                                // Data-source values must match exactly, while data_dependency and
                                // select_mode only check that the value contains the marker, so
                                // one data_dependency value can set both dependency flags.
                                if (detail[1].Equals(ParameterText.SERVER))
                                {
                                    LoadFromServer = true;
                                    continue;
                                }
                                if (detail[1].Equals(ParameterText.LOCAL))
                                {
                                    LoadFromLocal = true;
                                    continue;
                                }
                                break;
                            case "data_dependency":
                                if (detail[1].Contains(ParameterText.BRAND)) BrandDependency = true;
                                if (detail[1].Contains(ParameterText.REGION)) RegionDependency = true;
                                break;
                            case "select_mode":
                                if (detail[1].Contains(ParameterText.SINGLE_MODE)) MultiSelectMode = false;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }
}
