using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Unit This class consist data about unit
    /// </summary>
    public class Unit : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Unit id, not null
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
        /// Name Unit Name, can be null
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
        /// Unit
        /// Id String and Name String assigned for String.Empty as default
        /// </summary>
        public Unit()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Unit Constructor
        /// </summary>
        /// <param name="id">Unit id, not null</param>
        /// <param name="name">Unit Name, can be null</param>
        public Unit(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Unit Constructor
        /// </summary>
        /// <param name="unit">Unit</param>
        public Unit(Unit unit)
        {
            // Throws NullReferenceException when unit is null.
            ID = unit.ID;
            Name = unit.Name;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // A shallow copy is enough as both fields are strings. Duration and Preparation call
            // this to give their clones their own Unit.
            return MemberwiseClone();
        }
    }
}
