/*
 * Contract for a report template that accepts a data source of any type.
 */
namespace BriviRen.Common.Report.Template
{
    public interface IReportTemplate
    {
        void SetDataSource(object obj);
    }
}
