/*
 * An empty object with no data; only its type is carried.
 */
namespace MivoLix.Models.EventObject
{
    public class ServiceEO
    {
        public ServiceEO(){}
    }
}
