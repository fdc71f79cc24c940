/*
 * Fills the ctn content host with a grid of filter controls, one row per report control
 * description, in the list's own order. For each entry, SetFilter creates a control from
 * ControlName and gives it the shared event aggregator. It also passes a JSON detail holding the
 * id, translated name and parameters, then adds the control to the new grid on the UI thread. When
 * the grid is ready, the old grid's children are unsubscribed from the aggregator and the new grid
 * takes their place.
 */
#region Using Directives

using BriviRen.Common.Report.Template;
using BriviRen.Common.Utils;
using BriviRen.Language;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows.Controls;

#endregion Using Directives

namespace BriviRen.Report.Views.MasterPages
{
    /// <summary>
    /// Interaction logic for FilterMasterTemplate.xaml
    /// </summary>
    public partial class FilterMasterTemplate : UserControl
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public FilterMasterTemplate()
        {
            InitializeComponent();
        }
        #endregion Constructor

        public List<string> Filters
        {
            get;
            set;
        }
        /// <summary>
        /// SetFilter
        /// </summary>
        /// <param name="filterList"></param>
        public void SetFilter(List<ReportControlDTO> filterList, Caliburn.Micro.IEventAggregator events)
        {
            // A null list leaves the current content as it is; an empty list still replaces it
            // with an empty grid.
            if (filterList != null)
            {
                Grid _grid = null;
                Caliburn.Micro.Execute.OnUIThread(() => _grid = new Grid());
                for (int i = 0; i < filterList.Count; i++)
                {
                    var filterDetail = filterList[i];
                    AbsFilterTemplate userControl = null;

                    // Entries whose ControlName gives no AbsFilterTemplate are skipped and get no
                    // row.
                    Caliburn.Micro.Execute.OnUIThread(() => userControl = InstanceUtils.CreateFilterByName(filterDetail.ControlName) as AbsFilterTemplate);
                    if (userControl != null)
                    {
                        JObject jo = new JObject();
                        jo["id"] = filterDetail.ControlName;
                        var name = string.IsNullOrEmpty(filterDetail.DisplayName) ? filterDetail.ControlName : filterDetail.DisplayName;
                        // The translated name is stored as returned; an empty lookup result is not
                        // replaced by the key.
                        jo["name"] = LanguageManager.GetResource(name);
                        jo["params"] = filterDetail.ParametersValue;
                        userControl.SetEventAggregator(events);

                        Caliburn.Micro.Execute.OnUIThread(() =>
                        {
                            userControl.SetDetail(jo.ToString());
                            _grid.RowDefinitions.Add(new RowDefinition());
                            // Row i is the entry's index in filterList.
                            Grid.SetRow(userControl, i);
                            _grid.Children.Add(userControl);
                        });
                    }
                }
                Caliburn.Micro.Execute.OnUIThread(() =>
                    {
                        // Each old child is unsubscribed before the swap so replaced filters stop
                        // handling aggregator events.
                        if (this.ctn.Content != null && this.ctn.Content is Grid && (this.ctn.Content as Grid).Children != null)
                        {
                            foreach (var _child in (this.ctn.Content as Grid).Children)
                            {
                                (_child as AbsFilterTemplate).UnSubscribeAggregator();
                            }
                        }
                        this.ctn.Content = _grid;
                    });
            }
        }
        /// <summary>
        /// 清除条件
        /// </summary>
        public void ClearCondition()
        {
            // Shows an empty grid in place of the current filters, on the UI thread.
            Caliburn.Micro.Execute.OnUIThread(() => { this.ctn.Content = new Grid(); });
        }
    }
}
