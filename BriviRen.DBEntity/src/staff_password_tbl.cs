/*
 * Plain entity pairing a staff identifier with a password string, with no validation or behavior.
 */
namespace BriviRen.DBEntity
{
    /// <summary>
    /// staff_password_tbl
    /// </summary>  
    public class staff_password_tbl
    {
        public long staff_id { get; set; } 
        public string password { get; set; } 
    }
}
