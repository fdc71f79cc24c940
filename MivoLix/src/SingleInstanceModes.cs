/*
 * Single-instance policy values: NotInited (0) for unset, or ForEveryUser (1).
 */
namespace MivoLix
{
    public enum SingleInstanceModes
    {
        NotInited = 0,
        ForEveryUser = 1,
    }
}
