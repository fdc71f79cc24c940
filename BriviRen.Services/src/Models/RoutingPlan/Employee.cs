using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Employee This class consist data about enployee
    /// </summary>
    public class Employee : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Employee id, not null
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
        /// Name Employee Name, can be null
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
        /// Concat Employee ID and Name. Property only Get
        /// </summary>
        public string IDAndName
        {
            get
            {
                // Empty only when both parts are empty. With one part missing the separator still
                // shows, e.g. ID "E1" with a null Name gives "E1 - ".
                if (string.IsNullOrEmpty(ID) && string.IsNullOrEmpty(Name))
                    return string.Empty;
                else
                    return string.Format("{0} - {1}", ID, Name);
            }
        }

        /// <summary>
        /// Employee Default constructor 
        /// ID String and Name String assigned for String.Empty
        /// </summary>
        public Employee()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Employee Constructor
        /// </summary>
        /// <param name="id">id Employee id, not null</param>
        /// <param name="name">Employee Name, can be null</param>
        public Employee(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Employee Constructor, the object assigned the object's properties
        /// </summary>
        /// <param name="employee">Employee object</param>
        public Employee(Employee employee)
        {
            // Throws NullReferenceException when employee is null.
            ID = employee.ID;
            Name = employee.Name;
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
