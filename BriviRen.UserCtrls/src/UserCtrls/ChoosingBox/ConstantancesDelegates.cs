/*
 * Defines a callback type that takes a nullable boolean dialog result.
 */
namespace BriviRen.UserCtrls.ChoosingBox
{
    public delegate void TryClose(bool? dialogResult);
}
