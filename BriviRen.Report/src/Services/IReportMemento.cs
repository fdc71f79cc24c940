/*
 * Lets an object capture its report state as a memento and restore it.
 */
using BriviRen.Report.Infrastructure.VO;

namespace BriviRen.Report.Services
{
    public interface IReportMemento
    {
        ReportMemento createRestorePoint();

        void restoreState(ReportMemento memento);
    }
}
