using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Weekday This class consist data about the weekday of a visit plan account stop
    /// </summary>
    public class Weekday : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Weekday id, not null
        /// </summary>
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("ID");
            }
        }

        private string name;
        /// <summary>
        /// Name Weekday Name, can be null
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Weekday Default constructor, ID String and Name String assigned for String.Empty
        /// </summary>
        public Weekday()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
