/*
 * Bindable description of one rollup field for a goal metric: its name plus the source record
 * type, field, state, status and date field it draws on. Every property except ID raises a
 * Caliburn property-changed notification when set. GoalMetrics holds these objects in its
 * LstRollupFields list.
 */
using Caliburn.Micro;

namespace MivoLix.Views.Goal
{
    public class RollupFields : PropertyChangedBase
    {
        /// <summary>
        /// A plain auto-property; setting ID raises no notification, unlike the string properties
        /// below.
        /// </summary>
        public int ID { get; set; }

        private string m_strName;
        public string Name
        {
            get { return m_strName; }
            set
            {
                m_strName = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string m_strSourceRecordType;
        public string SourceRecordType
        {
            get { return m_strSourceRecordType; }
            set
            {
                m_strSourceRecordType = value;
                NotifyOfPropertyChange(() => SourceRecordType);
            }
        }

        /// <summary>
        /// All values are stored as given; nothing here checks that the source field belongs to the
        /// source record type.
        /// </summary>
        private string m_strSourceField;
        public string SourceField
        {
            get { return m_strSourceField; }
            set
            {
                m_strSourceField = value;
                NotifyOfPropertyChange(() => SourceField);
            }
        }

        private string m_strSourceRecordTypeState;
        public string SourceRecordTypeState
        {
            get { return m_strSourceRecordTypeState; }
            set
            {
                m_strSourceRecordTypeState = value;
                NotifyOfPropertyChange(() => SourceRecordTypeState);
            }
        }

        private string m_strSourceRecordTypeStatus;
        public string SourceRecordTypeStatus
        {
            get { return m_strSourceRecordTypeStatus; }
            set
            {
                m_strSourceRecordTypeStatus = value;
                NotifyOfPropertyChange(() => SourceRecordTypeStatus);
            }
        }

        /// <summary>
        /// DateField holds the name of a field as text, not a date value.
        /// </summary>
        private string m_strDateField;
        public string DateField
        {
            get { return m_strDateField; }
            set
            {
                m_strDateField = value;
                NotifyOfPropertyChange(() => DateField);
            }
        }
    }
}
