using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Duration This class consist data about duration
    /// </summary>
    public class Duration : NotifyPropertyChangedBase, ICloneable
    {
        public int value;
        public int Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                RaisePropertyChanged("Value");
            }
        }

        public Unit unit;
        public Unit Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Duration Default Construction
        /// Value assigned 0 default
        /// Foreign Key Unit is not null
        /// </summary>
        public Duration()
        {
            Value = 0;
            Unit = new Unit();
        }

        /// <summary>
        /// Duration constructor
        /// Foreign Key Unit is not null
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="unit">Unit</param>
        public Duration(int value, Unit unit)
        {
            this.Value = value;
            // The given unit is stored without a null check.
            this.Unit = unit;
        }

        /// <summary>
        /// Duration constructor
        /// </summary>
        /// <param name="duration">Duration object</param>
        public Duration(Duration duration)
        {
            Value = duration.Value;
            // The copy shares the same Unit instance as the source, unlike Clone, which gives the
            // result its own Unit.
            Unit = duration.Unit;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // MemberwiseClone shares the Unit reference, so it is replaced with a copy below. A
            // null Unit stays null.
            Duration result = (Duration)MemberwiseClone();
            result.Unit = this.Unit == null ? null : (Unit)this.Unit.Clone();

            return result;
        }
    }
}
