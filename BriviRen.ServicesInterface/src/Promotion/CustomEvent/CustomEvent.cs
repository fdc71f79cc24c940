/*
 * Event signatures for a view's activation and for a refresh after an edit.
 */
using System;

namespace BriviRen.ServicesInterface.Promotion.CustomEvent
{
    public delegate void ViewActived(object sender);
    public delegate void RefreshAfterEdit(object sender, EventArgs ent);
}
