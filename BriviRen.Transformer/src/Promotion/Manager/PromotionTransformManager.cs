/*
 * Sets up a transform manager whose mapping table is read from a resource path inside this
 * assembly.
 */
namespace BriviRen.Transformer.Promotion.Manager
{
    public class PromotionTransformManager : ObjectTransformManager<PromotionTransformManager>
    {
        public PromotionTransformManager()
        {
            MappingFile = "BriviRen.Transformer;component/Promotion/Manager/promotion_tbl.txt";
        }
    }
}
