/*
 * Serves as the base WPF control for a report filter editor, with the same aggregator handling as
 * the condition base but no required state. SetDetail, GetID, GetName and GetResult throw
 * NotSupportedException unless a subclass overrides them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace BriviRen.Common.Report.Template
{
    public class AbsFilterTemplate : ContentControl
    {
        protected IEventAggregator aggregator;

        public void SetEventAggregator(IEventAggregator events)
        {
            aggregator = events;
            // Only the latest aggregator is kept for UnSubscribeAggregator to release.
            aggregator.Subscribe(this);
        }

        public void UnSubscribeAggregator()
        {
            if (aggregator != null) aggregator.Unsubscribe(this);
        }

        public virtual void SetDetail(string json)
        {
            throw new NotSupportedException();
        }

        public virtual string GetID()
        {
            throw new NotSupportedException();
        }

        public virtual string GetName()
        {
            throw new NotSupportedException();
        }

        public virtual Object GetResult()
        {
            throw new NotSupportedException();
        }
    }
}
