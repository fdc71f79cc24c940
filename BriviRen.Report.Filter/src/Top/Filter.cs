/*
 * A report filter that reads its id and title from JSON, listens for aggregator messages, and
 * reports its combo text as "id:value" or "ft:value". Both fields start empty, so SetDetail must
 * run before GetID or ToString yield a real id. Handle clears the text on ClearFilterEvent or
 * copies it from another Filter in a ReportFilterStateEvent, and each edit publishes the filter
 * itself.
 */
using System.Text;

namespace BriviRen.Report.Filter.Top
{
    using System.Windows;
    using Caliburn.Micro;
    using DevExpress.Xpf.Editors;
    using BriviRen.Common.Aggregator;
    using BriviRen.Common.Report.Template;
    using BriviRen.Report.Filter.MasterTemplate;
    using Newtonsoft.Json.Linq;
    using BriviRen.Common;
    using System.Text;


    public class Filter : ItemMaster, IHandle<object>
    {
        private string name = string.Empty;
        private string id = string.Empty;
        public Filter() { }

        public override void SetDetail(string json)
        {
            JObject jsonList = JObject.Parse(json);

            // A missing "name" or "id" key makes the indexer return null, so ToString here throws.
            name = jsonList["name"].ToString();
            id = jsonList["id"].ToString();

            this.gpName.Header = name;
            this.cbChoose.NullText += name;
        }

        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearFilterEvent))
            {
                this.cbChoose.Text = null;
            }
            else if (message.GetType() == typeof(ReportFilterStateEvent))
            {
                // Only state from another Filter is copied; other filter types in the event are
                // ignored.
                if ((message as ReportFilterStateEvent).filter.GetType() == typeof(Filter))
                {
                    this.cbChoose.Text = ((message as ReportFilterStateEvent).filter as Filter).cbChoose.Text;
                }
            }
        }
        public override string GetID()
        {
            return this.id;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}:{1}", this.id, this.cbChoose.Text);
            return sb.ToString();
        }

        public override object GetResult()
        {
            StringBuilder sb = new StringBuilder();
            // Uses the fixed prefix "ft" instead of the id, unlike ToString.
            sb.AppendFormat("{0}:{1}", "ft", this.cbChoose.Text);
            return sb.ToString();
        }
        protected override void edChoose_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            aggregator.Publish(this);
        }

    }
}
