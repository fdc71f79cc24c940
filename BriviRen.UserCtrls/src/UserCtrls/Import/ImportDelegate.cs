/*
 * Declares import callbacks: one takes a nullable decimal cost, the other a voucher code, name and
 * index.
 */
namespace BriviRen.UserCtrls.Import
{
    public delegate void ImportCostDelegate(decimal? cost);
    public delegate void ImportVoucher(string code, string name, int index);
}
