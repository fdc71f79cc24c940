/*
 * Parser for sub-department conditions. Register adds this instance to the shared ListParser under
 * SubDepartment_Type. TryParse hands the condition to the base TryParse with the method name
 * IsOnSubDepartment. The javaScript flag is not passed on, so the result does not depend on it.
 */
using BriviRen.DBEntity;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Services.LocalService;
using System;
namespace BriviRen.Promotion.Services.Impl.Parser
{
    public class SubDepartmentParser : AbsParser
    {
        private string Method = "IsOnSubDepartment";

        public override string TryParse(ConditionBase condition, bool javaScript)
        {
            return base.TryParse<String>(Method, condition);
        }

        public override void Register()
        {
            // Locks the shared map so two concurrent registrations cannot both add. When the type
            // is already present, the first registered instance stays.
            lock (ListParser)
            {
                if (!ListParser.ContainsKey(ConditionType.SubDepartment_Type))
                {
                    ListParser.Add(ConditionType.SubDepartment_Type, this);
                }
            }
        }

    }
}
