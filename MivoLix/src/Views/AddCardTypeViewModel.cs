/*
 * A tab view model for adding one credit card type. The constructor checks the add permission,
 * takes its title from the "Language" resource, starts an empty card type and wires the search
 * command. Editing the card type raises PropertyChanged, which re-raises CanSave and CanSaveNew,
 * so saving stays disabled while the name is empty. Save and SaveNew both call AddNewCard, then
 * read the success field it sets. If the open card type list tab exists, they reload it; Save then
 * closes this tab, while SaveNew starts a fresh card type.
 */
using System;
using System.ComponentModel.Composition;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using Microsoft.Win32;
using System.Windows.Input;
using MivoLix.ViewModels;
using BriviRen.Framework;
using BriviRen.DBEntity;
using MivoLix.Views.Common;
using System.Windows.Controls;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using System.Data.SqlClient;
using System.Windows.Data;
using System.Windows;
using MivoLix.CustomException;
using DevExpress.Xpf.Grid;

namespace MivoLix.Views
{
    internal sealed class AddCardTypeViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Written only in the constructor and read only there.
        /// </summary>
        bool _CanAddCardType = false;

        /// <summary>
        /// These four permission properties query securityService on every read, and nothing here
        /// raises change notifications for them.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Card_Type);
            }
        }
        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Card_Type);
            }
        }
        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Card_Type);
            }
        }
        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Card_Type_L);
            }
        }

        public ICommand CopyCmd
        {
            get;
            set;
        }

        public ICommand SearchCmd
        {
            get;
            set;
        }

        public string KeyWordString
        {
            get;
            set;
        }

        creditCardTypeVO _newCardType;
        public creditCardTypeVO NewCardType
        {
            get { return _newCardType; }
            // The value must not be null, because the cast and event subscription dereference it.
            set
            {
                _newCardType = value;
                //Register for NewCardType event
                ((baseVO)NewCardType).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckCardTypeName);
                NotifyOfPropertyChange(() => NewCardType);
            }
        }

        private void CheckCardTypeName(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }

        public bool CanSave
        {
            get
            {
                // A null or "" name gives false.
                return !string.IsNullOrEmpty(NewCardType.creditCardTypeName);
            }
        }
        public bool CanSaveNew
        {
            get
            {
                return CanSave;
            }
        }

        #region Constructor
        public AddCardTypeViewModel()
        {
            // If securityService is null, the permission check is skipped entirely.
            if (securityService != null)
            {
                _CanAddCardType = securityService.Authorize(ListOperationName_New.A_Card_Type);
                // Denied users get a SecurityException before the view is set up.
                if (!_CanAddCardType)
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.A_Card_Type, securityService.CurrentUser.StaffCode, "");
            }

            XmlDataProvider provider = (XmlDataProvider)App.Current.Resources["Language"];
            this.DisplayName = LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("AddCardType");
            // Assigned through the property so the PropertyChanged handler is attached.
            NewCardType = new creditCardTypeVO();
            SearchCmd = new DelegateCommand(SearchCardByCode);
        }
        #endregion

        #region Private Methods
        private bool ValidateData()
        {
            if (string.IsNullOrEmpty(NewCardType.creditCardTypeName))
                return false;

            return true;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// A returned id of 0 counts as failure and any other id as success. The outcome is shown
        /// in a dialog.
        /// </summary>
        public void AddNewCard()
        {
            logWriter.Write("Begin add new Card", "General", 2);
            // Reset first so a true value left from an earlier save can't make Save or SaveNew act
            // on a failed attempt.
            success = false;
            try
            {
                int CardTypeId = dataService.AddCardType(NewCardType);
                if (CardTypeId == 0)
                    CurrentTaskStatus = LanguageResource.Failed;
                else
                {
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    success = true;
                }
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
            }
            catch (EndpointNotFoundException)
            {
                // On a lost endpoint, only a warning is shown: CurrentTaskStatus is left as it was
                // and success stays false.
                string strMessage = LanguageResource.ServerDisconnect;
                string strTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strMessage);
            }
            catch (Exception e)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                if (e is FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>)
                {
                    var fault = e as FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;
                    // The business fault's error code is translated into a localized message.
                    string strMessage = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fault.Detail.errorCode));
                    DialogHelper.ShowErrorMessage(strMessage);
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End add new Card", "General", 2);
                    // The "UI Policy" handler decides whether the exception propagates; a bare
                    // throw keeps the original stack trace.
                    bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                    if (rethrow)
                    {
                        throw;
                    }
                }
                success = false;
            }
        }

        public void SearchCardByCode()
        {
            logWriter.Write("Begin search Card", "General", 2);
            try
            {
                // Reuses the card type list tab if it is already open, otherwise creates one. The
                // list is loaded with the keyword before the tab is activated.
                CardTypeListViewModel searchCard = MainView.GetMDIView<CardTypeListViewModel>() ?? new CardTypeListViewModel();
                searchCard._searchCardType.advancedSearchText = KeyWordString;
                searchCard.GetCardsList();
                MainView.ActivateItem(searchCard);
            }
            catch (Exception e)
            {
                logWriter.Write("End search Card", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public void OpenFileDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
            bool? result = DialogHelper.ShowOpenFileDialog(dlg);

            App._fpreset();

            if (result == true)
                NewCardType.iconPath = dlg.SafeFileName;
            Refresh();
        }

        /// <summary>
        /// Set by AddNewCard and read immediately afterwards by Save and SaveNew.
        /// </summary>
        bool success;
        public void Save()
        {
            AddNewCard();
            if (success)
            {
                // The list is reloaded only if its tab is already open; none is created here.
                CardTypeListViewModel SearchCard = MainView.GetMDIView<CardTypeListViewModel>();
                if (SearchCard != null)
                    SearchCard.GetCardsList();
                TryClose();
            }
        }

        public void SaveNew()
        {
            AddNewCard();
            if (success == true)
            {
                // The new object clears the form, so CanSave turns false until a name is typed.
                NewCardType = new creditCardTypeVO();
                CardTypeListViewModel SearchCard = MainView.GetMDIView<CardTypeListViewModel>();
                if (SearchCard != null)
                    SearchCard.GetCardsList();
            }
        }

        public void Close()
        {
            TryClose();
        }
        #endregion
    }
}
