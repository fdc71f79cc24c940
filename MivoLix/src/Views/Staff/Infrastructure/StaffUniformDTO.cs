/*
 * Copies the uniform code and size between the bindable DTO and the service staffUniformVO. Both
 * properties are plain auto-properties, so changing them raises no notifications despite the
 * PropertyChangedBase base.
 */
using BriviRen.Common.Utils;
using BriviRen.Framework.Utils;
using BriviRen.WSProxy.WcfUserService;

namespace MivoLix.Views.Staff.Infrastructure
{
    public class StaffUniformDTO : Caliburn.Micro.PropertyChangedBase
    {
        public string uniformCode { get; set; }
        public string uniformSize { get; set; }

        internal static StaffUniformDTO TransformToDTO(staffUniformVO vo)
        {
            return new StaffUniformDTO()
            {
                uniformCode = vo.uniformCode,
                uniformSize = vo.uniformSize
            };

        }

        internal static staffUniformVO TransformToVO(StaffUniformDTO dto)
        {
            return new staffUniformVO()
            {
                uniformCode = dto.uniformCode,
                uniformSize = dto.uniformSize
            };
        }
    }
}
