/*
 * Three workflow states stored as fixed integers zero through two.
 */
namespace BriviRen.ServicesInterface.Enum
{
    public enum EnumStatus
    {
        Open = 0,
        Approved =1,
        Rejected =2
    }
}
