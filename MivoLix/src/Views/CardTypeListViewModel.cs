/*
 * Lists card types in a paged grid, lets the user edit rows inline and send all edited rows in one
 * batch, and deletes selected rows. The constructor checks permissions, creates the pending update
 * list and the search criteria, then queues the first load through GetCardsList, which runs the
 * service call as a job on a background dispatcher. Selecting a row subscribes it to CheckEdit, so
 * only cards that were selected at some point are tracked as edited; CanSave and Save read that
 * pending list. Search text arrives either from KeyWordString or from another tab writing into
 * _searchCardType before calling GetCardsList. Delete depends on OnSelectedCardTypeList having
 * supplied the grid selection first, and failures are logged and passed to the "UI Policy"
 * handler, which decides whether to rethrow.
 */
using System;
using System.ComponentModel.Composition;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.Common;
using System.Windows.Data;
using System.Windows;
using MivoLix.Views.Common;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows.Input;
using MivoLix.ViewModels;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using MivoLix;
using MivoLix.CustomException;
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Linq;

namespace MivoLix.Views
{
    /// <summary>
    /// List tab for card types: paged search, inline grid editing collected into one batch update,
    /// and multi-row delete.
    /// </summary>
    internal sealed class CardTypeListViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Holds the result of the view-list permission check made in the constructor.
        /// </summary>
        bool _CanViewCardType;

        /// <summary>
        /// Search criteria sent to the service; other tabs set advancedSearchText on it directly
        /// before calling GetCardsList.
        /// </summary>
        public creditCardTypeSCO _searchCardType;

        /// <summary>
        /// Starts at 1; DeleteCardTypeList lowers it when a page is emptied. Setting it does not
        /// change _searchCardType.currentPage by itself.
        /// </summary>
        private int pageSelected;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
            }
        }

        creditCardTypeVO _selectedCard;
        /// <summary>
        /// Rows currently bound to the grid; DeleteCardTypeList compares its length with the number
        /// of deleted ids to tell whether the whole page was removed.
        /// </summary>
        creditCardTypeVO[] _CardsList;
        /// <summary>
        /// Cards edited since the last successful Save. Duplicates are kept out by Contains in
        /// CheckEdit, and Save swaps in a new list after sending.
        /// </summary>
        List<creditCardTypeVO> _updateCardTypeList;
        bool _readOnly;

        /// <summary>
        /// Each Can* property asks the security service again on every read rather than caching the
        /// answer.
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

        /// <summary>
        /// Runs the list-loading jobs that GetCardsList queues.
        /// </summary>
        CALDAVIODispatcher Dispatcher;

        public creditCardTypeVO SelectedCard
        {
            get { return _selectedCard; }
            set
            {
                _selectedCard = value;
                NotifyOfPropertyChange(() => SelectedCard);
                // Each selected card is subscribed once per selection and never unsubscribed, so
                // reselecting a card adds another handler.
                if (SelectedCard != null)
                {
                    //Register for property changed event
                    ((baseVO)SelectedCard).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckEdit);
                }
            }
        }

        /// <summary>
        /// Edits are credited to the card that raised the change, and each
        /// card is added to the pending update list only once.
        /// </summary>
        private void CheckEdit(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The cast holds because only cards assigned through SelectedCard are subscribed to
            // this handler.
            creditCardTypeVO editedCard = (creditCardTypeVO)sender;
            if (!_updateCardTypeList.Contains(editedCard))
            {
                _updateCardTypeList.Add(editedCard);
                // Raised on each newly tracked card; CanSave only flips from false to true on the
                // first one.
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public creditCardTypeVO[] CardsList
        {
            get { return _CardsList; }
            set
            {
                // Set from inside the dispatcher job; the change notification lets the grid rebind
                // to the new array.
                _CardsList = value;
                NotifyOfPropertyChange(() => CardsList);
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => ReadOnly);
            }
        }

        public string KeyWordString
        {
            get;
            set;
        }

        /// <summary>
        /// Save is enabled while at least one edited card is waiting to be sent.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return _updateCardTypeList.Count > 0;
            }
        }

        #region Constructor
        public CardTypeListViewModel()
        {
            // Written to the backing field directly; the value feeds currentPage of the first
            // search below.
            pageSelected = 1;

            // Grid editing follows the edit permission, read independently of the view permission
            // check below.
            if (CanEdit)
            {
                // With edit permission the grid cells can be changed, which is what triggers
                // CheckEdit and the batch update.
                ReadOnly = false;
            }
            else
            {
                ReadOnly = true;
            }

            if (securityService != null)
            {
                _CanViewCardType = securityService.Authorize(ListOperationName_New.V_Card_Type_L);
                if (!_CanViewCardType)
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.V_Card_Type_L, securityService.CurrentUser.StaffCode, "");
            }

            // The tab title is looked up by tag in the application's "Language" XML resource.
            XmlDataProvider provider = (XmlDataProvider)App.Current.Resources["Language"];
            this.DisplayName = LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("CardTypeList");

            // The update list and search criteria are created before GetCardsList, since the first
            // load and edit tracking use them.
            Dispatcher = new CALDAVIODispatcher(true);
            // Shared by CheckEdit, CanSave and Save; it must exist before any row can be selected.
            _updateCardTypeList = new List<creditCardTypeVO>();
            // The first request asks for page 1 with Constants.MAX_RECORD rows.
            _searchCardType = new creditCardTypeSCO { advancedSearchText = "", currentPage = PageSelected, maxResult = Constants.MAX_RECORD };
            // Queued as a background job, so CardsList may still be null when the constructor
            // returns.
            GetCardsList();

            #region Commands
            SearchCmd = new DelegateCommand(SearchCardByCode);
            #endregion
        }
        #endregion

        #region Private Methods
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads cards in the background; any queued load is cleared first so only the latest
        /// search fills the grid.
        /// </summary>
        public void GetCardsList()
        {
            logWriter.Write("Begin get CardsList", "General", 2);
            // Only when the dispatcher is busy are pending jobs dropped; the new job is then
            // queued behind whatever is running.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(new JobWithoutParam(delegate
            {
                try
                {
                    // Runs inside the job; the service result replaces the whole array, including
                    // with null or empty.
                    CardsList = dataService.GetCardType(_searchCardType);
                    if (CardsList != null && CardsList.Length > 0)
                    {
                        // The first row is selected when the result has at least one row.
                        SelectedCard = CardsList[0];
                    }
                    else
                    {
                        // A null or empty result shows a warning and leaves SelectedCard as it
                        // was.
                        string strMessage = LanguageResource.DataNotFound;
                        string strTitle = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(strMessage);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from the service call are handled inside the job itself.
                    logWriter.Write("End get CardsList", "General", 2);
                    bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }));
        }

        public void AddNewCard()
        {
            logWriter.Write("Begin add new Card", "General", 2);
            try
            {
                // Opening the add tab runs its constructor, which throws a SecurityException
                // without add permission; that exception lands in this catch.
                MainView.Open_AddCardType();
            }
            catch (Exception e)
            {
                logWriter.Write("End add new Card", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public void SearchCardByCode()
        {
            logWriter.Write("Begin search Card", "General", 2);
            try
            {
                // KeyWordString is copied as-is, so an unset keyword sends null as the search
                // text.
                _searchCardType.advancedSearchText = KeyWordString;
                GetCardsList();
            }
            catch (EndpointNotFoundException)
            {
                string strMessage = LanguageResource.ServerDisconnect;
                string strTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strMessage);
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

        IList _deleteCardType;
        /// <summary>
        /// Receives the grid's current selection, which DeleteCardTypeList uses as the rows to
        /// delete.
        /// </summary>
        public void OnSelectedCardTypeList(IList list)
        {
            // Only the reference is stored; DeleteCardTypeList reads whatever list was last
            // supplied.
            _deleteCardType = list;
        }

        /// <summary>
        /// Deletes the selected rows after confirmation, then reloads, stepping back one page when
        /// the current page was emptied.
        /// </summary>
        public void DeleteCardTypeList()
        {
            logWriter.Write("Begin delete CardTypeList", "General", 2);
            try
            {
                // The permission check runs before the selection is read or the user is asked to
                // confirm.
                CheckPermission(ListOperationName_New.D_Card_Type);
                List<int> lstDelCardTypeId = new List<int>();

                // Assumes the selection list was supplied before this runs.
                if (_deleteCardType.Count > 0)
                {
                    string strMessage = LanguageResource.DeleteCardTypeMessage;
                    string strTitle = LanguageResource.ConfirmMessage;
                    if (DialogHelper.ShowMessage(strMessage, strTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            foreach (var item in _deleteCardType)
                            {
                                // Items that are not card type objects are skipped, so fewer ids
                                // than selected rows can be sent.
                                var CardType = item as BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO;
                                if (CardType != null)
                                {
                                    lstDelCardTypeId.Add(CardType.creditCardTypeId);
                                }
                            }
                            // All ids go to the service in a single call.
                            dataService.DeleteCardType(lstDelCardTypeId.ToArray());
                            // Example: on page 3 with 5 rows shown and all 5 deleted, page 2 is
                            // loaded; on page 1 the grid is just emptied.
                            if (lstDelCardTypeId.Count == CardsList.Length)
                            {
                                if (PageSelected > 1)
                                {
                                    // The search criteria page follows the property.
                                    PageSelected--;
                                    _searchCardType.currentPage = PageSelected;
                                    GetCardsList();
                                }
                                else
                                {
                                    // On the first page there is nothing to step back to, so no
                                    // reload is queued and the grid gets an empty array rather
                                    // than null.
                                    PageSelected = 1;
                                    CardsList = new creditCardTypeVO[] { };
                                }

                            }
                            else
                            {
                                // A partial delete reloads the same page so remaining and shifted
                                // rows appear.
                                GetCardsList();
                            }
                        }
                        catch (Exception e)
                        {
                            // This inner catch takes every failure from the delete and reload,
                            // including a lost server connection, so the outer server-disconnect
                            // warning only covers the permission check and confirmation.
                            logWriter.Write("End delete CardTypeList", "General", 2);
                            bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                            if (rethrow)
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                string strMessage = LanguageResource.ServerDisconnect;
                string strTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strMessage);
            }
            catch (Exception e)
            {
                logWriter.Write("End delete Card", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public void Save()
        {
            logWriter.Write("Begin save Card", "General", 2);
            try
            {
                // With no pending edits Save does nothing, not even the reload.
                if (CanSave)
                {
                    // Every pending card is sent in one call; if it throws, the list is kept and a
                    // later Save resends the same cards.
                    dataService.UpdateCardType(_updateCardTypeList.ToArray());
                    // A new list replaces the sent one so later edits start a fresh batch.
                    _updateCardTypeList = new List<creditCardTypeVO>();
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    // Tells bindings that CanSave is now false after the list was replaced.
                    NotifyOfPropertyChange(() => CanSave);
                    // Reloads the current page so the grid shows the stored values.
                    GetCardsList();
                }
            }
            catch (EndpointNotFoundException)
            {
                string strMessage = LanguageResource.ServerDisconnect;
                string strTitle = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strMessage);
            }
            catch (Exception e)
            {
                logWriter.Write("End save Card", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            // Asks the tab framework to close this tab; no pending edits are saved first.
            TryClose();
        }

        #endregion
    }
}
