/*
 * Declares an empty public class with no members or behavior.
 */
namespace BriviRen.Services.MasterDataServices
{
    public class MasterDataServiceTest
    {
    }
}
