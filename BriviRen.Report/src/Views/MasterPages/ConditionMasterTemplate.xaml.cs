/*
 * Builds a grid of condition controls from report control descriptions and swaps it into the ctn
 * content host. SetCondition sorts the descriptions by DisplayOrder and creates each control from
 * its ControlName. It gives each control the shared event aggregator and a JSON detail string,
 * then places it in its own grid row. Before the new grid replaces the old one, every old child is
 * unsubscribed from the aggregator, and the created controls are returned to the caller.
 */
#region Using Directives

using BriviRen.Common.Report.Template;
using BriviRen.Common.Utils;
using BriviRen.Language;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

#endregion Using Directives

namespace BriviRen.Report.Views.MasterPages
{
    /// <summary>
    /// Interaction logic for ConditionMasterTemplate.xaml
    /// </summary>
    public partial class ConditionMasterTemplate : UserControl
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public ConditionMasterTemplate()
        {
            InitializeComponent();
        }

        #endregion Constructor

        public List<string> Conditions
        {
            get;
            set;
        }
        /// <summary>
        /// SetCondition
        /// </summary>
        /// <param name="_conditionList"></param>
        public List<AbsConditionTemplate> SetCondition(List<ReportControlDTO> _conditionList, Caliburn.Micro.IEventAggregator events)
        {
            // Collects the created controls in row order so the caller can work with them after
            // they are shown.
            List<AbsConditionTemplate> result = new List<AbsConditionTemplate>();
            // Sorting by DisplayOrder fixes the row order: items with DisplayOrder 3, 1, 2 end up
            // in rows 0, 1, 2 as the items ordered 1, 2, 3.
            var _conditionOrder = _conditionList.OrderBy(x => x.DisplayOrder);
            if (_conditionOrder != null)
            {
                Grid _grid = null;
                // WPF elements belong to the thread that made them, so the grid and every change
                // to it go through the UI thread.
                Caliburn.Micro.Execute.OnUIThread(() => _grid = new Grid());

                for (int i = 0; i < _conditionOrder.Count(); i++)
                {
                    var conditionItem = _conditionOrder.ElementAt(i);
                    object userControl = null;

                    // A ControlName that yields no control is skipped, so it adds neither a row
                    // nor a result entry.
                    Caliburn.Micro.Execute.OnUIThread(() => userControl = InstanceUtils.CreateConditionByName(conditionItem.ControlName));
                    if (userControl != null)
                    {
                        JObject jo = new JObject();
                        jo["id"] = conditionItem.ControlName;
                        // The label key is DisplayName when it has text, otherwise ControlName; a
                        // lookup that comes back empty falls back to that key itself.
                        var name = string.IsNullOrEmpty(conditionItem.DisplayName) ? conditionItem.ControlName : conditionItem.DisplayName;
                        var mappedname = LanguageManager.GetResource(name);
                        if (string.Empty.Equals(mappedname)) { mappedname = name; }
                        jo["name"] = mappedname;
                        jo["params"] = conditionItem.ParametersValue;
                        jo["field_name"] = conditionItem.FieldName;
                        AbsConditionTemplate conditionObject = userControl as AbsConditionTemplate;
                        conditionObject.SetEventAggregator(events);

                        Caliburn.Micro.Execute.OnUIThread(() =>
                                                {
                                                    conditionObject.SetDetail(jo.ToString());
                                                    _grid.RowDefinitions.Add(new RowDefinition());
                                                    // Row i matches the item's position in the sorted
                                                    // sequence.
                                                    Grid.SetRow(conditionObject, i);
                                                    _grid.Children.Add(conditionObject);
                                                    result.Add(conditionObject);
                                                });
                    }
                }

                Caliburn.Micro.Execute.OnUIThread(() =>
                    {
                        // Old children are unsubscribed before the swap so the replaced controls
                        // stop reacting to aggregator events.
                        if (this.ctn.Content != null && this.ctn.Content is Grid && (this.ctn.Content as Grid).Children != null)
                        {
                            foreach (var _child in (this.ctn.Content as Grid).Children)
                            {
                                (_child as AbsConditionTemplate).UnSubscribeAggregator();
                            }
                        }
                        this.ctn.Content = _grid;
                    });
            }
            return result;
        }

        /// <summary>
        /// 清除条件
        /// </summary>
        public void ClearCondition()
        {
            // Replaces whatever the host shows with an empty grid, so the next SetCondition call
            // finds no old children to unsubscribe.
            Caliburn.Micro.Execute.OnUIThread(() => { this.ctn.Content = new Grid(); });
        }
    }
}
