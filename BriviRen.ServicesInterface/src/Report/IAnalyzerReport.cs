using BriviRen.ServicesInterface.MDITab;

namespace BriviRen.ServicesInterface.Report
{
    /// <summary>
    /// The OLAP cube analyzer screen, opened by the shell under the title key "ANALYZER".
    /// </summary>
    public interface IAnalyzerReport : IGenericInterface
    {
    }
}
