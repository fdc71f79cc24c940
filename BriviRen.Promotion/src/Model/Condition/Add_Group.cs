/*
 * Serializable condition that stores a grouping choice as two drop-down indexes plus free
 * Condition and Suffix texts, tagged Add_Group_Type. Every property is written under an element
 * named after the property. Only Condition and Suffix raise change notifications; the two indexes
 * do not.
 */
using BriviRen.Promotion.Infrastructure.VO;
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Model.Condition
{
    [XmlInclude(typeof(Add_Group))]
    [XmlRoot(nameof(Add_Group))]
    public class Add_Group : BriviRen.Promotion.Infrastructure.VO.ConditionBase
    {
        [XmlElement(nameof(SelectedIndex))]
        public int SelectedIndex { get; set; }

        [XmlElement(nameof(SelectedComparisonIndex))]
        public int SelectedComparisonIndex { get; set; }

        private string _Condition;
        [XmlElement(nameof(Condition))]
        public string Condition
        {
            get { return this._Condition; }
            set
            {
                _Condition = value;
                NotifyOfPropertyChange(() => Condition);
            }
        }
        private string _Suffix;
        [XmlElement(nameof(Suffix))]
        public string Suffix
        {
            get { return _Suffix; }
            set
            {
                _Suffix = value;
                NotifyOfPropertyChange(() => Suffix);
            }
        }

        /// <summary>
        /// Both indexes start at 0, the first entry of their lists, so a new group always has a
        /// selection before the user picks one.
        /// </summary>
        public Add_Group()
        {
            this.Type = ConditionType.Add_Group_Type;
            SelectedIndex = 0;
            SelectedComparisonIndex = 0;
        }
    }
}
