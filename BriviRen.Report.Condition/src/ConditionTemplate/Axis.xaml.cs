/*
 * Report condition for choosing axes, filled from the master-data service's product hierarchy for
 * class AXE. SetDetail must be called first: it reads name, id and params from JSON, applies the
 * params, then calls LoadData, which loads only when data_source=server. Through the aggregator it
 * publishes itself when the selection changes. It handles clear requests, Brand selections when it
 * is brand-dependent, and state events that carry another Axis. GetResult yields the selected
 * codes under the "as" key.
 */
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Axis : ItemMaster, IHandle<object>
    {
        #region Property
        private bool _loadFromServer;

        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }


        /// <summary>
        /// Set only by a data_dependency parameter that mentions brand; Handle checks it before it
        /// reacts to Brand messages.
        /// </summary>
        private bool _brandDependency;

        public bool BrandDependency
        {
            get { return _brandDependency; }
            set { _brandDependency = value; }
        }

        #endregion

        private string name = string.Empty;
        private string id = string.Empty;

        public Axis()
        {
        }

        public override void SetDetail(string json)
        {
            JObject conObj = JObject.Parse(json);

            name = conObj["name"].ToString();

            id = conObj["id"].ToString();

            string paramsString = conObj["params"].ToString();

            gpName.Header = name;

            gpName.Foreground = groupHeaderColor;
            cbChoose.NullText = cbChoose.NullText + name;

            ParseParamsString(paramsString);


            LoadData();
        }

        /// <summary>
        /// The checks run in order. An exact ClearConditionEvent empties the box. A Brand message
        /// passes that condition's selected items to LoadByBrand, but only when BrandDependency is
        /// set. A ReportConditionStateEvent copies the text of the Axis it carries and ignores
        /// every other condition type.
        /// </summary>
        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                cbChoose.Text = null;
            }
            else if (BrandDependency && message is Brand)
            {
                LoadByBrand((message as Brand).cbChoose.SelectedItems.ToList());
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                if ((message as ReportConditionStateEvent).condition.GetType() == typeof(Axis))
                {
                    cbChoose.Text = ((message as ReportConditionStateEvent).condition as Axis).cbChoose.Text;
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
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("{0}:{1}", id, cbChoose.Text);

            return builder.ToString();
        }

        /// <summary>
        /// Selected codes X1 and X2 give "as:X1;X2", and no selection gives null.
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

            builder.AppendFormat("{0}:{1}", "as", string.Join(";", list));

            return builder.ToString();
        }
        
        #region Support function
        public void LoadData()
        {
            if (LoadFromServer)
            {
                LoadServer();
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.aggregator != null)
            {
                // Publish event when user select new Axis.
                this.aggregator.Publish(this);
            }
        }


        /// <summary>
        /// Every element must be an itemClassVO; its category code and name become the item's Code
        /// and Name.
        /// </summary>
        private void FillData(List<object> data)
        {
            data.Apply(o =>
            {
                var x = o as itemClassVO;
                Items.Add(new BriviRen.Common.Report.ItemMap { Code = x.categoryCode, Name = x.categoryName });
            });
        }

        #endregion
        #region Data sources
        /// <summary>
        /// Items is cleared before the service call, so a null reply leaves the list empty instead
        /// of keeping the earlier entries.
        /// </summary>
        private void LoadServer()
        {
            Items.Clear();
            itemClassVO[] axises = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass("AXE");
            if (axises == null)
            {
                return;
            }
            List<object> axisList = new List<object>(axises);
            FillData(axisList);
        }
        private void LoadByBrand(List<object> brands)
        {
        }

        #endregion

        /// <summary>
        /// Recognises required, data_source=server, and a data_dependency value that contains
        /// brand; data_source=local has no effect here. For
        /// "required;data_source=server;data_dependency=brand" the condition becomes mandatory,
        /// loads from the server and depends on Brand.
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
                                break;
                            case ParameterText.KEY_DEPENDENCY:

                                // With Contains, a dependency value that names several sources,
                                // such as brand,region, still matches.
                                if (temp[1].Contains(ParameterText.BRAND))
                                {
                                    this.BrandDependency = true;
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
