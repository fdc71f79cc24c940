/*
 * Holds one error entry as five settable strings: code, message, property reference, severity and
 * target.
 */
namespace BriviRen.Services
{
    public class EbsErrorDetail
    {
        public string errorCode { get; set; }
        public string message { get; set; }
        public string propertyref { get; set; }
        public string severity { get; set; }
        public string target { get; set; }
    }
}
