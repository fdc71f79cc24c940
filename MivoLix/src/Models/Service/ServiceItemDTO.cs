/*
 * Declares an empty service item type that has only a parameterless constructor.
 */
namespace MivoLix.Models.Service
{
    public class ServiceItemDTO
    {
        public ServiceItemDTO()
        {

        }
    }
}
