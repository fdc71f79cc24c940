namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// A recipient of a customer-care rule: a customer or a staff member, by code and name.
    /// </summary>
    public class RecipientVO
    {
        public RecipientVO()
        {
        }

        public RecipientVO(string p_code, string p_name)
        {
            Code = p_code;
            Name = p_name;
        }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// What the recipient lists show and sort by, e.g. "C001 - Ann".
        /// </summary>
        public string CodeName
        {
            get { return string.IsNullOrEmpty(Name) ? Code : Code + " - " + Name; }
        }
    }
}
