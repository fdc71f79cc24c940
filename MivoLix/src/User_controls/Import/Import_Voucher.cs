/*
 * Delegate taking a voucher code and an int index, used for import callbacks.
 */
namespace MivoLix.User_controls.Import
{
    public delegate void ImportVoucher(string code, int index);
}
