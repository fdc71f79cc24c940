/*
 * Provides a report condition that builds a pivot definition. It requests dimension and measure
 * metadata as JSON from the report service and fills a tree view with it. GetResult turns the
 * codes placed in the column, row, filter and measure lists into an ExcelPivotVO. SetDetail
 * applies the params (required, data_source, channel) before loading, so the request uses the
 * configured channel. The COUNTER dimension's filter values are narrowed by the user's permissions
 * and kept as a default filter, which is added whenever the user has not put COUNTER among the
 * filters. A clear event empties every list and loads again.
 */
namespace BriviRen.Report.Condition.ConditionTemplate
{
    using Caliburn.Micro;
    using DevExpress.Xpf.Editors;
    using BriviRen.Common.Aggregator;
    using BriviRen.Framework;
    using BriviRen.Report.Condition.ConditionTemplate.Master;
    using BriviRen.Report.Condition.Infrastructure;
    using BriviRen.Report.Condition.Infrastructure.VO;
    using BriviRen.Security;
    using BriviRen.Transformer.Report.DTO.CRMReport;
    using BriviRen.Transformer.Report.VO;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Controls;
    using BriviRen.Services.InventoryServices;
    using BriviRen.Services.ReportServices;
    using MivoLix;

    public class ExcelPivot: ExcelPivotMaster, IHandle<object>
    {
        /// <summary>
        /// Built in LoadServer from the COUNTER dimension item. GetResult appends it when no filter
        /// has the COUNTER code, and it stays null if no COUNTER item was loaded.
        /// </summary>
        private FilterDTO defaultCounterFilter;

        public ExcelPivot()
        {
            // Service.ReportService is assigned here because LoadServer sends its request through
            // Service.Request.
            reportService = CALDAVIOUnityContainer.Current.GetInstance<IReportService>();
            Service.ReportService = reportService;
        }

	    private IReportService reportService {
            get;
            set;
     	}

        #region Privated fields

        private string name = string.Empty;
        private string id = string.Empty;

        /// <summary>
        /// Starts as true, and ParseParamsString only ever sets it to true, so it becomes false
        /// only through the public setter.
        /// </summary>
        private bool _loadFromServer = true;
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

        /// <summary>
        /// Passed to Service.Request to choose the metadata set; a "channel=X" param replaces it
        /// with X.
        /// </summary>
        public string channel = "R";
        #endregion

        #region Inherited members

        public override void SetDetail(string json)
        {
            var jObject = JObject.Parse(json);

            name = jObject["name"].ToString();
            id = jObject["id"].ToString();
            string prams = jObject["params"].ToString();

            gbName.Header = name;
            // Parsing must come before LoadData so that the channel and data_source params apply
            // to the request.
            ParseParamsString(prams);
            LoadData();
        }

        /// <summary>
        /// The tree view is cleared along with the four lists because LoadServer only adds nodes.
        /// Reloading then rebuilds the tree and recomputes defaultCounterFilter.
        /// </summary>
        public void Handle(object message)
        {
            if (message.GetType() == typeof(ClearConditionEvent))
            {
                this.treeview.Items.Clear();
                this.column.Items.Clear();
                this.row.Items.Clear();
                this.filter.Items.Clear();
                this.measure.Items.Clear();
                LoadData();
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
            sb.AppendFormat("{0}:{1}", id, name);
            return sb.ToString();
        }

        public override object GetResult()
        {
            var columnQuery = GetAbs(this.column);
            var rowQuery = GetAbs(this.row);
            var filters = GetFilter(this.filter);
            // Example: if the filter list holds only BRAND, the COUNTER default is appended and
            // Filters has two entries. If the user dragged COUNTER into the filters, its own
            // values are used and no default is added.
            if (filters == null || filters.Where(f => f.code.Equals("COUNTER")).Count() == 0)
            {
                if (filters == null)
                    filters = new List<FilterDTO>();
                filters.Add(defaultCounterFilter);
            }
            var measureQuery = GetAbs(this.measure);
            return new ExcelPivotVO()
            {
                Columns = columnQuery,
                Rows = rowQuery,
                Measures = measureQuery,
                Filters = filters.ToArray()
            };
        }

        private string[] GetAbs(ListBox lst)
        {
            // Returns the item codes in list order; each item must be a PivotItemWrapper,
            // otherwise Cast throws InvalidCastException.
            return lst.Items.Cast<PivotItemWrapper>().Select(x => x.Code).ToArray();
        }

        /// <summary>
        /// When an item has selected filter values, those are used; otherwise all of its filter
        /// values are. For an item with filters A, B and C where only B is selected, values is [B];
        /// with none selected, it is [A,B,C].
        /// </summary>
        private List<FilterDTO> GetFilter(ListBox lst)
        {
            IEnumerable<PivotItemWrapper> items = lst.Items.Cast<PivotItemWrapper>();
            if (items != null)
            {
                return items.Select(x =>
                {
                    FilterDTO f = new FilterDTO();
                    f.code = x.Code;
                    f.name = x.Name;

                    // Custom Filter Values
                    if (x.SelectedFilters != null && x.SelectedFilters.Count > 0)
                    {
                        f.values = x.SelectedFilters.Cast<Data>().Select(y => y.Code).ToArray();
                    }
                    else
                    {
                        // Default: all filter values
                        f.values = x.Filters.Select(y => y.Code).ToArray();
                    }

                    return f;
                }).ToList();
            }
            return null;
        }

        #endregion

        #region Provate Helpers

        public void LoadData()
        {
            // Loads only when LoadFromServer is true; otherwise the tree stays as it is.
            if (this.LoadFromServer)
            {
                LoadServer();
                return;
            }
        }

        private void LoadServer()
        {
            // id counts tree nodes in order and becomes each item's ParentID; _generateId starts
            // at 2 and grows for every item across dimensions and measures, so item IDs never
            // collide. For example, dimensions with 3 and 2 items followed by one measure with 1
            // item give IDs 2–4 under parent 0, 5–6 under parent 1, and 7 under parent 2.
            int id = 0;
            int _generateId = 2;
            // The service returns JSON that is deserialized into DataPivotResponse; a null result
            // leaves the tree empty.
            DataPivotResponse data = JsonConvert.DeserializeObject<DataPivotResponse>(Service.Request(channel));
            if (data != null)
            {
                if (data.Dimension != null)
                {
                    for (int i = 0; i < data.Dimension.Length; i++)
                    {
                        var dNode = new TreeNodeWrapper();
                        dNode.Type = BriviRen.Report.Condition.Infrastructure.PivotType.Dimension;
                        dNode.Display = data.Dimension[i].Name;
                        if(data.Dimension[i].Data != null)
                        {
                            var listDim = new List<PivotItemWrapper>();
                            Array.ForEach(data.Dimension[i].Data,
                                (x) =>
                                {
                                    // Counter
                                    if (x.Code == "COUNTER")
                                    {
                                        // Users without the R_Daily_Sales_All permission keep only
                                        // the COUNTER filter values whose Code is among the brief
                                        // names of their own counters; a null lookup leaves no
                                        // values at all.
                                        if(!CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().Authorize(MivoLix.ListOperationName_New.R_Daily_Sales_All))
                                        {
                                            var inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                                            var security = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                                            var briefNames = inventoryService.getBriefNameByCounterCode(security.CurrentUser.CounterCodes);
                                            if (x.FilterData != null)
                                            {
                                                x.FilterData = briefNames != null ? x.FilterData.Where(y => briefNames.Contains(y.Code)).ToArray() : x.FilterData.Take(0).ToArray();
                                            }
                                        }
                                        // Built after the narrowing so it holds only permitted
                                        // counter values; values stays unset when none remain. A
                                        // later COUNTER item would replace it.
                                        defaultCounterFilter = new FilterDTO();
                                        defaultCounterFilter.code = x.Code;
                                        defaultCounterFilter.name = x.Name;
                                        if(x.FilterData != null && x.FilterData.Count() > 0)
                                            defaultCounterFilter.values = x.FilterData.Select(fd => fd.Code).ToArray();
                                    }
                                    listDim.Add(new PivotItemWrapper()
                                    {
                                        Code = x.Code,
                                        Name = x.Name,
                                        Display = x.ToString(),
                                        ID = _generateId,
                                        ParentID = id,
                                        Type = dNode.Type,
                                        AllowFilter = x.AllowFilterFlag,
                                        AllowDragColumn = x.AllowDragColumn,
                                        SortOrder = x.SortOrder,
                                        Filters = x.FilterData != null ? new ObservableCollection<Data>(x.FilterData) : null
                                    });
                                    _generateId++;
                                }
                            );
                            dNode.ItemsSources = new ObservableCollection<PivotItemWrapper>(listDim);
                        }
                        // Increases even when a dimension has no Data, so ParentID always matches
                        // the node's position in the tree.
                        id++;
                        treeview.Items.Add(dNode);
                    }
                }
                if (data.Measure != null)
                {
                    for (int i = 0; i < data.Measure.Length; i++)
                    {
                        var dMeasure = new TreeNodeWrapper();
                        dMeasure.Display = data.Measure[i].Name;
                        dMeasure.Type = BriviRen.Report.Condition.Infrastructure.PivotType.Measure;
                        if(data.Measure[i].Measures != null)
                        {
                            var listMea = new List<PivotItemWrapper>();
                            // Measures continue the same _generateId and id sequence, so their IDs
                            // follow on from the dimension items.
                            Array.ForEach(data.Measure[i].Measures,
                            (x) =>
                            {
                                listMea.Add(new PivotItemWrapper()
                                {
                                    Code = x.Code,
                                    Name = x.Name,
                                    Display = x.ToString(),
                                    ID = _generateId,
                                    ParentID = id,
                                    Type = dMeasure.Type,
                                    SortOrder = x.SortOrder
                                });
                                _generateId++;
                            });
                            dMeasure.ItemsSources = new ObservableCollection<PivotItemWrapper>(listMea);
                        }
                        id++;
                        treeview.Items.Add(dMeasure);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same ';' and key=value format as the other conditions. data_source turns on
        /// LoadFromServer only when its value equals ParameterText.SERVER, and channel sets the
        /// channel; other keys are ignored. For example, "required;channel=W" sets IsRequired and
        /// sets the channel to "W".
        /// </summary>
        private void ParseParamsString(string prams)
        {
            if (string.IsNullOrEmpty(prams))
                return;

            var ps = prams.Split(new char[] { ';' });

            foreach (var p in ps)
            {
                if (p.Equals("required"))
                    base.IsRequired = true;
                else
                {
                    var s = p.Split(new char[] { '=' });

                    if (s != null && s.Length == 2)
                    {
                        switch(s[0])
                        {
                            case "data_source":
                                if (s[1].Equals(ParameterText.SERVER))
                                {
                                    this.LoadFromServer = true;
                                }
                                break;
                            case "channel":
                                this.channel = s[1];
                                break;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
