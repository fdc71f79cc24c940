/*
 * Defines ImageObject, which holds two string columns and raises a change notice through its base
 * class whenever either is set. Also holds the code-behind for the return request edit view, whose
 * constructor only builds the control from XAML.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.RichEdit;
using BriviRen;
using BriviRen.Common;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public class ImageObject : MDITabViewBase
    {
        private string _columnOne;
        public string ColumnOne
        {
            get { return _columnOne; }
            // Stores first and notifies second, so a listener that reads ColumnOne when notified
            // sees the new value; ColumnTwo keeps the same order.
            set { _columnOne = value; NotifyOfPropertyChange(() => ColumnOne); }
        }

        private string _columnTwo;
        public string ColumnTwo
        {
            get { return _columnTwo; }
            set { _columnTwo = value; NotifyOfPropertyChange(() => ColumnTwo); }
        }
    }

    public partial class ReturnRequestEditView : UserControl
    {
        public ReturnRequestEditView()
        {
            InitializeComponent();
        }
    }
}
