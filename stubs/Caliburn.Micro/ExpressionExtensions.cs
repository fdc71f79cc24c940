// Stand-in for Caliburn.Micro 1.x: member lookup from a property expression.
using System.Linq.Expressions;
using System.Reflection;

namespace Caliburn.Micro
{
    /// <summary>
    /// Returns the member a property lambda reads, first unwrapping a unary body such as a boxing
    /// conversion.
    /// </summary>
    public static class ExpressionExtensions
    {
        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;
            var body = lambda.Body as UnaryExpression;
            var member = body != null ? (MemberExpression)body.Operand : (MemberExpression)lambda.Body;
            return member.Member;
        }
    }
}
