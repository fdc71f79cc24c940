/*
 * Stores mementos, returns one by its key, and clears all of them.
 */
using BriviRen.Report.Infrastructure.VO;

namespace BriviRen.Report.Services
{
    public interface IReportMemory
    {
        void SetMemento(ReportMemento memento);

        ReportMemento GetMemento(string key);

        void Clear();
    }
}
