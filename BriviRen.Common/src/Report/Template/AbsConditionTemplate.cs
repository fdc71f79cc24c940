/*
 * Serves as the base WPF control for a report condition editor. Subclasses override SetDetail,
 * GetID, GetName and GetResult; the base versions throw NotSupportedException. SetEventAggregator
 * subscribes the control to an event aggregator and UnSubscribeAggregator removes it. IsRequired
 * switches the header brush between red and black.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Caliburn.Micro;

namespace BriviRen.Common.Report.Template
{
    public class AbsConditionTemplate : ContentControl
    {
        protected IEventAggregator aggregator;

        public bool AutomaticCheck = true;

        protected Brush groupHeaderColor = Brushes.Black;

        private bool isRequired;

        private string _fieldName;
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public bool IsRequired
        {
            get { return isRequired; }
            set
            {
                // Only the brush field changes here and no notification is raised, so the new
                // colour shows only where derived code reads groupHeaderColor afterwards.
                isRequired = value;
                if (value)
                {
                    groupHeaderColor = Brushes.Red;
                }
                else
                {
                    groupHeaderColor = Brushes.Black;
                }
            }
        }

        public void SetEventAggregator(IEventAggregator events)
        {
            aggregator = events;
            // Only the latest aggregator is kept, so calling this again with a different one
            // leaves the earlier subscription in place.
            aggregator.Subscribe(this);
        }

        public void UnSubscribeAggregator()
        {
            // Does nothing if no aggregator was ever set.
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
