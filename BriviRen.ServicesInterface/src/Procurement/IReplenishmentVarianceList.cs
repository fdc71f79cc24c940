using BriviRen.ServicesInterface.MDITab;

namespace BriviRen.ServicesInterface.Procurement
{
    /// <summary>
    /// Replenishment variance list screen; the shell opens it through the tab contract and a
    /// reopened list reloads after ClearAllData.
    /// </summary>
    public interface IReplenishmentVarianceList : IGenericInterface
    {
    }
}
