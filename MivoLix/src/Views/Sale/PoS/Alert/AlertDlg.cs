using Caliburn.Micro;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// Customer alert shown on the sale screen: AlertType 1 is the birthday alert, 2 loyalty and 3
    /// allergy; AlertContent is the text already filled in for that type.
    /// </summary>
    [UseView("AlertDlgView")]
    public class AlertDlg : Screen
    {
        private int _alertType;
        private string _alertContent;

        public int AlertType
        {
            get { return _alertType; }
            set
            {
                _alertType = value;
                NotifyOfPropertyChange(() => AlertType);
            }
        }

        public string AlertContent
        {
            get { return _alertContent; }
            set
            {
                _alertContent = value;
                NotifyOfPropertyChange(() => AlertContent);
            }
        }

        public void OnOK()
        {
            TryClose(true);
        }
    }
}
