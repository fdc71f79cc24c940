/*
 * Declares one lookup that maps a store code to a distributor code.
 */
namespace BriviRen.Services.LocalService
{
    public interface IConfigLocalService
    {
        string GetDistributorCode(string storeCode);
    }
}
