/*
 * Declares conversions between VO and DTO classes in both generic directions, plus an untyped
 * conversion of a single object.
 */
namespace BriviRen.ServicesInterface.Transform
{
    public interface ITransformManager
    {
        DTOClass Transform<DTOClass, VOClass>(VOClass vo) where DTOClass : class, new() where VOClass : class, new();
        VOClass TransformBack<VOClass, DTOClass>(DTOClass dto) where VOClass : class, new() where DTOClass : class, new();

        object Tranform(object transformObj);
    }
}
