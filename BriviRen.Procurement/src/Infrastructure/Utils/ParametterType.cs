/*
 * Parameter kinds pinned to integer values 0 to 6, which int casts map onto.
 */
namespace BriviRen.Procurement.Infrastructure.Utils
{
    public enum ParametterType : int
    {
        SIT_VALUE = 0,
        SALE_OUT_TARGET = 1,
        ORDER_VALUE = 2,
        AVERAGE_3MSO_VALUE = 3,
        FINAL_SIT_VALUE = 4,
        STOCK_COVERAGE_DAY = 5,
        STOCK_COVERAGE_DAY_FINAL = 6
    }
}
