using BriviRen.ServicesInterface.MDITab;

namespace BriviRen.ServicesInterface.Report
{
    /// <summary>
    /// The interactive report screen (report list, conditions, filters and the filled workbook),
    /// opened by the shell under the title key "INTERACTIVE".
    /// </summary>
    public interface IInteractiveReport : IGenericInterface
    {
    }
}
