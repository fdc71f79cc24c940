/*
 * Base for model classes whose setters call RaisePropertyChanged; the property name defaults to
 * the caller's name, and nothing is raised without subscribers.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BriviRen.Services.Models
{
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
