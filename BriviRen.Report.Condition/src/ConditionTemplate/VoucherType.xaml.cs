/*
 * Provides a report condition for choosing voucher types, multi-select by default, filled from the
 * master-data service's types of the voucher class. SetDetail reads name, id and params from JSON
 * and parses params into the server-load and select-mode flags before loading; the flags must be
 * set first because LoadData reads them. GetResult reports the chosen codes as a "voucherType:"
 * string. Handle and the selection-changed override link the condition to others through the event
 * aggregator.
 */
using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class VoucherType : ItemMaster, IHandle<System.Object>
    {
		#region Base Functions
        public VoucherType()
        {
            this.MultiSelectMode = true;
        }

         public  override void SetDetail(string json)
        {
            // name, id and params must all be present, since ToString on a missing key throws.
            var jsonObj = JObject.Parse(json);
            name = jsonObj["name"].ToString();
            id = jsonObj["id"].ToString();
            string parameters = jsonObj["params"].ToString();

            this.gpName.Header = name;
            // The name is appended to the combo's existing prompt text.
            this.cbChoose.NullText = cbChoose.NullText + name;
            ParseParamsString(parameters);
            this.gpName.Foreground = groupHeaderColor;
            LoadData();
        }

        private void LoadData()
        {
            // Items are cleared on every load, so without the server flag the list is left empty.
            this.Items.Clear();
            if (this.LoadFromServer)
            {
                typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<Services.MasterDataServices.ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_TYPE);
                // When the service returns null, the method returns before the single-mode style
                // reset below.
                if (types == null) return;
                var datas = new List<object>(types);

                // Single-select lists get a leading None entry for choosing nothing.
                if (!MultiSelectMode) this.Items.Add(ItemMap.None);

                datas.Apply(x =>
                {
                    var data = x as typeVO;
                    this.Items.Add(new ItemMap() { Code = data.code, Name = data.name });
                });
            }

            if (!MultiSelectMode)
            {
                this.cbChoose.StyleSettings = null;
            }
        }

        /// <summary>
        /// Uses the same ';'-separated format as CounterBrand but recognises only the data_source
        /// and select_mode keys. data_source must equal the server text exactly, and any other
        /// value or unknown key is ignored, as are parts that are not exactly key=value.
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
                                if (!detail[1].Equals(ParameterText.SERVER)) break;
                                LoadFromServer = true;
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

        private bool _loadFromServer = false;
        public bool MultiSelectMode { get; set; }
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

		public override object GetResult()
        {
            // Null when there is no selection or every selected code is empty; otherwise codes X
            // and Y give voucherType:X;Y.
            if (this.cbChoose.SelectedItems == null ||
                !this.cbChoose.SelectedItems.Any() ||
                this.cbChoose.SelectedItems.All(x => string.IsNullOrEmpty(((ItemMap)x).Code)))
                return null;
			
			List<string> itemMapResult = new List<string>();
			
            foreach (ItemMap itemMap in this.cbChoose.SelectedItems)
            {
                itemMapResult.Add(itemMap.Code);
            }

			StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", "voucherType", string.Join(";", itemMapResult));
			return sb.ToString();
        }
        #endregion

        #region Message Processing
         public void Handle(System.Object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else
            {
                if (message.GetType() == typeof(ReportConditionStateEvent))
                {
                    var ev = (message as ReportConditionStateEvent);
                    // Only another VoucherType's text is mirrored, since types are compared
                    // exactly.
                    if (ev.condition.GetType() == typeof(VoucherType))
                    {
                        this.cbChoose.Text = (ev.condition as VoucherType).cbChoose.Text;
                    }
                }
            }
        }
        #endregion

         protected override void cbChoose_SelectedIndexChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Publishes the condition object itself whenever the selection changes, if an
            // aggregator is available.
            if (aggregator != null) aggregator.Publish(this);
        }

        public override string ToString()
         {
             StringBuilder result = new StringBuilder();
             // Formats as the condition id, a colon, and then the combo's display text.
             result.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
             return result.ToString();
         }
    }
}
