// Stand-in for Enterprise Library 5 Security Application Block: only the members this code base calls.
namespace Microsoft.Practices.EnterpriseLibrary.Security
{
    /// <summary>
    /// A named rule whose expression says who is authorized (see AuthorizationRuleProvider).
    /// </summary>
    public interface IAuthorizationRule
    {
        string Name { get; }

        string Expression { get; }
    }
}
