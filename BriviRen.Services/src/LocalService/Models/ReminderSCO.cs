/*
 * Bundles reminder search criteria: a date range, staff and terminal codes, and two paging ints.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class ReminderSCO
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string StaffCode { get; set; }

        public string StaffCodeTitle { get; set; }

        public string TerminalCode { get; set; }

        /// <summary>
        /// Both are plain ints that stay 0 unless set.
        /// </summary>
        public int MAX_RECORD { get; set; }

        public int PageSelected { get; set; }
    }
}
