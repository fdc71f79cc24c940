/*
 * Defines ten module names as public static string fields. Each field's value is the same text as
 * its own name, so callers use plain strings rather than enum values.
 */
using System.Net.Sockets;

namespace BriviRen.Services.SyncUploadServices
{
    public static class UploadModuleEnum
    {
        public static string CUSTOMER = "CUSTOMER";
        public static string LOYALTY = "LOYALTY";
        public static string FEEDBACK = "FEEDBACK";
        public static string MASTER = "MASTER";
        public static string TERMINAL = "TERMINAL";
        public static string REMINDER = "REMINDER";
        public static string SALE = "SALE";
        public static string PAYMENT = "PAYMENT";
        public static string SURVEY = "SURVEY";
        public static string GIFT_CERTIFICATE = "GIFT_CERTIFICATE";
    }
}
