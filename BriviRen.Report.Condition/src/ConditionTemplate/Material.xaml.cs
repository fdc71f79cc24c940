/*
 * Product (SKU) picker condition whose list comes from either the remote catalog service or the
 * local catalog store, and can be reloaded when a Brand or Axis condition changes. SetDetail reads
 * name, id and params from JSON; ParseParamsString turns the params into the data-source and
 * dependency flags, and LoadData then fills Items. Handle receives aggregator messages: a clear
 * event empties the selection, and a Brand or Axis publisher triggers a filtered reload when the
 * matching dependency flag is set. Selection changes are published back on the aggregator, and
 * GetResult builds the "mt:" code string.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common.Report.Template;
using System.Windows;
using BriviRen.Common.Report;
using System.Collections.Generic;
using BriviRen.Services.LocalService;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCatalogService;
using System.Linq;
using BriviRen.Services.CatalogServices;
using BriviRen.Common.Aggregator;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using Newtonsoft.Json.Linq;
using System.Text;
using Caliburn.Micro;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Material : ItemMaster, IHandle<object>
    {
        #region Properties
        /// <summary>
        /// Set by a data_source parameter. When both source flags are true, the server path is
        /// taken in every load method.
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
        /// Dependency flags come from the data_dependency parameter. Handle consults
        /// BrandDependency and AxisDependency.
        /// </summary>
        private bool _brandDependency;

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        private bool _axisDependency;

        public bool AxisDependency
        {
            get { return _axisDependency; }
            set { _axisDependency = value; }
        }

        private bool _franchiseDependency;

        public bool FranchiseDependency
        {
            get { return _franchiseDependency; }
            set { _franchiseDependency = value; }
        }

        private bool _categoryDependency;

        public bool CategoryDependency
        {
            get { return _categoryDependency; }
            set { _categoryDependency = value; }
        }

        private bool _functionDependency;

        public bool FunctionDependency
        {
            get { return _functionDependency; }
            set { _functionDependency = value; }
        }

        #endregion

        /// <summary>
        /// Filled by SetDetail and returned by GetID and GetName; both are empty until SetDetail
        /// runs.
        /// </summary>
        string name = string.Empty;
        string id = string.Empty;
        public Material()
        {
        }

        public override void SetDetail(string json)
        {
            JObject detail = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = detail["name"].ToString();
            id = detail["id"].ToString();
            string prams = detail["params"].ToString();
            gpName.Header = name;
            // The flags must be parsed before LoadData, which picks the source from them. With
            // neither flag set, nothing is loaded.
            ParseParamsString(prams);
            gpName.Foreground = groupHeaderColor;
            LoadData();
        }

        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // Clearing the text removes the current selection without reloading Items.
                cbChoose.Text = null;
                return;
            }

            // The publisher itself is the message, so its checked items are read directly; each
            // selected entry is cast to ItemMap for its Code.
            if (message is Brand && BrandDependency)
            {
                LoadByBrand((message as Brand).cbChoose.SelectedItems.ToList<object>());
            }
            else if (message is Axis && AxisDependency)
            {
                LoadByAxis((message as Axis).cbChoose.SelectedItems.ToList<object>());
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
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", id, cbChoose.Text);
            return sb.ToString();
        }

        /// <summary>
        /// The checked SKUs as a material-code filter, e.g. "mt:SKU1;SKU2"; null when nothing is
        /// checked.
        /// </summary>
        public override object GetResult()
        {
            if (cbChoose.SelectedItems == null || !cbChoose.SelectedItems.Any())
                return null;

            List<string> codes = new List<string>();
            foreach (var item in cbChoose.SelectedItems)
            {
                // Each checked entry is cast to ItemMap and contributes its Code, in the order the
                // selection enumerates.
                codes.Add((item as ItemMap).Code);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "mt", string.Join(";", codes));
            return sb.ToString();
        }

        public void LoadData()
        {
            if (LoadFromServer)
                LoadServer();
            else if (LoadFromLocal)
                LoadLocal();
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
                aggregator.Publish(this);
        }

        void LoadLocal()
        {
            Items.Clear();
            // The service is resolved from the container on each load. A null result leaves Items
            // empty, because Items was cleared first.
            itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().GetAllItems();
            if (result == null)
                return;
            FillData(result);
        }
        /// <summary>
        /// Maps each catalog item's sku to Code and its English name to Name, appending to Items,
        /// so callers clear Items beforehand. Apply is the Caliburn.Micro extension that runs the
        /// action for every element.
        /// </summary>
        void FillData(itemVO[] data)
        {
            data.Apply(x =>
            {
                Items.Add(new ItemMap()
                {
                    Code = x.sku,
                    Name = x.itemNameEn
                });
            });
        }

        void LoadServer()
        {
            Items.Clear();
            // An empty search object applies no filters, so every item the service returns is
            // listed.
            var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new itemSCO());
            if (result == null)
                return;
            FillData(result);
        }

        void LoadByBrand(List<object> brands)
        {
            Items.Clear();
            // Blank brand codes, such as one from an empty choice, are removed before searching.
            var brandCodes = brands.Select(x => (x as ItemMap).Code).Where(x => !string.IsNullOrEmpty(x)).ToArray();
            if (LoadFromServer)
            {
                var service = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                // Setting deleteFlagSpecified makes the serializer send deleteFlag, so only items
                // not flagged as deleted are requested.
                var sco = new itemSCO() { deleteFlag = false, deleteFlagSpecified = true };
                // With no brand codes selected, the brand filter is left out, so every non-deleted
                // item is returned rather than none.
                if (brandCodes != null && brandCodes.Length > 0)
                    sco.brandCode = new searchTextVO() { @in = brandCodes };
                var result = service.searchItem(sco);
                if (result == null)
                    return;
                FillData(result);
            }
            else if (LoadFromLocal)
            {
                itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().SearchItemByBrands(brandCodes);
                if (result == null)
                    return;
                FillData(result);
            }
        }
        void LoadByAxis(List<object> axis)
        {
            Items.Clear();
            // Unlike the brand path, codes are not filtered for blanks here and no delete flag is
            // sent.
            var axisCodes = axis.Select(x => (x as ItemMap).Code).ToArray();
            if (LoadFromServer)
            {
                var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new itemSCO()
                {
                    axeCode = new searchTextVO() { @in = axisCodes }
                });
                if (result == null)
                    return;
                FillData(result);
            }
            else if (LoadFromLocal)
            {
                itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().SearchItemByAxis(axisCodes);
                if (result == null)
                    return;
                FillData(result);
            }
        }
        void LoadByFranchies(List<object> franchies)
        {
            Items.Clear();
            // Same pattern as LoadByAxis: the codes of the selected entries become an 'in' filter
            // on franchise code, or are passed to the local franchise search.
            var franchieCodes = franchies.Select(x => (x as ItemMap).Code).ToArray();
            if (LoadFromServer)
            {
                var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new itemSCO()
                {
                    franchiseCode = new searchTextVO() { @in = franchieCodes }
                });
                if (result == null)
                    return;
                FillData(result);
            }
            else if (LoadFromLocal)
            {
                itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().SearchItemByFranchies(franchieCodes);
                if (result == null)
                    return;
                FillData(result);
            }
        }
        void LoadByCategories(List<object> categories)
        {
            Items.Clear();
            // Category codes go into the categoryCode 'in' filter on the server path, or to the
            // local category search.
            var cateCodes = categories.Select(x => (x as ItemMap).Code).ToArray();
            if (LoadFromServer)
            {
                var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new itemSCO()
                {
                    categoryCode = new searchTextVO() { @in = cateCodes }
                });
                if (result == null)
                    return;
                FillData(result);
            }
            else if (LoadFromLocal)
            {
                itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().SearchItemByCategories(cateCodes);
                if (result == null)
                    return;
                FillData(result);
            }
        }
        void LoadByFunctions(List<object> functions)
        {
            Items.Clear();
            // Function codes go into the functionCode 'in' filter on the server path, or to the
            // local function search.
            var funcCodes = functions.Select(x => (x as ItemMap).Code).ToArray();
            if (LoadFromServer)
            {
                var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new itemSCO()
                {
                    functionCode = new searchTextVO() { @in = funcCodes }
                });
                if (result == null)
                    return;
                FillData(result);
            }
            else if (LoadFromLocal)
            {
                itemVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>().SearchItemByFunctions(funcCodes);
                if (result == null)
                    return;
                FillData(result);
            }
        }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;
            string[] subItems = prams.Split(';');
            foreach (string item in subItems)
            {
                // A bare "required" entry marks the condition as mandatory and needs no further
                // parsing.
                if (item.Equals("required"))
                {
                    this.IsRequired = true;
                    continue;
                }
                string[] subString = item.Split('=');
                // Only entries with exactly one '=' are considered; anything else, including
                // "key=a=b", is skipped.
                if (subString != null && subString.Count() == 2)
                {
                    switch (subString[0])
                    {
                        case "data_source":
                            {
                                // A server value sets LoadFromServer and a local value sets
                                // LoadFromLocal. Any other value leaves both flags unchanged.
                                if (subString[1].Equals(ParameterText.SERVER))
                                {
                                    LoadFromServer = true;
                                    continue;
                                }
                                if (!subString[1].Equals(ParameterText.LOCAL))
                                    continue;
                                LoadFromLocal = true;
                                continue;
                            }
                        case "data_dependency":
                            {
                                // Substring checks let one value name several sources, so each
                                // matching constant raises its own flag.
                                if (subString[1].Contains(ParameterText.BRAND))
                                    BrandDependency = true;
                                if (subString[1].Contains(ParameterText.AXIS))
                                    AxisDependency = true;
                                if (subString[1].Contains(ParameterText.FRANCHISE))
                                    FranchiseDependency = true;
                                if (subString[1].Contains(ParameterText.CATEGORY))
                                    CategoryDependency = true;
                                if (subString[1].Contains(ParameterText.FUNCTION))
                                    FunctionDependency = true;
                                // Break only leaves the switch; the loop then moves to the next
                                // entry, just as continue does.
                                break;
                            }
                        default:
                            continue;
                    }
                }
            }
        }
    }
}
