namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// One customer-care rule as XmlData/CRM/CustomerCareRuleData.xml keeps it: what it does,
    /// the object it watches, whether it waits for a date, and to whom it goes.
    /// </summary>
    public class CustomerCareRuleVO
    {
        public string Code { get; set; }

        public string Description { get; set; }

        public string ObjectName { get; set; }

        public bool IsTimeDependent { get; set; }

        public string RecipientType { get; set; }
    }
}
