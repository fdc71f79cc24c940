/*
 * A memento holds a report's condition and filter templates under a string key so they can be
 * saved and restored.
 */
using BriviRen.Common.Report.Template;
using System.Collections.Generic;

namespace BriviRen.Report.Infrastructure.VO
{
    public class ReportMemento
    {
        public string key { get; set; }

        public const string defaultState = "previousState";

        public ReportState State { get; set; }

        public ReportMemento()
        {
            // State is created up front so it is never null on a new memento, but its two lists
            // stay null until assigned.
            State = new ReportState();
        }
    }

    public class ReportState
    {
        public List<AbsConditionTemplate> ListCondition { get; set; }

        public List<AbsFilterTemplate> ListFilter { get; set; }

        public ReportState()
        {

        }
    }
}
