/*
 * Event arguments that carry one text message beside the standard EventArgs.
 */
using System;

namespace BriviRen.Common.Event
{
    public class InitDataEvent : EventArgs
    {
        public string Message { get; set; }
    }
}
