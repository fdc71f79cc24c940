using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Same shape as Duration: an integer amount paired with a Unit.
    /// </summary>
    public class Preparation : NotifyPropertyChangedBase, ICloneable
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
        /// Preparation Default Construction
        /// Value assigned 0 default
        /// Foreign Key Unit is not null
        /// </summary>
        public Preparation()
        {
            Value = 0;
            Unit = new Unit();
        }

        /// <summary>
        /// Preparation constructor
        /// Foreign Key Unit is not null
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="unit">Unit object</param>
        public Preparation(int value, Unit unit)
        {
            this.Value = value;
            // The given unit is stored without a null check.
            this.Unit = unit;
        }

        /// <summary>
        /// Preparation constructor, the object assigned for properties
        /// </summary>
        /// <param name="preparation">Preparation object</param>
        public Preparation(Preparation preparation)
        {
            Value = preparation.Value;
            // The copy shares the same Unit instance as the source, unlike Clone, which gives the
            // result its own Unit.
            Unit = preparation.Unit;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // MemberwiseClone shares the Unit reference, so it is replaced with a copy below. A
            // null Unit stays null.
            Preparation result = (Preparation)MemberwiseClone();
            result.Unit = this.Unit == null ? null : (Unit)this.Unit.Clone();

            return result;
        }
    }
}
