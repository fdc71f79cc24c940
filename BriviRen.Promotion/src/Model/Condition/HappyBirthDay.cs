/*
 * Birthday condition whose editable inputs depend on the chosen expression. Setting
 * HappyBirthDayExpression runs UpdateUI, which enables the month picker for 4, the text box for 1,
 * 2, 3 and 6, and neither for any other value. Month choices come from MonthWraper. Most values
 * serialize under fixed XML element names, and SelectedHappyBirthDay is excluded.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.UserCtrls.DialogHelper;
using System.Linq.Expressions;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.Language;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Model.Condition
{
	public class HappyBirthDay : ConditionBase
	{
        public HappyBirthDay()
            : base()
        {
        }

        /// <summary>
        /// Builds a new collection from MonthWraper.GetMonthList on every read, so a change made to
        /// one returned list is not seen by the next read.
        /// </summary>
        public BindableCollection<MonthWraper> MonthsOfYear
        {
            get
            {
                return new BindableCollection<MonthWraper>(MonthWraper.GetMonthList());
            }
        }

        [XmlElement("TypeHappyBirthDay")]
        public string TypeHappyBirthDay { get; set; }

        /// <summary>
        /// Written under the element name MonthSelect, not the property name. Stored XML must match
        /// that element name.
        /// </summary>
        [XmlElement("MonthSelect")]
        public string Months { get; set; }

        [XmlElement("DayNumber")]
        public int DayNumber { get; set; }
        /// <summary>
        /// Stored as the element HappBirthDayList. This is a text value separate from the
        /// HappyBirthDayList collection below.
        /// </summary>
        [XmlElement("HappBirthDayList")]
        public string HappyBirthDay_List { get; set; }

        /// <summary>
        /// UpdateUI reads this field directly rather than through the property.
        /// </summary>
        [XmlIgnore] private int _expression;
        public int HappyBirthDayExpression
        {
            get { return _expression; }
            // The setter also runs during XML deserialization, so a rule read back has its enable
            // flags recomputed from the stored expression.
            set
            {
                _expression = value;
                UpdateUI();
            }
        }

        public int HappyBirthDayExpressionMethod { get; set; }

        private ObservableCollection<Item> happyBirthDayList;
        /// <summary>
        /// Serialized as an array of Item entries, each written under the element name
        /// HappyBirthDayList.
        /// </summary>
        [XmlArray, XmlArrayItem(nameof(HappyBirthDayList), typeof(Item))]
        public ObservableCollection<Item> HappyBirthDayList
        {
            get { return happyBirthDayList; }
            set
            {
                happyBirthDayList = value;
                NotifyOfPropertyChange(() => this.HappyBirthDayList);
            }
        }

        private Item selectedHappyBirthDay;
        [XmlIgnore]
        public Item SelectedHappyBirthDay
        {
            get { return selectedHappyBirthDay; }
            set
            {
                selectedHappyBirthDay = value;
                NotifyOfPropertyChange(() => this.SelectedHappyBirthDay);
            }
        }

        public void AddHappyBirthDay()
        {
        }

        /// <summary>
        /// The enable flags are recomputed by UpdateUI. A value set directly is overwritten on the
        /// next expression change.
        /// </summary>
        private bool _canEnableMonth;
        public bool CanEnableMonth
        {
            get
            {
                return _canEnableMonth;
            }
            set
            {
                _canEnableMonth = value;
                NotifyOfPropertyChange(() => CanEnableMonth);
            }
        }

        private bool _canEnableTextBox;
        public bool CanEnableTextBox
        {
            get
            {
                return _canEnableTextBox;
            }
            set
            {
                _canEnableTextBox = value;
                NotifyOfPropertyChange(() => CanEnableTextBox);
            }

        }

        /// <summary>
        /// Writes both backing fields before raising any notification, so a listener never sees one
        /// flag updated and the other stale. Expression 4 gives month on and text box off; 2 gives
        /// month off and text box on; 5 or 0 falls to default and turns both off.
        /// </summary>
        public void UpdateUI()
        {
            switch (_expression)
            {
                case 4:
                    _canEnableMonth = true;
                    _canEnableTextBox = false;
                    break;
                case 1:
                case 2:
                case 3:
                case 6:
                    _canEnableMonth = false;
                    _canEnableTextBox = true;
                    break;
                default:
                    _canEnableMonth = false;
                    _canEnableTextBox = false;
                    break;
            }
            NotifyOfPropertyChange(() => CanEnableMonth);
            NotifyOfPropertyChange(() => CanEnableTextBox);
        }
    }
}
