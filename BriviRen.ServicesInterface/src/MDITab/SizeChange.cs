/*
 * Callback signature that hands a listener a non-generic IList.
 */
using System.Collections;

namespace BriviRen.ServicesInterface.MDITab
{
    public delegate void SizeChange(IList list);
}
