/*
 * Empty type with only a parameterless constructor and no state.
 */
namespace BriviRen.Report.Condition.Infrastructure
{
    public class MasterData
    {
        public MasterData()
        {
        }
    }

}
