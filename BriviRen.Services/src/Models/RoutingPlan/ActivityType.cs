using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// ActivityType This class consist data about activity type
    /// </summary>
    public class ActivityType : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id ActivityType id, not null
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
        /// Name ActivityType Name, can be null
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
        /// ActivityType Default constructor, ID String and Name String assigned for String.Empty
        /// </summary>
        public ActivityType()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// ActivityType
        /// </summary>
        /// <param name="id">ActivityType id, not null</param>
        /// <param name="name">ActivityType Name, can be null</param>
        public ActivityType(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// ActivityType Constructor,the object assigned 
        /// </summary>
        /// <param name="activityType">ActivityType</param>
        public ActivityType(ActivityType activityType)
        {
            // Throws NullReferenceException when activityType is null. The copied strings are
            // immutable, so the two objects stay independent.
            ID = activityType.ID;
            Name = activityType.Name;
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
