/*
 * Holds a payment type's ID, name and action code; none of them raise change notifications.
 */
using Caliburn.Micro;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class PaymentType : PropertyChangedBase
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Action { get; set; }
    }
    
}
