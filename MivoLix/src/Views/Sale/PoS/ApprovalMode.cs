/*
 * Approval contexts: Normal (0), customer export, excess redeem points, menu access.
 */
namespace MivoLix.Views.Sale.PoS
{
    public enum ApprovalMode
    {
        Normal = 0,
        ExportCustomer = 1,
        ExceedRedeemPts = 2,
        AccessMenuItem = 3,
    }
}
