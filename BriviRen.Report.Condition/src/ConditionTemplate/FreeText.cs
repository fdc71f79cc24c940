/*
 * Provides a free-text report condition whose result pairs a field name taken from the JSON detail
 * with the entered value. SetDetail reads name, id, field_name and params, sets the group header,
 * and passes params to a parser that takes nothing from it. GetResult writes the field and value
 * to the log at warning level, then returns "field:value" when InputValue is not null.
 */
using DevExpress.Xpf.Editors;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Report.Condition.ConditionTemplate.Master;
using BriviRen.Report.Condition.Master;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Condition.ConditionTemplate
{
    /// <summary>
    /// 填充文本类型的查询条件 
    /// </summary>
    public class FreeText : FreeTextMaster
    {


        private string name = string.Empty;

        private string id = string.Empty;

        public FreeText()
        { }
        public override void SetDetail(string json)
        {
            var joResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
            name = joResponse["name"].ToString();
            id = joResponse["id"].ToString();
            // field_name must be present in the JSON; it becomes the key in GetResult's output
            // instead of the id.
            FieldName = joResponse["field_name"].ToString();
            string param = joResponse["params"].ToString();

            gpName.Header = name;
            ParseParamsString(param);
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
            LogUtil.WriteLog(string.Format("{0}:{1}", FieldName, InputValue), LogCategory.General, TraceEventType.Warning);
            object ret = null;
            // Only null is excluded: a non-null value that prints as empty still produces
            // "field:", for example "remark:" for field remark.
            if (InputValue != null)
            {
                ret = string.Format("{0}:{1}", FieldName, InputValue);
                LogUtil.WriteLog(ret.ToString(), LogCategory.General, TraceEventType.Warning);
            }
            return ret;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            // ToString keys on the id, whereas GetResult keys on FieldName.
            builder.Append(id + ":");
            builder.Append(InputValue);
            return builder.ToString();
        }

        /// <summary>
        ///parse the params string 
        /// </summary>
        /// <param name="prams"></param>
        private void ParseParamsString(string prams)
        {
        }
    }
}
