/*
 * Empty class with only a public parameterless constructor and no state.
 */
namespace BriviRen.Common.Promotion
{
    public class PromotionLoadToCache
    {
         
        public PromotionLoadToCache()
        { 
        }

    }
}
