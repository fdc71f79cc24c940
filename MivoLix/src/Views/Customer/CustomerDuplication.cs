/*
 * Holds fixed uppercase text keys as instance fields, one for each customer field from name to
 * passport, plus one static key shared by all instances.
 */
namespace MivoLix.Views.Customer
{
    public class CustomerDuplication
    {
        public string Name = "NAME";
        public string Telephone = "TELEPHONE";
        public string Facebook = "FACEBOOK";
        public string Email = "EMAIL";
        public string Address = "ADDRESS";
        public string Pid = "PID";
        public string Passport = "PASSPORT";
        public static string CLASS_NAME = "CUS_CHECK_DUPLICATE";
    }
}
