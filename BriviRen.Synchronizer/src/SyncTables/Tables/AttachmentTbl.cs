/*
 * Holds an attachment's id, path, file name, reference number, type and delete flag as a
 * serializable record.
 */
using System;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
    [Serializable]
    public class AttachmentTbl
    {
        public Int64 attachmentId;
        private string fullPath;
        private string fileName;
        private string refDocNumber;
        private int attachmentType;
        private bool deleteFlag;
    }
}
