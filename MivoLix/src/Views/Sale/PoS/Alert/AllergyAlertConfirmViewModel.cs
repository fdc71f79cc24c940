/*
 * Caliburn.Micro screen that exposes a bindable list of allergy records and closes the dialog with
 * a true result from Remove.
 */
using Caliburn.Micro;
using MivoLix.Views.Sale.Objects;

namespace MivoLix.Views.Sale.PoS.Alert
{
    public class AllergyAlertConfirmViewModel : Screen
    {

        private BindableCollection<AllergyVO> _itemsSource;
        public BindableCollection<AllergyVO> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                // Only swapping the whole collection raises this notification; item changes rely
                // on the collection's own events.
                NotifyOfPropertyChange(() => ItemsSource);
            }
        }

        private BindableCollection<AllergyVO> _itemsSelected;

        public void Remove()
        {
            // True is passed as the dialog result.
            this.TryClose(true);
        }
    }
}
