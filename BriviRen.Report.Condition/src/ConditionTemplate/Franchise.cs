/*
 * Provides a report condition for choosing product hierarchy entries of one type code, "FRANCHISE"
 * here, and producing an "fc:" filter string; subclasses can change both through GetTypeCode and
 * GetResultConstant. SetDetail reads name, id and a params string from JSON and parses params into
 * the required flag, LoadFromServer and BrandDependency. It then calls LoadData, so the flags are
 * set before any loading. Items come from the server only when LoadFromServer is set, and with
 * BrandDependency a Brand message narrows the list to the brand codes selected there.
 */
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Franchise : ItemMaster,
        IHandle<object>
    {
     
        /// <summary>
        /// Set by ParseParamsString when data_source equals ParameterText.SERVER; without it
        /// LoadData leaves Items untouched.
        /// </summary>
        public bool LoadFromServer { get; set; }
        /// <summary>
        /// Set when the data_dependency value contains ParameterText.BRAND; enables reloading from
        /// Brand messages in Handle.
        /// </summary>
        public bool BrandDependency { get; set; }

        private string name = String.Empty;
        private string id = String.Empty;

        public Franchise()
        {
        }

        public override void SetDetail(string json)
        {
            JObject jsonObject = JObject.Parse(json);
            this.name = jsonObject["name"].ToString();
            this.id = jsonObject["id"].ToString();
            var prams = (string)jsonObject["params"].ToString();
            gpName.Header = name;
            cbChoose.NullText += name;
            // Parsing must come before LoadData because it sets LoadFromServer, which decides
            // whether anything is loaded.
            ParseParamsString(prams);
            gpName.Foreground = groupHeaderColor;
            this.LoadData();
        }

        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else
            {
                // The Brand's currently selected items are passed to LoadByBrand only when
                // BrandDependency is on; otherwise a Brand message matches neither branch and is
                // ignored.
                if (message is Brand && BrandDependency)
                {
                    LoadByBrand(((message as Brand).cbChoose.SelectedItems as IEnumerable<object>).ToList());
                }
                else if (message.GetType() == typeof(ReportConditionStateEvent))
                {
                    // Comparing with this.GetType() means a subclass only takes state from a
                    // condition of its own exact type.
                    if ((message as ReportConditionStateEvent).condition.GetType() == this.GetType())
                    {
                        this.cbChoose.Text = ((message as ReportConditionStateEvent).condition as Franchise).cbChoose.Text;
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

        public override String ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return result.ToString();
        }

        public override object GetResult()
        {
            if (cbChoose.SelectedItems == null || !cbChoose.SelectedItems.Any())
            {
                return null;
            }

            List<String> listResult = new List<string>();
            foreach (var item in cbChoose.SelectedItems)
            {
                listResult.Add((item as ItemMap).Code);
            }
            var result = new StringBuilder();
            // With selected codes A and B this gives "fc:A;B"; a subclass overriding
            // GetResultConstant changes only the prefix.
            result.AppendFormat("{0}:{1}", this.GetResultConstant(), string.Join(";", listResult));
            return result.ToString();
        }

        protected virtual String GetResultConstant()
        {
            return "fc";
        }

        public void LoadData()
        {
            if (LoadFromServer)
            {
                this.LoadServer();
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (aggregator != null)
            {
                aggregator.Publish(this);
            }
        }

        private void FillData(List<object> data)
        {
            // Each element is cast to itemClassVO; its categoryCode becomes the item code and its
            // categoryName the display name.
            data.Apply(x =>
            {
                itemClassVO item = x as itemClassVO;
                Items.Add(new ItemMap()
                {
                    Code = item.categoryCode,
                    Name = item.categoryName,
                });
            });
        }

        protected virtual void LoadServer()
        {
            // Loads every hierarchy entry of the type code without any brand filter; a null reply
            // leaves the list empty.
            Items.Clear();
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            String typeCode = this.GetTypeCode();
            itemClassVO[] items = masterDataService.GetProductHierarchyByClass(typeCode);
            if (items == null)
            {
                return;
            }

            List<Object> datalist = new List<Object>(items);
            FillData(datalist);
        }

        private void LoadByBrand(List<object> brands)
        {
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // Items are cleared before the input is checked, so a null or empty brand list leaves
            // the combo box empty.
            Items.Clear();
            if (brands != null && brands.Count > 0)
            {
                // Blank brand codes are dropped; if none remain, LoadData rebuilds the full list,
                // but only when LoadFromServer is set.
                var brandCodes = brands.Select(x => (x as ItemMap).Code).Where(x => !String.IsNullOrEmpty(x)).ToArray();
                if (brandCodes != null && brandCodes.Length != 0)
                {
                    String typeCode = this.GetTypeCode();
                    itemClassVO[] items = masterDataService.GetProductHierarchyByBrand(typeCode, brandCodes);
                    if (items == null)
                    {
                        return;
                    }
                    List<Object> datalist = new List<Object>(items);
                    FillData(datalist);
                }
                else
                {
                    LoadData();
                }
            }
        }

        private void ParseParamsString(String prams)
        {
            // Params is a ';'-separated list: the bare word required sets IsRequired, and
            // key=value pairs set flags. Entries that do not split into exactly two parts, and
            // unknown keys, are ignored. For example "required;data_source=x" sets IsRequired and
            // compares x with ParameterText.SERVER.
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
                            case "data_dependency":
                                // Unlike data_source, which needs an exact match, this key only
                                // needs the value to contain the brand marker.
                                if (row_params[1].Contains(ParameterText.BRAND))
                                {
                                    BrandDependency = true;
                                }
                                break;
                        }
                    }
                }
            }
        }

        protected virtual String GetTypeCode()
        {
            return "FRANCHISE";
        }
    }

}
