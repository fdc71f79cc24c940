/*
 * Collects, for one named module, per-table counts of added, updated and deleted records and
 * renders them as a tab-indented text report. Callers get an Entry for each table through
 * GetEntry, then add counts to it with AddModifiedRecords. GetEntry finds an entry by
 * case-insensitive table name or creates and appends a new one. GetReport walks the entries in the
 * order they were first requested. The entry list is created only on the first GetEntry call, so a
 * module for which GetEntry was never called reports that no tables were synchronized.
 */
using System;
using System.Collections;

namespace BriviRen.Synchronizer
{
    public class LogSyncInfo
    {
        /// <summary>
        /// Running totals for one table; the counters start at zero and are only ever increased.
        /// </summary>
        public class Entry
        {
            protected string m_strTableName;
            protected UInt64 m_nAddedRecords;
            protected UInt64 m_nUpdatedRecords;
            protected UInt64 m_nDeletedRecords;
            // CONSTRUCTOR
            public Entry(string strTableName)
            {
                m_strTableName = strTableName;
                m_nAddedRecords = 0;
                m_nUpdatedRecords = 0;
                m_nDeletedRecords = 0;
            }
            // PROPERTIES
            public string TableName
            {
                get { return m_strTableName; }
            }
            public UInt64 AddedRecords
            {
                get { return m_nAddedRecords; }
            }
            public UInt64 UpdatedRecords
            {
                get { return m_nUpdatedRecords; }
            }
            public UInt64 DeletedRecords
            {
                get { return m_nDeletedRecords; }
            }
            // FUNCTIONS
            public void AddModifiedRecords(UInt64 nAdded, UInt64 nUpdated, UInt64 nDeleted)
            {
                // Counts add up across calls: for example, (2, 1, 0) followed by (3, 0, 1) leaves
                // 5 added, 1 updated and 1 deleted.
                m_nAddedRecords += nAdded;
                m_nUpdatedRecords += nUpdated;
                m_nDeletedRecords += nDeleted;
            }
        };
        /// <summary>
        /// Stays null until the first GetEntry call, and GetReport uses that null to choose its
        /// message.
        /// </summary>
        private ArrayList m_listEntry;
        private string        m_strModuleName;
        // CONSTRUCTOR
        public LogSyncInfo(string strModuleName)
        {
            m_strModuleName = strModuleName;
        }
        // FUNCTIONS
        public Entry GetEntry(string strTableName)
        {
            if (m_listEntry == null)
            {
                m_listEntry = new ArrayList();
            }

            foreach (Entry entry in m_listEntry)
            {
                // The comparison ignores case, so "Items" and "items" share one entry, and the
                // spelling from the first request is kept as TableName.
                if (String.Compare(entry.TableName, strTableName, true) == 0)
                {
                    return entry;
                }
            }

            // Appending keeps the report in the order in which tables were first requested.
            Entry entryNew = new Entry(strTableName);
            m_listEntry.Add(entryNew);

            return entryNew;
        }
        public string GetReport()
        {
            string strResult;

            // Once GetEntry has been called, the heading is printed even if every count is still
            // zero.
            if (m_listEntry != null)
            {
                strResult = String.Format("\tSync report for '{0}' module:\r\n", m_strModuleName);
                foreach (Entry entry in m_listEntry)
                {
                    // Each table produces two lines: its name, then its three counts separated by
                    // tabs.
                    strResult += String.Format("\t\tTable '{0}':\r\n" +
                                               "\t\t\tAdded: {1}\tUpdated: {2}\tDeleted: {3}\r\n", entry.TableName, entry.AddedRecords, entry.UpdatedRecords, entry.DeletedRecords);
                }
            }
            else
            {
                strResult = String.Format("\tNo tables was synchronized for '{0}' module.\r\n", m_strModuleName);
            }

            return strResult;
        }
    }
}
