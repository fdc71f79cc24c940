using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Status This class consist data about status
    /// </summary>
    public class Status : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Status id, not null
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
        /// Name Status Name, can be null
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
        /// Status Default constructor, ID String and Name String assigned for String.Empty
        /// </summary>
        public Status()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Status
        /// </summary>
        /// <param name="id">Status id, not null</param>
        /// <param name="name">Status Name, can be null</param>
        public Status(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Status Constructor,the object assigned 
        /// </summary>
        /// <param name="status">Status</param>
        public Status(Status status)
        {
            // Throws NullReferenceException when status is null.
            ID = status.ID;
            Name = status.Name;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // A shallow copy is enough as both fields are strings. The PropertyChanged delegate is
            // copied too, so the clone notifies the original's handlers.
            return MemberwiseClone();
        }
    }
}
