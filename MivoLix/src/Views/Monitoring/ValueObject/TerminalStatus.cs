/*
 * Terminal connection and sync states, each using Unknow (2) when undetermined.
 */
namespace MivoLix.Views.Monitoring.ValueObject
{
    public enum TerminalStatus
    {
        OnLine = 0,
        OffLine = 1,
        Unknow = 2,
    }

    public enum TerminalSyncStatus
    {
        OK = 0,
        Error = 1,
        Unknow = 2,
    }
}
