using System.Collections.Generic;
using System.Xml.Serialization;

namespace MivoLix.Views.Goal.Class
{
    /// <summary>
    /// XML wrapper of XmlData/Goal/GoalMetric.xml: root GoalMetricData, with each metric as a
    /// GoalMetric element under GoalMetrics.
    /// </summary>
    [XmlRoot("GoalMetricData")]
    public class GoalMetricList
    {
        [XmlArray("GoalMetrics")]
        [XmlArrayItem("GoalMetric")]
        public List<GoalMetric> ListGoalMetric;
    }
}
