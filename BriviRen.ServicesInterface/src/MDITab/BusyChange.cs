/*
 * Callback signature for showing or hiding a busy indicator.
 */
namespace BriviRen.ServicesInterface.MDITab
{
    public delegate void BusyChange(bool isVisible);
}
