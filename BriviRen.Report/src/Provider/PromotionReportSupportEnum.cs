/*
 * Numeric codes 0 to 2 for the three promotion report variants.
 */
namespace BriviRen.Report.Provider
{
    public enum PromotionReportSupportEnum
    {
        Retail_Promotion = 0,
        Pharmacy_Promotion = 1,
        Pharmacy_CRMRedeem = 2,
    }
}
