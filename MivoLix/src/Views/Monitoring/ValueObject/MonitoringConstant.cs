/*
 * Holds the N/A text shown where terminal store data is missing.
 */
namespace MivoLix.Views.Monitoring.ValueObject
{
    public class MonitoringConstant
    {
        public const string Unknow = "N/A";
    }
}
