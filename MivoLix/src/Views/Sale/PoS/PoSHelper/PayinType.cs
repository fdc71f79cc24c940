using Caliburn.Micro;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    /// <summary>
    /// One pay-in reason offered at the till (a category of class PAYMENT_FOR_TYPE): its code and
    /// name.
    /// </summary>
    public class PayinType : PropertyChangedBase
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
