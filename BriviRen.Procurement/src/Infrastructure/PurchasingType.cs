/*
 * Purchasing statuses with fixed integer values 0 to 5; int casts rely on this numbering.
 */
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Views.Replenishment;

namespace BriviRen.Procurement.Infrastructure
{
    public enum PurchasingType : int
    {
        Open = 0,
        Waiting_Approved = 1,
        Approved = 2,
        Partial_Approved = 3,
        Rejected = 4,
        Close = 5
    }
  
}
