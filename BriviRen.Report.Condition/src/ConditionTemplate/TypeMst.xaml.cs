/*
 * Shows a type picker for report conditions, fills it from master data and turns the selection
 * into a "field:codes" string. SetDetail reads the name, id, field name and params from JSON,
 * parses the params into LoadFromServer, MultiSelectMode and TypeClass, then calls LoadData, which
 * asks the master-data service for types of that class. Each selection change publishes the
 * control on the aggregator. Handle clears the text or copies it from another TypeMst.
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

    /// <summary>
    /// Type selector; same flow as CategoryMst but loads types by TypeClass.
    /// </summary>
    public class TypeMst : ItemMaster, IHandle<object>, IHandle
    {
        /// <summary>
        /// Set to true by the constructor; only a select_mode token in the params turns it off, and
        /// nothing turns it back on.
        /// </summary>
        public bool MultiSelectMode { get; set; }

        /// <summary>
        /// False until a data_source token equal to the server text is parsed; while false,
        /// LoadData leaves the list empty.
        /// </summary>
        private bool _loadFromServer;
        public bool LoadFromServer
        {
            get { return _loadFromServer; }
            set { _loadFromServer = value; }
        }

        /// <summary>
        /// Passed unchanged to GetTypeByClass; stays null if the params have no type_class token.
        /// </summary>
        private string _typeClass;
        public string TypeClass
        {
            get { return _typeClass; }
            set { _typeClass = value; }
        }

        /// <summary>
        /// Both stay empty until SetDetail runs, and GetName and GetID return them as stored.
        /// </summary>
        private string name = String.Empty;
        private string id = String.Empty;
        public TypeMst()
            : base()
        {
            MultiSelectMode = true;
        }

        public override void SetDetail(string json)
        {
            // The raw detail JSON is logged at Warning level each call.
            BriviRen.Framework.LogUtil.WriteLog(json, BriviRen.Framework.LogCategory.General, System.Diagnostics.TraceEventType.Warning);
            // Expects the keys "name", "id", "field_name" and "params"; a missing key throws
            // NullReferenceException on ToString.
            JObject jo = JObject.Parse(json);
            name = jo["name"].ToString();
            id = jo["id"].ToString();

            var fieldName = jo["field_name"].ToString();
            this.FieldName = fieldName;

            string param = jo["params"].ToString();
            this.gpName.Header = name;
            // NullText grows with each SetDetail call because the name is appended.
            this.cbChoose.NullText = cbChoose.NullText + name;
            // Parse first: LoadData depends on LoadFromServer, MultiSelectMode and TypeClass.
            this.ParseParamsString(param);
            this.gpName.Foreground = groupHeaderColor;

            LoadData();
        }

        private void LoadData()
        {
            // Clearing happens before the source check, so without server loading the list stays
            // empty.
            base.Items.Clear();
            if (LoadFromServer)
            {
                var msd = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

                // A null result returns early, so in single-select mode the StyleSettings reset
                // below is skipped as well.
                typeVO[] datas = msd.GetTypeByClass(this.TypeClass);

                if (datas == null)
                {
                    return;
                }

                // Copied as objects for Caliburn's Apply extension; each element is cast back to
                // typeVO inside the lambda.
                List<object> catList = new List<object>(datas);

                if (!this.MultiSelectMode)
                {
                    // A None entry lets single-select users pick nothing.
                    this.Items.Add(ItemMap.None);
                }

                catList.Apply(x =>
                {
                    typeVO y = x as typeVO;
                    // The code becomes the ItemMap Code that GetResult joins, and the name is what
                    // the user sees.
                    this.Items.Add(new ItemMap { Code = y.code, Name = y.name });
                });
            }

            if (!this.MultiSelectMode)
            {
                // Applied even when the server returned no data.
                this.cbChoose.StyleSettings = null;
            }
        }

        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
            {
                return;
            }

            // "required" or "key=value" tokens; anything else is skipped.
            foreach (string x in prams.Split(';'))
            {
                if (x.Equals("required"))
                {
                    this.IsRequired = true;
                }
                else
                {
                    // A value that contains "=" splits into more than two parts and is skipped,
                    // e.g. "type_class=a=b".
                    string[] arrP = x.Split('=');
                    if (arrP == null || arrP.Count() != 2)
                        continue;
                    switch (arrP[0])
                    {
                        case "data_source":
                            if (!arrP[1].Equals(ParameterText.SERVER))
                                continue;
                            this.LoadFromServer = true;
                            break;
                        case "select_mode":
                            // Contains, not Equals, decides single-select mode.
                            if (!arrP[1].Contains(ParameterText.SINGLE_MODE))
                                continue;
                            this.MultiSelectMode = false;
                            break;
                        // If type_class appears more than once, the last value wins.
                        case "type_class":
                            this.TypeClass = arrP[1];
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

        public override object GetResult()
        {
            // Null when nothing, or only code-less entries, is selected.
            if (this.cbChoose.SelectedItems == null || !this.cbChoose.SelectedItems.Any() || this.cbChoose.SelectedItems.All(x => string.IsNullOrEmpty(((ItemMap)x).Code)))
            {
                return null;
            }

            // With FieldName "typ" and selected codes "A" and "B" the result is "typ:A;B". If None
            // is selected together with "A", its empty code still goes in, giving "typ:;A".
            List<string> lstTemp = new List<string>();

            foreach (var i in this.cbChoose.SelectedItems)
            {
                lstTemp.Add((i as ItemMap).Code);
            }
            StringBuilder sb = new StringBuilder();

            // Produces "field:code1;code2".
            sb.AppendFormat("{0}:{1}", this.FieldName, string.Join(";", lstTemp));
            return sb.ToString();
        }

        public void Handle(object message)
        {
            // The type must match exactly, so subclasses of these events are ignored.
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                // Only the text is cleared here; the Items list stays loaded.
                this.cbChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportConditionStateEvent))
            {
                var condition = message as ReportConditionStateEvent;
                // Only state from a TypeMst control is restored, by copying its text.
                if (condition.condition.GetType() == typeof(TypeMst))
                {
                    var temp = condition.condition as TypeMst;
                    this.cbChoose.Text = temp.cbChoose.Text;
                }
            }
        }

        protected override void cbChoose_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.aggregator != null)
            {
                // Publishes the control itself, so a subscriber can call GetResult or ToString on
                // it.
                this.aggregator.Publish(this);
            }
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Gives the id and the display text, e.g. "t1:Retail", not the selected codes.
            sb.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return sb.ToString();
        }
    }
}
