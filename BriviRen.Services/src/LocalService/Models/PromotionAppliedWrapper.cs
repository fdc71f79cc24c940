/*
 * Describes one promotion by code, display text, name and type, with a flag for whether it
 * applied.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class PromotionAppliedWrapper
    {
        public string Code { get; set; }

        public string Display { get; set; }

        public string Name { get; set; }

        public int Type { get; set; }

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool AppliedSuccess { get; set; }
    }
}
