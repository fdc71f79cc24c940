/*
 * Contract for screens built through Construct overloads, then cleared, named and typed by
 * integer.
 */
namespace BriviRen.ServicesInterface.MDITab
{
    public interface IGenericInterface
    {
        void Construct();
        void ClearAllData();
        string GetName();
        void Construct(object param);
        void Construct(params object[] param);

        void SetType(int type);
    }
}
