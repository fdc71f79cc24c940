/*
 * Holds an index and a description as a bindable pair; each setter stores the value and raises a
 * change notification through Caliburn.Micro's PropertyChangedBase so bound views refresh.
 */
using Caliburn.Micro;

namespace MivoLix.Models.Service
{
    public class DirectionDTO : PropertyChangedBase
    {
        #region Property
        #region Private members
        private int _index;
        private string _description;
        #endregion

        #region Public UI Property

        public int Index
        {
            get { return this._index; }
            set
            {
                this._index = value;
                // Notification is raised on every set, even when the value is unchanged.
                NotifyOfPropertyChange(() => Index);
            }
        }
        public string Description
        {
            get { return this._description; }
            set
            {
                this._description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        #endregion
        #endregion
    }
}
