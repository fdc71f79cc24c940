/*
 * Declares callback signatures for choosing controls: completion, selection of a list or a single
 * promotion item, and window close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using BriviRen.Common.Promotion;

namespace BriviRen.UserCtrls.Delegate
{
    /// <summary>
    /// Items and bonus are untyped objects, so handlers must cast them.
    /// </summary>
    public delegate void ChoosingComplete(Object items, bool checkCounter, Object bonus);
    public delegate void OnSelected(List<BriviRen.Common.Promotion.Item> data);
    public delegate void OnSelectedSingle(BriviRen.Common.Promotion.Item data);
    public delegate void OnWindowClose(bool success);
}
