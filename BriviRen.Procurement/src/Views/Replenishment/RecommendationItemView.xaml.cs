
/*
 * Declares SearchEvent, a handler whose single argument is typed only as object.
 */
namespace BriviRen.Procurement.Views.Replenishment
{
    public delegate void SearchEvent(object sco);
}
