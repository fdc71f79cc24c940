/*
 * Pairs a URL with a JSON payload string as two settable properties.
 */
using Newtonsoft.Json;

namespace BriviRen.Services.Models
{
    public class SyncUploadDataVO
    {
        public string Url { get; set; }
        public string JsonData { get; set; }
    }
}
