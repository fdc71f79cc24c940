using BriviRen.Services.Models;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace MivoLix.Views.Goal.Class
{
    /// <summary>
    /// Goal metric as kept in XmlData/Goal/GoalMetric.xml through GoalMetricList: a GoalMetric
    /// element with ID and Name attributes, the metric and amount types as elements and the rollup
    /// fields under RollupFields. The sales-target screens look a metric up by its Name attribute
    /// and read its AmountDataType element.
    /// </summary>
    public class GoalMetric : NotifyPropertyChangedBase
    {
        private String _id;
        /// <summary>
        /// Numeric text; the add screen gives a new metric the last entry's ID plus one.
        /// </summary>
        [XmlAttribute("ID")]
        public String ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.RaisePropertyChanged("ID");
            }
        }

        private String _name;
        [XmlAttribute("Name")]
        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private String _metricType;
        public String MetricType
        {
            get
            {
                return _metricType;
            }
            set
            {
                _metricType = value;
                this.RaisePropertyChanged("MetricType");
            }
        }

        private String _amountDataType;
        /// <summary>
        /// Money, Decimal or Integer: decides which target inputs the sales-target screens enable.
        /// </summary>
        public String AmountDataType
        {
            get
            {
                return _amountDataType;
            }
            set
            {
                _amountDataType = value;
                this.RaisePropertyChanged("AmountDataType");
            }
        }

        private ObservableCollection<RollupVO> _rollupFieldsList = new ObservableCollection<RollupVO>();
        [XmlArray("RollupFields")]
        [XmlArrayItem("RollupField")]
        public ObservableCollection<RollupVO> RollupFieldsList
        {
            get
            {
                return _rollupFieldsList;
            }
            set
            {
                _rollupFieldsList = value;
                this.RaisePropertyChanged("RollupFieldsList");
            }
        }

        /// <summary>
        /// Empties the form after a save: the same rollup list instance is kept so bindings to it
        /// stay attached.
        /// </summary>
        public void Clear()
        {
            ID = null;
            Name = string.Empty;
            MetricType = null;
            AmountDataType = null;
            if (RollupFieldsList == null)
            {
                RollupFieldsList = new ObservableCollection<RollupVO>();
            }
            else
            {
                RollupFieldsList.Clear();
            }
        }
    }
}
