/*
 * Editable model of one goal metric and its rollup fields, raising Caliburn's property-changed
 * notification on each change except to ID. Construction and ClearData both go through InitData,
 * which resets the scalar properties to their defaults. The defaults for metric type and amount
 * data type are localized words looked up in the application's Language resource. The rollup list
 * is created once in the constructor, and ClearData empties that same instance rather than
 * replacing it.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using System.Windows;
using System.Windows.Data;

namespace MivoLix.Views.Goal
{
    public class GoalMetrics : PropertyChangedBase
    {
        #region Properties

        private string m_strName;
        /// <summary>
        /// ID is a plain auto-property, so changing it raises no notification.
        /// </summary>
        public int ID { get; set; }
        public string Name
        {
            get { return m_strName; }
            set
            {
                m_strName = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string m_strMetricType;
        public string MetricType
        {
            get { return m_strMetricType; }
            set
            {
                m_strMetricType = value;
                NotifyOfPropertyChange(() => MetricType);
            }
        }

        private string m_strAmountDataType;
        public string AmountDataType
        {
            get { return m_strAmountDataType; }
            set
            {
                m_strAmountDataType = value;
                NotifyOfPropertyChange(() => AmountDataType);
            }
        }

        private bool m_bTrackStretchTarget;
        public bool TrackStretchTarget
        {
            get { return m_bTrackStretchTarget; }
            set
            {
                m_bTrackStretchTarget = value;
                NotifyOfPropertyChange(() => TrackStretchTarget);
            }
        }

        private SelectableObjectList<RollupFields> m_LstRollupFields;
        public SelectableObjectList<RollupFields> LstRollupFields
        { 
            get { return m_LstRollupFields; }
            set
            {
                m_LstRollupFields = value;
                NotifyOfPropertyChange(() => LstRollupFields);
            }
        }

        #endregion Properties

        #region Constructor

        public GoalMetrics()
        {
            InitData();

            // The list is created after InitData, and InitData never touches it, so ClearData can
            // clear it on every call unless a caller has set LstRollupFields to null.
            LstRollupFields = new SelectableObjectList<RollupFields>();
        }

        #endregion Constructor

        #region Method

        public void ClearData()
        {
            InitData();

            LstRollupFields.Clear();
        }

        protected void InitData()
        {
            // The Language resource must be an XmlDataProvider; any other type makes this cast
            // throw.
            XmlDataProvider dicLanguage = (XmlDataProvider)Application.Current.Resources["Language"];
            string strMoney = LanguageDOM.GetLanguageInstance(dicLanguage).GetLanguageByTagName("Money");
            string strAmount = LanguageDOM.GetLanguageInstance(dicLanguage).GetLanguageByTagName("Amount");

            ID = 0;
            Name = string.Empty;
            MetricType = strAmount;
            AmountDataType = strMoney;
            TrackStretchTarget = false;
        }

        #endregion Method
    }
}
