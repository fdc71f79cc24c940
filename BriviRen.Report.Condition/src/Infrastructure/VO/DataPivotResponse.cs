/*
 * JSON shapes for the pivot metadata the server returns, plus the wrappers the pivot UI binds to.
 * DataPivotResponse holds dimensionVOs and measureVOs. Dimensions and measures nest through their
 * own arrays, and the filter values of a dimension are Data code-name pairs. PivotItemWrapper and
 * TreeNodeWrapper raise PropertyChanged from their collection setters, so bound views refresh when
 * a list is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using System.ComponentModel;
using BriviRen.Common.Promotion;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.ChoosingBox;
using System.Collections;
using System.Collections.ObjectModel;

namespace BriviRen.Report.Condition.Infrastructure.VO
{
    /// <summary>
    /// One selectable value. IsSelected has no attribute, so Json.NET writes it under its own
    /// property name.
    /// </summary>
    public class Data
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Joins code, hyphen and name, so code 01 with name North shows as "01 - North"; kept out
        /// of JSON.
        /// </summary>
        [JsonIgnore]
        public string DisplayText
        {
            get { return this.Code + " - " + this.Name; }
        }

    }

    public class Dimension
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("allowFilterFlag")]
        public bool AllowFilterFlag { get; set; }

        /// <summary>
        /// The values this dimension can be filtered by, read from the data key.
        /// </summary>
        [JsonProperty("data")]
        public Data[] FilterData { get; set; }

        [JsonProperty("sortOrder")]
        public int SortOrder { get; set; }

        [JsonProperty("allowDragColumnFlag")]
        public bool AllowDragColumn { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Child dimensions, which have no JsonProperty attribute and so are read and written under
        /// the name Data. PivotAdapter fills this to group every server dimension under one node.
        /// </summary>
        public Dimension[] Data { get; set; }
    }

    public class FilterDataWrapper
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string DisplayText
        {
            get { return this.Code + " - " + this.Name; }
        }
    }

    public class Measure
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Child measures; null marks a leaf, and PivotAdapter uses that to decide what goes under
        /// its M node.
        /// </summary>
        [JsonProperty("measures")]
        public Measure[] Measures { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("sortOrder")]
        public int SortOrder { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

    }

    public class DataPivotResponse
    {
        [JsonProperty("dimensionVOs")]
        public Dimension[] Dimension { get; set; }

        [JsonProperty("measureVOs")]
        public Measure[] Measure { get; set; }
    }

    /// <summary>
    /// Bindable pivot field for the UI that holds its filter values and the subset the user has
    /// chosen.
    /// </summary>
    public class PivotItemWrapper : INotifyPropertyChanged
    {

        private ObservableCollection<Data> _f;
        public string Code { get; set; }

        public string Name { get; set; }

        public string Display { get; set; }

        public int ParentID { get; set; }

        public int ID { get; set; }

        public override string ToString()
        {
            return this.Display;
        }

        public int SortOrder { get; set; }
        
        /// <summary>
        /// Only replacing the collection raises PropertyChanged for Filters.
        /// </summary>
        public ObservableCollection<Data> Filters
        {
            get { return _f; }
            set
            {
                _f = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Filters"));
                }
            }
        }

        public IList SelectedFilters { get; set; }

        public PivotType Type { get; set; }

        public bool AllowFilter { get; set; }

        /// <summary>
        /// True only when filter values exist; a null or empty Filters means nothing can be picked.
        /// </summary>
        public bool CanFilter
        {
            get { return this.Filters != null && this.Filters.Count > 0; }
        }

        public bool AllowDragColumn { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Opens a multi-select dialog titled with Name that lists every filter value and pre-ticks
        /// the current selection. If the dialog returns true, SelectedFilters is rebuilt from
        /// Filters by matching codes and the change is announced; any other result keeps the old
        /// selection.
        /// </summary>
        public void ButtonEdit_DefaultButtonClick()
        {
            IEnumerable<Item> selected = null; 
            
            if (this.SelectedFilters != null)
            {
                // Every entry in SelectedFilters is cast to Data, so the list must hold only Data
                // objects.
                selected = (from object x in this.SelectedFilters 
                           select (Data)x into x 
                           select new Item { ItemCode = x.Code, ItemName = x.Name }).ToList();
            }

            ChoosingThingsMulti c = new ChoosingThingsMulti(this.Name.ToString(),
                from x in this.Filters
                select new Item { ItemCode = x.Code, ItemName = x.Name }
                , selected, Visibility.Visible);

            DialogHelper.ShowImportDialog(c);

            if (c.DialogResult == true)
            {
                // Only ticked items with a non-empty code count. For ticked codes 01 and 03, the
                // new selection is the Filters entries with those codes, in Filters order.
                var itemCodes = (from Item x in c.ViewModel.Source where x.IsSelected && !string.IsNullOrEmpty(x.ItemCode) select x.ItemCode)
                    .ToArray();

                if (itemCodes != null)
                {
                    this.SelectedFilters = (from x in this.Filters where (itemCodes).Contains(x.Code) select x).ToList();

                    if (this.PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedFilters"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tree node that groups pivot items of one type. Setting ItemsSources raises PropertyChanged
    /// so the bound tree reloads its children.
    /// </summary>
    public class TreeNodeWrapper : INotifyPropertyChanged
    {
        private ObservableCollection<PivotItemWrapper> _items;

        public PivotType Type { get; set; }

        public string Display { get; set; }

        public override string ToString()
        {
            return this.Display;
        }

        public ObservableCollection<PivotItemWrapper> ItemsSources
        {
            get { return _items; }
            set
            {
                _items = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ItemsSources"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
