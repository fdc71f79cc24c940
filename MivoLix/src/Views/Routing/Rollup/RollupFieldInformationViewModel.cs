/*
 * Backs a dialog tab for choosing the parts of a rollup field. Each option list is read from the
 * XML file at FILEDATA, and the first entry of each list becomes the initial selection. Source
 * fields and source record type states depend on the selected source record type, so that list
 * must load before them, and SourceRecordTypeChange reloads both after the selection changes. Save
 * copies the Value strings of the current selections into a new RollupFields object kept in
 * Rollup_Field and then closes the tab. Validate works the other way, writing a RollupFields
 * object's strings back into the selected items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Routing.Rollup.Model;
using RollupFields = MivoLix.Views.Goal.Class.RollupVO;

namespace MivoLix.Views.Routing.Rollup
{
    /// <summary>
    /// 2016-09-09 - User Story: [BR2] Review the Route Pair Rollup Field Syntax
    /// </summary>
    public sealed class RollupFieldInformationViewModel : MDITabViewBase<BriviRen.Services.UserServices.IUserService>
    {
        #region "Private Fields"
        /// <summary>
        /// These are the current selections, one per list. Only the RollupField and
        /// SourceRecordType setters also refresh CanSave.
        /// </summary>
        private RollupField m_rollupField;
        private RecordType m_sourceRecordType;
        private SourceField m_sourceField;
        private RecordTypeState m_sourceRecordTypeState;
        private RecordTypeStatus m_sourceRecordTypeStatus;
        private RecordType m_recordType;
        private DateField m_dateField;

        /// <summary>
        /// The option lists are deferred LINQ queries over an XDocument that is already loaded.
        /// Every enumeration builds fresh item objects, so an item taken with First() is not the
        /// same object a later enumeration yields.
        /// </summary>
        private IEnumerable<RollupField> m_rollupFieldList;
        private IEnumerable<RecordType> m_sourceRecordTypeList;
        private IEnumerable<SourceField> m_sourceFieldList;
        private IEnumerable<RecordTypeState> m_sourceRecordTypeStateList;
        private IEnumerable<RecordTypeStatus> m_sourceRecordTypeStatusList;
        private IEnumerable<RecordType> m_recordTypeList;
        private IEnumerable<DateField> m_dateFieldList;
        #endregion

        /// <summary>
        /// Holds the result of Save for the caller to read after the tab closes. It stays null, or
        /// keeps an earlier result, when Save ran with CanSave false.
        /// </summary>
        public RollupFields Rollup_Field;
        /// <summary>
        /// The path is relative, so XDocument.Load resolves it against the process's current
        /// directory. Every loader reads and parses the file again on its own.
        /// </summary>
        private static string FILEDATA = "Demo/RollupInfo.xml";

        /// <summary>
        /// Only a rollup field and a source record type are required; every other selection may be
        /// null when saving.
        /// </summary>
        public bool CanSave => RollupField != null && SourceRecordType != null;
        /// <summary>
        /// True once a Save has stored a result in Rollup_Field.
        /// </summary>
        public bool CanAdd => Rollup_Field != null;

        #region "Public Properties"
        public RollupField RollupField
        {
            get { return m_rollupField; }
            set
            {
                m_rollupField = value;
                NotifyOfPropertyChange(() => RollupField);
                NotifyOfPropertyChange(() => CanSave);
            }
        }
        public RecordType SourceRecordType
        {
            get { return m_sourceRecordType; }
            set
            {
                m_sourceRecordType = value;
                NotifyOfPropertyChange(() => SourceRecordType);
                NotifyOfPropertyChange(() => CanSave);
            }
        }
        public SourceField SourceField
        {
            get { return m_sourceField; }
            set
            {
                m_sourceField = value;
                NotifyOfPropertyChange(() => SourceField);
            }
        }
        public RecordTypeState SourceRecordTypeState
        {
            get { return m_sourceRecordTypeState; }
            set
            {
                m_sourceRecordTypeState = value;
                NotifyOfPropertyChange(() => SourceRecordTypeState);
            }
        }
        public RecordTypeStatus SourceRecordTypeStatus
        {
            get { return m_sourceRecordTypeStatus; }
            set
            {
                m_sourceRecordTypeStatus = value;
                NotifyOfPropertyChange(() => SourceRecordTypeStatus);
            }
        }
        public RecordType RecordType
        {
            get { return m_recordType; }
            set
            {
                m_recordType = value;
                NotifyOfPropertyChange(() => RecordType);
            }
        }
        public DateField DateField
        {
            get { return m_dateField; }
            set
            {
                m_dateField = value;
                NotifyOfPropertyChange(() => DateField);
            }
        }

        public IEnumerable<RollupField> RollupFieldList
        {
            get { return m_rollupFieldList; }
            set
            {
                m_rollupFieldList = value;
                NotifyOfPropertyChange(() => RollupFieldList);
            }
        }
        public IEnumerable<RecordType> SourceRecordTypeList
        {
            get { return m_sourceRecordTypeList; }
            set
            {
                m_sourceRecordTypeList = value;
                NotifyOfPropertyChange(() => SourceRecordTypeList);
            }
        }
        public IEnumerable<SourceField> SourceFieldList
        {
            get { return m_sourceFieldList; }
            set
            {
                m_sourceFieldList = value;
                NotifyOfPropertyChange(() => SourceFieldList);
            }
        }
        public IEnumerable<RecordTypeState> SourceRecordTypeStateList
        {
            get { return m_sourceRecordTypeStateList; }
            set
            {
                m_sourceRecordTypeStateList = value;
                NotifyOfPropertyChange(() => SourceRecordTypeStateList);
            }
        }
        public IEnumerable<RecordTypeStatus> SourceRecordTypeStatusList
        {
            get { return m_sourceRecordTypeStatusList; }
            set
            {
                m_sourceRecordTypeStatusList = value;
                NotifyOfPropertyChange(() => SourceRecordTypeStatusList);
            }
        }
        public IEnumerable<RecordType> RecordTypeList
        {
            get { return m_recordTypeList; }
            set
            {
                m_recordTypeList = value;
                NotifyOfPropertyChange(() => RecordTypeList);
            }
        }
        public IEnumerable<DateField> DateFieldList
        {
            get { return m_dateFieldList; }
            set
            {
                m_dateFieldList = value;
                NotifyOfPropertyChange(() => DateFieldList);
            }
        }
        #endregion

        #region "Constructor"        
        /// <summary>
        /// Order matters: LoadSourceRecordTypeList sets SourceRecordType before the field and state
        /// loaders filter on its ID. With the order swapped, those two would see a null
        /// SourceRecordType and yield nothing. A missing or malformed file makes the first load
        /// throw, so construction fails.
        /// </summary>
        public RollupFieldInformationViewModel()
            : base()
        {
            LoadRollupFieldList();
            LoadSourceRecordTypeList();
            LoadSourceFieldList();
            LoadSourceRecordTypeStateList();
            LoadSourceRecordTypeStatusList();
            LoadRecordTypeList();
            LoadDateFieldList();
        }
        #endregion

        #region "RollupField ==============================> rf"
        private void LoadRollupFieldList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            // Each RollupField element becomes one item. An element without an ID or Value
            // attribute throws a NullReferenceException when the query is enumerated, which first
            // happens at Count() below.
            RollupFieldList = (from rf in xdoc.Descendants("RollupField")
                select new RollupField()
                {
                    ID = rf.Attribute("ID").Value,
                    Value = rf.Attribute("Value").Value
                });

            // Count() runs the whole query. With no matching elements the selection keeps its
            // current value, which is null during construction.
            if (RollupFieldList.Count() > 0)
            {
                // First() enumerates again, so it returns a new object built from the first
                // element rather than one kept from Count().
                RollupField = RollupFieldList.First();
            }
        }
        #endregion

        #region "SourceRecordType ==============================> srt"
        private void LoadSourceRecordTypeList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            SourceRecordTypeList = (from srt in xdoc.Descendants("SourceRecordType")
                select new RecordType()
                {
                    ID = srt.Attribute("ID").Value,
                    Value = srt.Attribute("Value").Value
                });

            if (SourceRecordTypeList.Count() > 0)
            {
                SourceRecordType = SourceRecordTypeList.First();
            }
        }
        #endregion

        #region "SourceField ==============================> sf"
        private void LoadSourceFieldList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            // Three-way join: link elements pair a SourceRecordTypeID with a SourceFieldID. For
            // example, a link with SourceRecordTypeID "1" and SourceFieldID "7" yields field 7
            // only while the selected SourceRecordType has ID "1". A field linked twice to the
            // same type appears twice. The where clause reads SourceRecordType each time the query
            // runs, not when it is built.
            SourceFieldList = (from srt_sf in xdoc.Descendants("SourceRecordType_SourceField")
                    join srt in xdoc.Descendants("SourceRecordType") on (string)srt_sf.Attribute("SourceRecordTypeID") equals (string)srt.Attribute("ID")
                    join sf in xdoc.Descendants("SourceField") on (string)srt_sf.Attribute("SourceFieldID") equals (string)sf.Attribute("ID")
                    where SourceRecordType != null && srt.Attribute("ID").Value.Equals(SourceRecordType.ID)
                select new SourceField()
                {
                    ID = sf.Attribute("ID").Value,
                    Value = sf.Attribute("Value").Value
                });

            // If the newly selected record type has no linked fields, SourceField keeps the
            // previous selection instead of becoming null.
            if (SourceFieldList.Count() > 0)
            {
                SourceField = SourceFieldList.First();
            }
        }
        #endregion

        #region "SourceRecordTypeState ==============================> ss"
        private void LoadSourceRecordTypeStateList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            // Same join as the source field list, using the SourceRecordType_SourceRecordTypeState
            // link elements and their SourceRecordTypeStateID attribute.
            SourceRecordTypeStateList = (from srt_sf in xdoc.Descendants("SourceRecordType_SourceRecordTypeState")
                    join srt in xdoc.Descendants("SourceRecordType") on (string)srt_sf.Attribute("SourceRecordTypeID") equals (string)srt.Attribute("ID")
                    join ss in xdoc.Descendants("SourceRecordTypeState") on (string)srt_sf.Attribute("SourceRecordTypeStateID") equals (string)ss.Attribute("ID")
                    where SourceRecordType != null && srt.Attribute("ID").Value.Equals(SourceRecordType.ID)
                select new RecordTypeState()
                {
                    ID = ss.Attribute("ID").Value,
                    Value = ss.Attribute("Value").Value
                });

            // An empty result leaves the previous state selected, and Save would then write that
            // state's Value.
            if (SourceRecordTypeStateList.Count() > 0)
            {
                SourceRecordTypeState = SourceRecordTypeStateList.First();
            }
        }
        #endregion

        #region "SourceRecordTypeStatus ==============================> ss"
        /// <summary>
        /// SourceRecordTypeStatusList and SourceRecordTypeStatus stay null here, so Save writes an
        /// empty status unless Validate has created one.
        /// </summary>
        private void LoadSourceRecordTypeStatusList()
        {
            // There is no reference.
        }
        #endregion

        #region "RecordType ==============================> srt"
        private void LoadRecordTypeList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            // Reads the same SourceRecordType elements as the source record type list, but
            // produces separate objects.
            RecordTypeList = (from srt in xdoc.Descendants("SourceRecordType")
                    select new RecordType()
                    {
                        ID = srt.Attribute("ID").Value,
                        Value = srt.Attribute("Value").Value
                    });
            if (RecordTypeList.Count() > 0)
            {
                RecordType = SourceRecordTypeList.First();
            }
        }
        #endregion

        #region "DateField ==============================> df"
        private void LoadDateFieldList()
        {
            XDocument xdoc = XDocument.Load(FILEDATA);
            // Each DateField element becomes one option. It follows the same missing-attribute and
            // empty-list rules as the rollup field list.
            DateFieldList = (from df in xdoc.Descendants("DateField")
                    select new DateField()
                    {
                        ID = df.Attribute("ID").Value,
                        Value = df.Attribute("Value").Value
                    });

            if (DateFieldList.Count() > 0)
            {
                DateField = DateFieldList.First();
            }
        }
        #endregion

        #region "Methods ==============================================================>"
        /// <summary>
        /// Call this after the user changes SourceRecordType, because that setter reloads nothing
        /// itself. Each dependent list is rebuilt, and its selection moves to the first entry only
        /// when the new list is non-empty.
        /// </summary>
        public void SourceRecordTypeChange()
        {
            LoadSourceFieldList();
            LoadSourceRecordTypeStateList();
        }

        public void Close()
        {
            // Closes without touching Rollup_Field, so the caller sees no new result.
            TryClose();
        }

        public void Save()
        {
            // When CanSave is false nothing is built, yet the tab still closes below.
            if (CanSave)
            {
                // A new object is created on each save, so an earlier result is replaced rather
                // than edited.
                Rollup_Field = new RollupFields();
                // Only Value strings are copied; the IDs of the selections do not reach the
                // result.
                if (RollupField != null) Rollup_Field.RollupField = RollupField.Value;
                if (SourceRecordType != null) Rollup_Field.SourceRecordType = SourceRecordType.Value;
                if (SourceField != null) Rollup_Field.SourceField = SourceField.Value;
                // State and status fall back to an empty string when nothing is selected. A null
                // SourceField or DateField instead leaves that property unassigned on the new
                // object.
                if (SourceRecordTypeState == null) Rollup_Field.SourceRecordTypeState = "";
                else Rollup_Field.SourceRecordTypeState = SourceRecordTypeState.Value;
                if (SourceRecordTypeStatus == null) Rollup_Field.SourceRecordTypeStatus = "";
                else Rollup_Field.SourceRecordTypeStatus = SourceRecordTypeStatus.Value;
                if (DateField != null) Rollup_Field.DateField = DateField.Value;
            }
            
            TryClose();
        }

        /// <summary>
        /// Precondition: RollupField, SourceRecordType and DateField must already be non-null. The
        /// constructor does this when the file has matching elements.
        /// </summary>
        public void Validate(RollupFields rf)
        {
            // Overwrites Value on the selected item objects themselves, so the shown text changes
            // while ID stays as loaded. Objects produced by a later enumeration of the list do not
            // carry the change.
            RollupField.Value = rf.RollupField;
            SourceRecordType.Value = rf.SourceRecordType;
            // A missing selection gets a new empty item so the incoming string has somewhere to
            // go. Assigning it raises the selection's change notification.
            if (SourceField == null) SourceField = new SourceField();
            SourceField.Value = rf.SourceField;
            if (SourceRecordTypeState == null) SourceRecordTypeState = new RecordTypeState();
            SourceRecordTypeState.Value = rf.SourceRecordTypeState;
            if (SourceRecordTypeStatus == null) SourceRecordTypeStatus = new RecordTypeStatus();
            SourceRecordTypeStatus.Value = rf.SourceRecordTypeStatus;
            DateField.Value = rf.DateField;
        }
        #endregion
    }
}
