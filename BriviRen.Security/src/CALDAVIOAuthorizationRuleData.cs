/*
 * Holds a named authorization rule and its expression as an IAuthorizationRule, both set by the
 * constructor and writable afterwards.
 */
using Microsoft.Practices.EnterpriseLibrary.Security;

namespace BriviRen.Security
{
    public class CALDAVIOAuthorizationRuleData : IAuthorizationRule
    {
        public CALDAVIOAuthorizationRuleData( string p_name , string p_expression )
        {
            this.Name = p_name;
            this.Expression = p_expression;
        }

        public string Expression { get; set; }

        public string Name { get; set; }
    }
}
