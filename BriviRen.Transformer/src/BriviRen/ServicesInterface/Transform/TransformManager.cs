/*
 * Declares the abstract base for converters that turn a VO into a DTO and back, plus an untyped
 * conversion, with a mapping-file name that subclasses can set.
 */
using BriviRen.ServicesInterface.Transform;

namespace BriviRen.ServicesInterface.Transform
{
    public abstract class TransformManager : ITransformManager
    {
        protected string MappingFile { get; set; }
        public abstract DTOClass Transform<DTOClass, VOClass>(VOClass vo) where VOClass : class,new() where DTOClass : class,new();
        public abstract VOClass TransformBack<VOClass, DTOClass>(DTOClass dto) where VOClass : class,new() where DTOClass : class,new();
        public abstract object Tranform(object transformObj);
    }

}
