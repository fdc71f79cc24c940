/*
 * XmlSerializer root: RollupData wraps Rollups, with one Rollup element per RollupVO.
 */
using System.Xml.Serialization;

namespace MivoLix.Views.Goal.Class
{
    [XmlRoot("RollupData")]
    public class XmlRollup
    {
        [XmlArray("Rollups")]
        [XmlArrayItem("Rollup")]
        public RollupVO[] RollupList;
    }
}
