using System;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// Account This class consist data about account
    /// </summary>
    public class Account : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id Account id, not null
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
        /// Name Account Name, can be null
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

        private string contact;
        /// <summary>
        /// Contact Account contact, can be null
        /// </summary>
        public string Contact
        {
            get { return contact; }
            set
            {
                contact = value;
                RaisePropertyChanged("Contact");
            }
        }

        /// <summary>
        /// Account Default constructor, ID String and Name String assigned for String.Empty
        /// </summary>
        public Account()
        {
            // Contact is left null by this constructor, unlike ID and Name.
            ID = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Account
        /// </summary>
        /// <param name="id">Account id, not null</param>
        /// <param name="name">Account Name, can be null</param>
        /// <param name="contact">Account contact, can be null</param>
        public Account(string id, string name, string contact)
        {
            ID = id;
            Name = name;
            Contact = contact;
        }

        /// <summary>
        /// Account
        /// </summary>
        /// <param name="account">Account</param>
        public Account(Account account)
        {
            // Throws NullReferenceException when account is null. Strings are immutable, so
            // sharing them leaves the copy independent of the source.
            ID = account.ID;
            Name = account.Name;
            Contact = account.Contact;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // A shallow copy is enough because every field is a string. MemberwiseClone also
            // copies the PropertyChanged delegate, so handlers attached to the original are
            // notified by the clone too.
            return MemberwiseClone();
        }
    }
}
