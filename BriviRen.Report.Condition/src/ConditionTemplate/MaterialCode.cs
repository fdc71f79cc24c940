/*
 * A report filter control lets the user pick item codes, either SKU or UPC, and narrows the search
 * using selections made in other filter controls. SetDetail reads a JSON definition, and its
 * params string sets the data source, which filters it depends on, and the code type. Handle
 * receives aggregator messages and stores the current selections of the Brand, Axis, Franchise and
 * Category controls in objectDependency. A button click builds a fresh itemSCO, has LoadData fill
 * it from those selections and the typed codes, and queries the server or local catalog service.
 * It then shows a multi-select dialog, writes the chosen codes back as semicolon-joined text and
 * publishes the control itself.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Promotion;
using BriviRen.Common.Report;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    /// <summary>
    /// Handles every aggregator message as a plain object and sorts it by runtime type, so
    /// dependencies are applied only for the message types listed in Handle.
    /// </summary>
    public class MaterialCode : ItemCodeMaster, IHandle<object>
    {
        /// <summary>
        /// The two source flags are set by ParseParamsString; LoadData checks LoadFromServer first,
        /// so the server wins if both are set.
        /// </summary>
        private bool _loadFromServer = false;
        private bool _loadFromLocal = false;
        /// <summary>
        /// The dependency flags are only ever set to true, by the data_dependency parameter, and
        /// they decide which incoming selections Handle keeps and LoadData applies.
        /// </summary>
        private bool _brandDependency = false;
        private bool _axisDependency = false;
        private bool _franchiseDependency = false;
        private bool _categoryDependency = false;
        private bool _functionDependency = false;
        /// <summary>
        /// Has no public property; when set it makes Handle and LoadData accept every dependency
        /// kind, even if its own flag is off.
        /// </summary>
        private bool _allDependency = false;
        /// <summary>
        /// Filled by SetDetail and returned by GetName and GetID; id is also the prefix that
        /// ToString writes.
        /// </summary>
        private string name = string.Empty;
        private string id = string.Empty;
        /// <summary>
        /// Chooses whether typed and returned codes are UPCs or SKUs, which affects the search
        /// field, the filtering of results and the GetResult prefix.
        /// </summary>
        private bool _useUPC = false;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        public bool LoadFromLocal
        {
            get { return _loadFromLocal; }
            set { _loadFromLocal = value; }
        }

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        public bool AxisDependency
        {
            get { return _axisDependency; }
            set { _axisDependency = value; }
        }

        public bool FranchiseDependency
        {
            get { return _franchiseDependency; }
            set { _franchiseDependency = value; }
        }

        public bool CategoryDependency
        {
            get { return _categoryDependency; }
            set { _categoryDependency = value; }
        }

        public bool FunctionDependency
        {
            get { return _functionDependency; }
            set { _functionDependency = value; }
        }

        public bool UseUPC
        {
            get { return _useUPC; }
            set { _useUPC = value; }
        }
        /// <summary>
        /// Maps a ParameterText key to a snapshot of the items that were selected in that
        /// dependency's control when its message arrived.
        /// </summary>
        private Dictionary<string, List<object>> objectDependency;
        /// <summary>
        /// Created again on every button click before LoadData fills it, so filters from an earlier
        /// search do not carry over.
        /// </summary>
        private itemSCO condition;
        public MaterialCode()
            : base()
        {
            this.objectDependency = new Dictionary<string, List<object>>();
            // Default header, which SetDetail replaces with the configured name.
            gbName.Header = "Material Code";
            this.UseUPC = false;
        }

        public void Handle(object message)
        {
            // Uses an exact type comparison, so a subclass of ClearConditionEvent would not clear
            // the text here.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                teCode.Text = null;
            }
            else if (message is Brand)
            {
                if (_brandDependency == true)
                {
                    // The old entry is removed first because Dictionary.Add throws on a duplicate
                    // key, so the newest selection replaces the previous one.
                    if (objectDependency.ContainsKey(ParameterText.BRAND))
                    {
                        objectDependency.Remove(ParameterText.BRAND);
                    }

                    // ToList copies the selected items, so later changes in the other control have
                    // no effect until it publishes again.
                    objectDependency.Add(ParameterText.BRAND, (message as Brand).cbChoose.SelectedItems.ToList<object>());
                }
                else if (_allDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.BRAND))
                    {
                        objectDependency.Remove(ParameterText.BRAND);
                    }

                    objectDependency.Add(ParameterText.BRAND, (message as Brand).cbChoose.SelectedItems.ToList<object>());
                }
            }
            else if (message is Axis)
            {
                if (_axisDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.AXIS))
                    {
                        objectDependency.Remove(ParameterText.AXIS);
                    }

                    objectDependency.Add(ParameterText.AXIS, (message as Axis).cbChoose.SelectedItems.ToList<object>());
                }
                else if (_allDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.AXIS))
                    {
                        objectDependency.Remove(ParameterText.AXIS);
                    }

                    objectDependency.Add(ParameterText.AXIS, (message as Axis).cbChoose.SelectedItems.ToList<object>());
                }
            }
            else if (message is Franchise)
            {
                if (_franchiseDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.FRANCHISE))
                    {
                        objectDependency.Remove(ParameterText.FRANCHISE);
                    }

                    objectDependency.Add(ParameterText.FRANCHISE, (message as Franchise).cbChoose.SelectedItems.ToList<object>());
                }
                else if (_allDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.FRANCHISE))
                    {
                        objectDependency.Remove(ParameterText.FRANCHISE);
                    }

                    objectDependency.Add(ParameterText.FRANCHISE, (message as Franchise).cbChoose.SelectedItems.ToList<object>());
                }
            }
            else if (message is Category)
            {
                if (_categoryDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.CATEGORY))
                    {
                        objectDependency.Remove(ParameterText.CATEGORY);
                    }

                    objectDependency.Add(ParameterText.CATEGORY, (message as Category).cbChoose.SelectedItems.ToList<object>());
                }
                else if (_allDependency == true)
                {
                    if (objectDependency.ContainsKey(ParameterText.CATEGORY))
                    {
                        objectDependency.Remove(ParameterText.CATEGORY);
                    }

                    objectDependency.Add(ParameterText.CATEGORY, (message as Category).cbChoose.SelectedItems.ToList<object>());
                }
            }
        }
        
        /// <summary>
        /// Splits the params on ';' and then each part on '='. A bare "required" marks the
        /// condition as mandatory, and a part that does not split into exactly two pieces is
        /// skipped. Flags are only ever turned on, so calling this twice adds the second set of
        /// flags to the first.
        /// </summary>
        protected void ParseParamsString(string s_prams)
        {
            if (string.IsNullOrEmpty(s_prams))
            {
                return;
            }
            string[] keyValue = s_prams.Split(';');
            foreach (var filter in keyValue)
            {
                if (filter.Equals("required"))
                {
                    IsRequired = true;
                    continue;
                }
                string[] val = filter.Split('=');
                if (null != val && val.Count() == 2)
                {
                    switch (val[0])
                    {
                        case "data_source":
                            // Inside the switch, continue goes to the next segment of the foreach,
                            // which here has the same effect as break.
                            if (val[1].Equals(ParameterText.SERVER))
                            {
                                LoadFromServer = true;
                                continue;
                            }
                            else if (val[1].Equals(ParameterText.LOCAL))
                            {
                                LoadFromLocal = true;
                                continue;
                            }
                            break;
                        case "data_dependency":
                            // Contains rather than Equals lets a single data_dependency value name
                            // several filters at once, in any separator.
                            if (val[1].Contains(ParameterText.BRAND))
                            {
                                BrandDependency = true;
                            }
                            if (val[1].Contains(ParameterText.AXIS))
                            {
                                AxisDependency = true;
                            }
                            if (val[1].Contains(ParameterText.FRANCHISE))
                            {
                                FranchiseDependency = true;
                            }
                            if (val[1].Contains(ParameterText.CATEGORY))
                            {
                                CategoryDependency = true;
                            }
                            if (val[1].Contains(ParameterText.FUNCTION))
                            {
                                FunctionDependency = true;
                            }
                            if (val[1].Contains(ParameterText.ALL))
                            {
                                _allDependency = true;
                            }
                            break;
                        case "item_code":
                            {
                                if (val[1].Contains(ParameterText.SKU))
                                {
                                    _useUPC = false;
                                }
                                // UPC is checked after SKU, so a value that contains both ends
                                // with UPC mode on.
                                if (val[1].Contains(ParameterText.UPC))
                                {
                                    _useUPC = true;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Requires condition to have been created by ButtonEdit_DefaultButtonClick. Each enabled
        /// dependency with a stored selection becomes an "in" filter of ItemMap codes; then the
        /// typed codes are added and the chosen catalog service is queried. The result is always a
        /// new list, and it is empty when nothing is returned.
        /// </summary>
        private List<BriviRen.Common.Promotion.Item> LoadData()
        {
            List<BriviRen.Common.Promotion.Item> allItem = new List<BriviRen.Common.Promotion.Item>();

            if (this.BrandDependency || this._allDependency == true)
            {
                List<object> brands = new List<object>();
                // A dependency that is enabled but has had no message yet fails TryGetValue, so
                // its filter is left unset.
                if (this.objectDependency.TryGetValue(ParameterText.BRAND, out brands))
                {
                    // Each stored item is cast with 'as' to ItemMap, and its Code becomes one
                    // value of the filter.
                    string[] b_brands = brands.Select(x => (x as ItemMap).Code).ToArray();
                    condition.brandCode = new searchTextVO { @in = b_brands };
                }
            }

            if (this.AxisDependency || this._allDependency == true)
            {
                List<object> axises = new List<object>();
                if (this.objectDependency.TryGetValue(ParameterText.AXIS, out axises))
                {
                    string[] b_axis = axises.Select(x => (x as ItemMap).Code).ToArray();
                    condition.axeCode = new searchTextVO { @in = b_axis };
                }
            }

            if (this.FranchiseDependency || this._allDependency == true)
            {
                List<object> franchises = new List<object>();
                if (this.objectDependency.TryGetValue(ParameterText.FRANCHISE, out franchises))
                {
                    string[] b_franchises = franchises.Select(x => (x as ItemMap).Code).ToArray();
                    condition.franchiseCode = new searchTextVO { @in = b_franchises };
                }
            }

            if (this.FunctionDependency || this._allDependency == true)
            {
                List<object> functions = new List<object>();
                if (this.objectDependency.TryGetValue(ParameterText.FUNCTION, out functions))
                {
                    string[] b_functions = functions.Select(x => (x as ItemMap).Code).ToArray();
                    condition.franchiseCode = new searchTextVO { @in = b_functions };
                }
            }
            if (this.CategoryDependency || this._allDependency == true)
            {
                List<object> categories = new List<object>();
                if (this.objectDependency.TryGetValue(ParameterText.CATEGORY, out categories))
                {
                    string[] b_categories = categories.Select(x => (x as ItemMap).Code).ToArray();
                    condition.categoryCode = new searchTextVO { @in = b_categories };
                }
            }

            if (!string.IsNullOrEmpty(teCode.Text))
            {
                // Typed text such as "A1;B2" becomes the filter values ["A1","B2"], applied to upc
                // or sku depending on the mode.
                searchTextVO s_txt = new searchTextVO { @in = teCode.Text.Split(';') };
                if (UseUPC)
                {
                    condition.upc = s_txt;
                }
                else
                {
                    condition.sku = s_txt;
                }
            }
            itemVO[] result = null;
            // If neither source flag was set, result stays null and no item is added.
            if (this.LoadFromServer)
            {
                result = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.CatalogServices.ICatalogService>().searchItem(condition);
            }
            else if (this.LoadFromLocal)
            {
                result = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.ICatalogLocalService>().SearchItem(condition);
            }

            if (null != result)
            {
                if (UseUPC)
                {
                    // In UPC mode, catalog rows with an empty upc are dropped so that every item
                    // has a code; SKU mode keeps all rows.
                    allItem.AddRange(result.Where(x => !string.IsNullOrEmpty(x.upc)).Select(x =>
                    {
                        return new BriviRen.Common.Promotion.Item { ItemCode = UseUPC ? x.upc : x.sku, ItemName = x.itemNameEn };
                    }));
                }
                else
                {
                    allItem.AddRange(result.Select(x =>
                    {
                        return new BriviRen.Common.Promotion.Item { ItemCode = UseUPC ? x.upc : x.sku, ItemName = x.itemNameEn };
                    }));

                }
            }
            return allItem;
        }

        /// <summary>
        /// Does nothing at all without an aggregator. Otherwise it runs in order: a fresh
        /// first-page search limited to MAX_RECORD, busy on, load, preselect, dialog, busy off, and
        /// then the result is applied.
        /// </summary>
        protected override void ButtonEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            if (null != this.aggregator)
            {
                condition = new itemSCO();
                condition.currentPage = 1;
                condition.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
                List<BriviRen.Common.Promotion.Item> currentAllItem = new List<BriviRen.Common.Promotion.Item>();
                this.aggregator.Publish<IsBusyEvent>(new IsBusyEvent() { IsBusy = true });
                currentAllItem = LoadData();
                IEnumerable<BriviRen.Common.Promotion.Item> currentSelected = null;
                // Preselects loaded items whose code exactly matches a typed code. For example,
                // text "A;B" with loaded items A and C preselects only A.
                if (!string.IsNullOrEmpty(teCode.Text))
                {
                    string[] codes = teCode.Text.Split(new[] { ';' });
                    currentSelected = currentAllItem.Where(x => codes.Contains(x.ItemCode));
                }
                ChoosingThingsMulti controlsource = new ChoosingThingsMulti("Item", currentAllItem, condition, _useUPC, currentSelected, Visibility.Visible);

                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowImportDialog(controlsource);

                // Busy is cleared after the dialog returns, so the indicator stays on while the
                // dialog is open.
                this.aggregator.Publish<IsBusyEvent>(new IsBusyEvent() { IsBusy = false });

                // A cancelled dialog leaves the text as it was and publishes nothing.
                if (controlsource.DialogResult == true)
                {
                    IEnumerable<BriviRen.Common.Promotion.Item> s_listItem = controlsource.ViewModel.Source.Where(x => x.IsSelected == true);
                    // Aggregate without a seed throws on an empty sequence, so this guard is
                    // needed; an empty choice clears the text instead.
                    if (s_listItem.Count() > 0)
                    {
                        // Joins the codes with ';'. For example, X, Y and Z become "X;Y;Z", the
                        // same format that LoadData and the preselection split again.
                        teCode.Text = s_listItem.Select(x => x.ItemCode).Aggregate((a, b) => a + ";" + b);
                    }
                    else
                    {
                        teCode.Text = string.Empty;
                    }
                    PublishEvent();
                }
            }
        }

        /// <summary>
        /// Publishes the control itself so that other handlers can read its current text; derived
        /// controls can override this.
        /// </summary>
        public virtual void PublishEvent()
        {
            aggregator.Publish(this);
        }

        /// <summary>
        /// The JSON must hold name, id and params. A missing key gives a null token, and calling
        /// ToString on it throws. ParseParamsString runs before the UPC check so that item_code has
        /// already set _useUPC.
        /// </summary>
        public override void SetDetail(string json)
        {
            JObject json_obj = JObject.Parse(json);
            name = json_obj["name"].ToString();
            id = json_obj["id"].ToString();
            string pra_val = json_obj["params"].ToString();

            gbName.Header = name;
            ParseParamsString(pra_val);
            gbName.Foreground = this.groupHeaderColor;
            if (_useUPC)
            {
                // In UPC mode the configured id is replaced, so ToString reports "UPC" as its
                // prefix.
                id = "UPC";
                gbName.Header = name;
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

        /// <summary>
        /// Writes "id:text". For example, id "UPC" with text "1;2" gives "UPC:1;2".
        /// </summary>
        public override string ToString()
        {
            StringBuilder o_str = new StringBuilder();
            o_str.AppendFormat("{0}:{1}", id, teCode.Text);
            return o_str.ToString();
        }

        /// <summary>
        /// Returns null when no code is entered, so this condition adds nothing. Otherwise the
        /// codes get a short prefix by mode: text "A;B" gives "mt:A;B" for SKU or "up:A;B" for UPC.
        /// </summary>
        public override object GetResult()
        {
            if (string.IsNullOrEmpty(teCode.Text))
            {
                return null;
            }
            StringBuilder o_str = new StringBuilder();
            if (_useUPC)
            {
                o_str.AppendFormat("{0}:{1}", "up", teCode.Text);
            }
            else
            {
                o_str.AppendFormat("{0}:{1}", "mt", teCode.Text);
            }
            return o_str.ToString();
        }
    }
}
