/*
 * XmlSerializer root: a ChildGoalData element wraps ChildGoals, with one ChildGoal element per
 * array entry.
 */
using System.Xml.Serialization;

namespace MivoLix.Views.Goal.Class
{
    [XmlRoot("ChildGoalData")]
    public class ChildGoalList
    {
        [XmlArray("ChildGoals")]
        [XmlArrayItem("ChildGoal")]
        public ChildGoal[] ListChildGoal;
    }
}
