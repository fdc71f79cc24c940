/*
 * Replenishment variance screen contract with the same flags and events as the program screen,
 * plus a LoadItemToSheet operation.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;

namespace BriviRen.ServicesInterface.Procurement
{
    public interface IReplenishmentVariance : IGenericInterface
    {
        bool HasData { get; set; }
        bool isEdit { get; set; }
        void LoadItemToSheet();
        event ViewActived ViewActivedSuccess;
        event RefreshAfterEdit EditSuccess;
    }
}
