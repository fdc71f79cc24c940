using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfPurchaseService;

namespace MivoLix.Views.Purchasing
{
    /// <summary>
    /// Read-only tab showing one advance shipping notice, opened from the ASN list with the
    /// notice fetched from the server: its header fields and its detail lines.
    /// </summary>
    public class ASNViewModel : MDITabViewBase<IPurchaseService>
    {
        private asnVO _selectedAsn;

        /// <summary>
        /// The notice shown; setting it refreshes the header and the detail lines.
        /// </summary>
        public asnVO SelectedAsn
        {
            get { return _selectedAsn; }
            set
            {
                _selectedAsn = value;
                NotifyOfPropertyChange(() => SelectedAsn);
                NotifyOfPropertyChange(() => AsnDetails);
            }
        }

        /// <summary>
        /// The notice's detail lines; none while no notice is shown.
        /// </summary>
        public asnDetailVO[] AsnDetails
        {
            get { return _selectedAsn == null ? new asnDetailVO[0] : (_selectedAsn.asnDetailVOs ?? new asnDetailVO[0]); }
        }

        public void Close()
        {
            TryClose();
        }
    }
}
