using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Category This class consist data about Category
    /// </summary>
    public class Category : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Category id, not null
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
        /// Name Category Name, can be null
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
        /// Category Default constructor ID String and Name String assigned for String.Empty
        /// </summary>
        public Category()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Category Constructor
        /// </summary>
        /// <param name="id">Category id, not null</param>
        /// <param name="name">Name Category Name, can be null</param>
        public Category(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Category Constructor, the object assigned for properties
        /// </summary>
        /// <param name="category">Category object</param>
        public Category(Category category)
        {
            // Throws NullReferenceException when category is null. The copied strings are
            // immutable, so the two objects stay independent.
            ID = category.ID;
            Name = category.Name;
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
