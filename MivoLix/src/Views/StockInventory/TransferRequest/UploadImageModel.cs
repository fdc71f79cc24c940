/*
 * View model for a window that lets the user pick image files, previews them and sends them with a
 * return request to the inventory service's stock deduction. ImportFile stores the chosen paths in
 * ImageSource and calls LoadData. LoadData turns each path into a BitmapImage and publishes the
 * list through DataSource for the view. DeductStock reads each bitmap's file back from disk by its
 * UriSource path, uploads the bytes with the request and the current staff code, then closes the
 * window with RefreshReturnRequest set. The readOnly constructor flag decides whether the browse
 * and deduct controls are shown.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfInventoryService;
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using System.Linq;
using BriviRen.Framework;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using System.Windows.Threading;
using System.Drawing.Imaging;
using System.Data;
using BriviRen.Report;
using BriviRen.Report.Provider;
using Newtonsoft.Json;
using System.Data.Odbc;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using MivoLix.Views.Common;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public class UploadImageModel : MDITabViewBase
    {
        /// <summary>
        /// Dispatcher of the thread that constructed the model, captured in the constructor.
        /// </summary>
        private System.Windows.Threading.Dispatcher _UIDispatcher;

        protected System.Windows.Threading.Dispatcher UIDispatcher
        {
            get { return _UIDispatcher; }
        }

        #region Authorize

        private string _serverUser4Authorize = "admin";
        private string _serverPass4Authorize = "<password>";

        #endregion

        #region Visibility

        /// <summary>
        /// Collapsed until the constructor sets it from the readOnly flag.
        /// </summary>
        private Visibility _visibilityBrowse = Visibility.Collapsed;
        public Visibility VisibilityBrowse
        {
            get { return _visibilityBrowse; }
            set 
            { 
                _visibilityBrowse = value;
                NotifyOfPropertyChange(() => VisibilityBrowse);
            }
        }

        private Visibility _visibilityDeductStock = Visibility.Collapsed;
        public Visibility VisibilityDeductStock
        {
            get { return _visibilityDeductStock; }
            set
            {
                _visibilityDeductStock = value;
                NotifyOfPropertyChange(() => VisibilityDeductStock);
            }
        }

        #endregion

        #region Varaiables

        XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Full paths of the last selection made in the file dialog. It stays null until ImportFile
        /// succeeds, and LoadData requires it to be non-null.
        /// </summary>
        private String[] _imageSource;
        public String[] ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; }
        }
        /// <summary>
        /// The constructor replaces this initial instance with the request passed in, which
        /// deductStockRR sends.
        /// </summary>
        private returnRequestVO ReturnRequest = new returnRequestVO();
        private bool refreshReturnRequest;
        /// <summary>
        /// Becomes true only after deductStockRR succeeds. Code can read it after the window closes
        /// to decide whether the return request list needs reloading.
        /// </summary>
        public bool RefreshReturnRequest
        {
            get { return refreshReturnRequest; }
        }
        /// <summary>
        /// Staff code of the user logged in when the model was created. It is sent with the
        /// deduction, not read again later.
        /// </summary>
        private string StaffCode;

        #endregion

        #region Constructors

        /// <summary>
        /// readOnly true hides both the browse and deduct controls, and false shows both.
        /// </summary>
        public UploadImageModel(returnRequestVO returnRequest, bool readOnly)
        {
            _UIDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            StaffCode = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Security.CALDAVIOSecurityService>().CurrentUser.StaffCode;

            this.ReturnRequest = returnRequest;

            if (readOnly)
            {
                this.VisibilityBrowse = Visibility.Collapsed;
                this.VisibilityDeductStock = Visibility.Collapsed;
            }
            else
            {
                this.VisibilityBrowse = Visibility.Visible;
                this.VisibilityDeductStock = Visibility.Visible;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens a multi-select image dialog. Only the first selected file is checked as an image.
        /// On failure the method returns, leaving ImageSource and DataSource as they were.
        /// Otherwise ImageSource is replaced by all selected paths and the previews are rebuilt.
        /// </summary>
        public void ImportFile()
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog(); 

                fileDialog.DefaultExt = ".png;.gif;.jpeg;.jpg";
                fileDialog.Filter = "Image files (*.png; *.gif; *.jpeg; *.jpg)|*.png;*.gif;*.jpeg;*jpg";
                fileDialog.Multiselect = true;
                
                bool? rs = DialogHelper.ShowOpenFileDialog(fileDialog);

                App._fpreset();
                
                if (rs.HasValue && rs.Value)
                {
                    if (!File.Exists(fileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                    }

                    if (!this.IsImage(fileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMA_002"));
                        return;
                    }

                    if (fileDialog.FileNames != null)
                    {
                        ImageSource = new String[fileDialog.FileNames.Count()];
                        for (int i = 0; i < fileDialog.FileNames.Count(); i++)
                            ImageSource[i] = fileDialog.FileNames[i];
                        this.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Enterprise Library's HandleException returns true when the configured policy
                // asks for a rethrow. A bare throw keeps the original stack trace.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Requires DataSource to hold BitmapImages built from file URIs, as LoadData creates them.
        /// The files are read again at this point, so they must still exist on disk.
        /// </summary>
        public void DeductStock()
        {
            try
            {   
                if(DataSource != null && DataSource.Count() > 0)
                {
                    List<dataFile> dataFiles = new List<dataFile>();

                    foreach (ImageSource imagesubSource in DataSource) 
                    {
                        // For example, a bitmap from C:\img\a.png gives path C:\img\a.png,
                        // fileName "a.png" and extension ".png".
                        string path = (imagesubSource as BitmapImage).UriSource.LocalPath;

                        byte[] fileContents = File.ReadAllBytes(path);

                        dataFile dataFile = new dataFile();
                        dataFile.file = fileContents;
                        dataFile.fileName = Path.GetFileName(path);
                        dataFile.extension = Path.GetExtension(path);

                        dataFiles.Add(dataFile);
                    }
                    CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().deductStockRR(ReturnRequest, this.StaffCode, dataFiles.ToArray());

                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));

                    // The flag is set before TryClose(true) so it is already true when the
                    // window's result is handled.
                    this.refreshReturnRequest = true;
                    this.TryClose(true);
                }
                else
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_022"));
            }
            catch (Exception ex)
            {
                // Business faults are shown to the user and not passed to the exception policy.
                // The translated error code is split on ';' and only its first part is used as the
                // resource key, formatted with the fault's parameters.
                if (ex is FaultException<BusinessException>)
                {
                    String[] language_with_params = WSErrorCode.TranslateErrorCode(((FaultException<BusinessException>)ex).Detail.errorCode).Split(';');
                    if (language_with_params != null)
                    {
                        object[] _params = ((FaultException<BusinessException>)ex).Detail.@params;

                        String language_code = language_with_params.ElementAtOrDefault(0);

                        DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource(language_code), _params));
                    }
                }
                else
                {
                    // Any other error shows the generic save-failed message before the policy
                    // decides whether to rethrow.
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.DataSavedFailed));
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }            
        }

        /// <summary>
        /// Returns false when System.Drawing cannot load the file and the load throws. Otherwise it
        /// returns true.
        /// </summary>
        private bool IsImage(string path)
        {
            bool rs = true;
            try
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(path);

                if (img == null)
                {
                    rs = false;
                }
            }
            catch
            {
                rs = false;
            }
            return rs;
        }

        /// <summary>
        /// Creates one BitmapImage per stored path. DataSource is replaced only when at least one
        /// image was built, so an empty path array leaves the previous previews in place.
        /// </summary>
        public void LoadData()
        {
            List<ImageSource> imgList = new List<ImageSource>();

            if (ImageSource.Length > 0)
            {
                for (int i = 0; i < ImageSource.Length; i++)
                {
                    ImageSource imgSrc = new BitmapImage(new Uri(ImageSource[i]));
                    imgList.Add(imgSrc);
                }
            }

            if (imgList != null && imgList.Count() > 0)
            {
                // A new list is assigned instead of changing the old one, because only the
                // DataSource setter raises the change notification the view listens for.
                this.DataSource = new List<ImageSource>(imgList);
            }
        }

        /// <summary>
        /// Downloads an image over HTTP with Basic credentials from the two authorize fields.
        /// PreAuthenticate sends the Authorization header on the first request. Any error goes to
        /// the server policy and the method returns null.
        /// </summary>
        private ImageSource LoadImageFromURL(string url)
        {
            ImageSource rs = null;

            HttpWebResponse respone = null;
            // These ServicePointManager settings are process-wide, so they also apply to every
            // later web request in the application.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls);
            try
            {
                var credentials = new CredentialCache();
                credentials.Add(new Uri(url), "Basic", new NetworkCredential(this._serverUser4Authorize, this._serverPass4Authorize));

                var request = (HttpWebRequest)WebRequest.Create(url);

                request.Credentials = credentials;
                request.PreAuthenticate = true;

                respone = (HttpWebResponse)request.GetResponse();

                // The whole response body is buffered into a byte array before decoding, so the
                // image does not depend on the response stream, which is closed in finally.
                Stream imageStream = respone.GetResponseStream();
                byte[] rb;
                using (MemoryStream ms = new MemoryStream())
                {
                    imageStream.CopyTo(ms);
                    rb = ms.ToArray();
                }

               rs = this.ByteToImage(rb);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
            finally
            {
                // respone stays null if GetResponse threw, so it is closed only when a response
                // was actually received.
                if (respone != null)
                    respone.Close();
            }

            return rs;
        }

        /// <summary>
        /// Decodes image bytes into a BitmapImage, with the MemoryStream as its source between
        /// BeginInit and EndInit.
        /// </summary>
        private ImageSource ByteToImage(byte[] imageData)
        {
            BitmapImage biImg = new BitmapImage();
            MemoryStream ms = new MemoryStream(imageData);
            biImg.BeginInit();
            biImg.StreamSource = ms;
            biImg.EndInit();
          
            return biImg;
        }

        /// <summary>
        /// Reads the whole file in a single Read call sized to the stream length. It returns null
        /// after the UI policy handles any error.
        /// </summary>
        private byte[] ImageToBinary(string pImagePath)
        {
            try
            {
                FileStream stream = new FileStream(pImagePath, FileMode.Open, FileAccess.Read);

                byte[] img = new byte[stream.Length];

                stream.Read(img, 0, (int)stream.Length);

                stream.Close();

                return img;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "UI Policy");
            }
            return null;
        }

        #endregion

        #region DataSource

        private List<ImageSource> _dataSource;
        /// <summary>
        /// The list the view binds to for image previews. LoadData fills it and DeductStock reads
        /// it. It is null until the first successful load.
        /// </summary>
        public List<ImageSource> DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                NotifyOfPropertyChange(() => DataSource);
            }
        }

        #endregion
    }
}
