/*
 * Carries a reminder command; the JsonProperty attributes pin the JSON names, so renaming a C#
 * property leaves the serialized names unchanged.
 */
using Newtonsoft.Json;

namespace BriviRen.Services.LocalService.Models
{
    public class ReminderCommandObject
    {

        [JsonProperty("Command")]
        public int Command { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("Task")]
        public string Task { get; set; }
    }
}
