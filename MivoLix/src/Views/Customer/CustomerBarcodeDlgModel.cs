/*
 * Backs a dialog that shows a customer's consent link as a QR code image. The constructor, given a
 * non-null customer, queues a job that asks the data service for the consent URL. When the URL is
 * not blank, the job builds a QR bitmap on the UI thread and publishes it through QRImageCode with
 * a change notification, showing IsBusy for the length of the job. Close closes the screen.
 * Failures in the constructor and in Close are logged and passed to the "UI Policy" exception
 * policy, which decides whether they are rethrown.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCustomerService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Action = System.Action;
using System.Windows.Interop;
using BriviRen.Services.CustomerServices;
using DevExpress.BarCodes;

namespace MivoLix.Views.Customer
{
    internal class CustomerBarcodeDlgModel : MDITabViewBase<ISSMCustomerService>
    {
        /// <summary>
        /// A plain auto-property with no notification of its own, so whoever sets it must call
        /// NotifyOfPropertyChange, as the QR job does.
        /// </summary>
        public ImageSource QRImageCode { get; set; }

        #region Constructor
        public CustomerBarcodeDlgModel(customerVO customer)
        {
            try
            {
                // With a null customer no job is queued and QRImageCode stays null.
                if (customer != null)
                {
                    GenConsentQRCode(customer);
                }
            }
            catch (Exception err)
            {
                logWriter.Write("Exception when open customer barcode dialog ", "General", 2);
                if (ExceptionPolicy.HandleException(err, "UI Policy"))
                    throw;
            }
        }

        private void GenConsentQRCode(customerVO customer)
        {
            var dispatcher = new CALDAVIODispatcher(true);

            dispatcher.AddJob((() =>
            {
                IsBusy = Visibility.Visible;
                string url = this.dataService.GenerateConsentUrl(customer);
                // A null or blank URL leaves QRImageCode unchanged and only clears IsBusy.
                if (!string.IsNullOrWhiteSpace(url))
                {
                    Execute.OnUIThread(() =>
                    {

                        BarCode barCode = new BarCode();
                        barCode.Symbology = Symbology.QRCode;
                        barCode.CodeText = url;
                        barCode.BackColor = System.Drawing.Color.White;
                        barCode.ForeColor = System.Drawing.Color.Black;
                        barCode.RotationAngle = 0f;
                        // The encoded payload is the URL's bytes in the system default code page,
                        // packed in byte mode at the highest error correction level, H.
                        barCode.CodeBinaryData = System.Text.Encoding.Default.GetBytes(barCode.CodeText);
                        barCode.Options.QRCode.CompactionMode = QRCodeCompactionMode.Byte;
                        barCode.Options.QRCode.ErrorLevel = QRCodeErrorLevel.H;
                        barCode.Options.QRCode.ShowCodeText = false;

                        barCode.DpiX = 72;
                        barCode.DpiY = 72;
                        barCode.Module = 2.0;

                        // The GDI+ image becomes a WPF BitmapSource scaled to 250 by 250 pixels,
                        // whatever size the module setting produced.
                        BitmapSource qrImgTemp = Imaging.CreateBitmapSourceFromHBitmap(barCode.BarCodeImage.GetHbitmap(),
                            IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromWidthAndHeight(250, 250));

                        QRImageCode = qrImgTemp;
                        NotifyOfPropertyChange(() => QRImageCode);
                    });
                }
                this.IsBusy = Visibility.Collapsed;
            }));                                      

        }

        #endregion Constructor

        #region Action

        public void Close()
        {
            try
            {
                TryClose();
            }
            catch (Exception err)
            {
                logWriter.Write("Exception when  close customer barcode dialog ", "General", 2);
                if (ExceptionPolicy.HandleException(err, "UI Policy")) throw;
            }
        }

        #endregion Action
    }
}
