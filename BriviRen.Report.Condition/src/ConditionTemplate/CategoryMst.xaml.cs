/*
 * Builds a category filter control for a report condition panel. SetDetail reads a JSON
 * definition, sets the header and options from its params string, then fills the choice list,
 * optionally from the master data service. GetResult turns the selection into a "field:code;code"
 * string. Each selection change is published on the aggregator so listeners can react. Clear and
 * restore messages received through Handle reset the combo box text or copy it from another
 * CategoryMst.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;

using Caliburn.Micro;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class CategoryMst : ItemMaster, IHandle<object>, IHandle
    {
        /// <summary>
        /// Defaults to true in the constructor. A select_mode param containing the single-mode text
        /// switches it off, which makes LoadData add a None entry and clear the combo style.
        /// </summary>
        public bool MultiSelectMode { get; set; }

        /// <summary>
        /// Set only by ParseParamsString when data_source equals the server text. While it is
        /// false, LoadData leaves the item list empty.
        /// </summary>
        private bool _loadFromServer;
        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        /// <summary>
        /// Class key passed to GetCategoryByClass. It stays null unless a category_class param is
        /// present.
        /// </summary>
        private string _categoryClass;
        public string CategoryClass
        {
            get { return _categoryClass; }
            set { _categoryClass = value; }
        }

        /// <summary>
        /// Filled from the JSON "name" and "id" keys in SetDetail, and returned by GetName and
        /// GetID.
        /// </summary>
        private string name = String.Empty;
        private string id = String.Empty;
        public CategoryMst()
            : base()
        {
            MultiSelectMode = true;
        }

        public override void SetDetail(string json)
        {
            BriviRen.Framework.LogUtil.WriteLog(json, BriviRen.Framework.LogCategory.General, System.Diagnostics.TraceEventType.Warning);
            JObject jo = JObject.Parse(json);
            name = jo["name"].ToString();
            id = jo["id"].ToString();

            var fieldName = jo["field_name"].ToString();
            this.FieldName = fieldName;

            string param = jo["params"].ToString();
            this.gpName.Header = name;
            // Appends the name to whatever prompt text the combo box already has.
            this.cbChoose.NullText = cbChoose.NullText + name;
            // Params must be parsed before LoadData, because loading reads LoadFromServer,
            // CategoryClass and MultiSelectMode, and only the parser sets them.
            this.ParseParamsString(param);
            this.gpName.Foreground = groupHeaderColor;

            LoadData();
        }

        /// <summary>
        /// Rebuilds Items from scratch. A null answer from the service returns early and leaves the
        /// list empty.
        /// </summary>
        private void LoadData()
        {
            base.Items.Clear();
            if (LoadFromServer)
            {
                var msd = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                categoryVO[] datas = msd.GetCategoryByClass(this.CategoryClass);

                if (datas == null)
                {
                    return;
                }

                List<object> catList = new List<object>(datas);

                // Single mode puts the None entry first so the user can choose no category.
                if (!this.MultiSelectMode)
                {
                    this.Items.Add(ItemMap.None);
                }

                // Each result is cast back to categoryVO and mapped to an ItemMap holding its code
                // and name.
                catList.Apply(x =>
                {
                    categoryVO y = x as categoryVO;
                    this.Items.Add(new ItemMap { Code = y.categoryCode, Name = y.categoryName });
                });
            }

            if (!this.MultiSelectMode)
            {
                this.cbChoose.StyleSettings = null;
            }
        }

        /// <summary>
        /// Params are ';'-separated tokens: either a bare "required" or key=value pairs for
        /// data_source, select_mode and category_class. For example, "required;category_class=X"
        /// sets IsRequired and sets CategoryClass to X. Tokens that don't split into exactly two
        /// parts on '=' are ignored, and so are unknown keys.
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
            {
                return;
            }

            foreach (string x in prams.Split(';'))
            {
                if (x.Equals("required"))
                {
                    this.IsRequired = true;
                }
                else
                {
                    string[] arrP = x.Split('=');
                    if (arrP == null || arrP.Count() != 2)
                        continue;
                    switch (arrP[0])
                    {
                        case "data_source":
                            // This continue skips to the next token, so LoadFromServer stays
                            // unchanged when the value differs.
                            if (!arrP[1].Equals(ParameterText.SERVER))
                                continue;
                            this.LoadFromServer = true;
                            break;
                        case "select_mode":
                            // Unlike data_source, this is a substring test, so any value
                            // containing the single-mode text counts.
                            if (!arrP[1].Contains(ParameterText.SINGLE_MODE))
                                continue;
                            this.MultiSelectMode = false;
                            break;
                        case "category_class":
                            this.CategoryClass = arrP[1];
                            break;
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

        /// <summary>
        /// Returns null when nothing is chosen or every chosen item has an empty code, as the None
        /// entry does. Otherwise, FieldName "cat" with codes A and B gives "cat:A;B".
        /// </summary>
        public override object GetResult()
        {
            if (this.cbChoose.SelectedItems == null || !this.cbChoose.SelectedItems.Any() || this.cbChoose.SelectedItems.All(x => string.IsNullOrEmpty(((ItemMap)x).Code)))
            {
                return null;
            }

            List<string> lstTemp = new List<string>();

            foreach (var i in this.cbChoose.SelectedItems)
            {
                lstTemp.Add((i as ItemMap).Code);
            }
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0}:{1}", this.FieldName, string.Join(";", lstTemp));
            return sb.ToString();
        }
        /// <summary>
        /// Clear events blank the text. State events copy the text of another CategoryMst.
        /// </summary>
        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.cbChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                var condition = message as ReportConditionStateEvent;
                // Restore only reacts to state from a CategoryMst control, copying its display text.
                if (condition.condition.GetType() == typeof(CategoryMst))
                {
                    var temp = condition.condition as CategoryMst;
                    this.cbChoose.Text = temp.cbChoose.Text;
                }
            }
        }

        /// <summary>
        /// Publishes the control itself so subscribers can read its current result.
        /// </summary>
        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.aggregator != null)
            {
                this.aggregator.Publish(this);
            }
        }
        /// <summary>
        /// Shows the id and the displayed text, e.g. "5:Food".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return sb.ToString();
        }
    }
}
