/*
 * Gives the transform extension methods a concrete manager type, closing ObjectTransformManager
 * over itself.
 */
using BriviRen.Transformer;

namespace BriviRen.Transformer.Procurement.Manager
{
    public class GenericTransformManager : ObjectTransformManager<GenericTransformManager>
    {
        public GenericTransformManager()
        {
        }
    }

}
