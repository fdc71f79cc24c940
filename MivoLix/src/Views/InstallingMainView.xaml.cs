/*
 * Runs a setup wizard that records a store and then picks or creates a terminal code for this
 * machine, using a local terminal table and a master data web service. InstallingMainModel is a
 * Caliburn conductor that shows one ICfgPageModel page at a time. Its Back, Next and Done buttons
 * take their enabled state and visibility from the current page and pass clicks to it.
 * CfgPOSInfoModel validates and saves the store, copies sequences and then terminals from the
 * server into empty local tables, and then opens CfgPOSIdModel. CfgPOSIdModel relies on that
 * order, because it reads the saved store code and the downloaded terminal rows to choose a code
 * that is not taken. Each page refuses to close until its own save has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using Caliburn.Micro;

using BriviRen.WSProxy.WcfMasterDataService;

using BriviRen.Framework;
using static BriviRen.Framework.Config;
using BriviRen.DBEntity;

using DialogHelper = BriviRen.UserCtrls.DialogHelper.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

using System.ServiceProcess;
using System.Transactions;
using Newtonsoft.Json;
using System.ServiceModel;
using System.Data.Entity;

namespace MivoLix.Views
{
    /// <summary>
    /// Pairs a processor ID with a terminal code, giving one row of the terminal list shown on the
    /// terminal ID page.
    /// </summary>
    public class ProcessorTerminalCodeMapping
    {
        public string ProcessorID { get; private set; }
        public string TerminalCode { get; private set; }

        public ProcessorTerminalCodeMapping(string p_strProcessorID, string p_strTerminalCode)
        {
            ProcessorID = p_strProcessorID;
            TerminalCode = p_strTerminalCode;
        }
    }

    /// <summary>
    /// Second wizard page, where the user picks or confirms this machine's terminal code. On
    /// construction it loads every local terminal code that starts with the store's DB code. It
    /// then reuses the code already owned by this processor, or creates and stores a new one.
    /// </summary>
    class CfgPOSIdModel : ICfgPageModel
    {
        /// <summary>
        /// Stays false until OnDoneAsync has saved the terminal. Until then CanClose refuses, so
        /// the page cannot be closed or replaced without a saved terminal.
        /// </summary>
        bool m_bCanClose;
        string m_strStoreID;
        string m_strTerminalID;
        BindableCollection<ProcessorTerminalCodeMapping> m_listTerminalIds;
        public CfgPOSIdModel()
        {
            // The store must already be saved in Config before this page is built, because both
            // the store ID and the DB code prefix are read from Config here.
            m_strStoreID = Config.GetInstance.Store.ID;
            TerminalIDList = new BindableCollection<ProcessorTerminalCodeMapping>();
            // Uses an 8-character limit, the same one OnDoneAsync enforces. The call fills
            // TerminalIDList and may set TerminalID.
            Find_Generate_Terminal_ID(Config.GetInstance.Store.DBCode, 8, Config.GetProcessorID());
            // The TerminalID and TerminalIDList setters raise no change notification, so the
            // values set by the lookup above are announced here.
            NotifyOfPropertyChange(() => TerminalIDList);
            NotifyOfPropertyChange(() => TerminalID);
        }

        public string StoreID
        {
            get { return m_strStoreID; }
            set
            {
                m_strStoreID = value;
            }
        }

        /// <summary>
        /// The store ID is shown read-only. It was chosen on the previous page.
        /// </summary>
        public bool IsStoreEnabled => false;

        public string TerminalID
        {
            get { return m_strTerminalID; }
            set
            {
                m_strTerminalID = value;
            }
        }

        public BindableCollection<ProcessorTerminalCodeMapping> TerminalIDList
        {
            get { return m_listTerminalIds; }
            set
            {
                m_listTerminalIds = value;
            }
        }

        #region ICfgPageModel implementation
        public override bool CanGoBack
        {
            get { return false; }
        }

        public override bool CanGoNext
        {
            get { return false; }
        }

        public override bool CanGoDone
        {
            get { return true; }
        }

        public override Visibility BackBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        public override Visibility NextBtnVisibility
        {
            get { return Visibility.Collapsed; }
        }

        public override Visibility DoneBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// Caliburn asks the active item through CanClose before closing or replacing it. Calling
        /// back with false keeps the page open until m_bCanClose is set.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (!m_bCanClose)
            {
                callback(false);
                return;
            }

            base.CanClose(callback);
        }

        public override void OnGoBack()
        {

        }

        public override void OnGoNext()
        {

        }

        public override void OnDone()
        {
            // Runs the save on a new thread so that the database and web service calls do not
            // block the button handler.
            new Thread(OnDoneAsync).Start();
        }

        /// <summary>
        /// Validates the chosen terminal code and builds the full ID by adding the store's DB code.
        /// It handles a clash with another processor's row by asking the user and then deleting
        /// that row locally and on the master server. It saves the terminal to the local config and
        /// registers it with the master service. On success the wizard closes. On any failure the
        /// wizard stays open, with an error dialog or log entry.
        /// </summary>
        public void OnDoneAsync()
        {
            XmlDataProvider lang = (XmlDataProvider)Application.Current.Resources["Language"];
            string strLocale = "";
            string strTitle = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Message_ErrorCaption");
            ClientType eCltType = MainView.Terminal.ClientType;

            // Only Counter and Other clients continue. Office and any other client type leave
            // without saving anything.
            switch (eCltType)
            {
                case ClientType.Office:
                default:
                    return;
                case ClientType.Other:
                case ClientType.Counter:
                    break;
            }

            // A blank or whitespace-only entry skips everything below and shows the
            // EmptyTerminalCode message.
            if (!string.IsNullOrWhiteSpace(m_strTerminalID))
            {
                TerminalInfo l_infoTerminal = new TerminalInfo(Config.GetInstance.Terminal);
                StoreInfo l_infoStore = new StoreInfo(Config.GetInstance.Store);
                if (TerminalID == null)
                {
                    TerminalID = "";
                }
                TerminalID = TerminalID.Trim();
                // The DB code prefix is added only when it is missing. With DB code "ABC", the
                // entry "Ter05" becomes "ABCTer05", while "ABCTer05" is kept as it is.
                if (TerminalID.StartsWith(l_infoStore.DBCode))
                {
                    l_infoTerminal.ID = TerminalID;
                }
                else
                {
                    l_infoTerminal.ID = l_infoStore.DBCode + TerminalID;
                }
                NotifyOfPropertyChange(() => TerminalID);

                // The length check applies to the trimmed text as entered, not to the prefixed ID.
                // "Ter05" passes with 5 characters even though the stored ID "ABCTer05" has 8.
                if (TerminalID.Length <= 8)
                {
                    try
                    {
                        bool bNeedRestart;
                        MasterWSClient l_objMasterWSService = CfgPOSInfoModel.GetMasterDataWSReference(l_infoTerminal);
                        // A null proxy is only logged. The master service calls below are skipped
                        // and the local save still goes ahead.
                        if (l_objMasterWSService == null)
                        {
                            m_logWriter.Write("Master data service proxy is NULL", "General", 3);
                        }

                        String l_strProcessorID = Config.GetProcessorID();

                        using (RmsEntities dbEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                        {
                            DbSet<terminal_tbl> setTerminals = dbEntities.terminal_tbl;
                            string l_strFullCode = l_infoTerminal.ID;
                            // Looks for a row with the same full code that belongs to a different
                            // processor. A row owned by this processor is not a clash, so reusing
                            // it needs no prompt.
                            terminal_tbl dbTerminal = setTerminals.Where(t => t.pos_id != l_strProcessorID && t.terminal_code == l_strFullCode)
                                                                .FirstOrDefault();
                            if (dbTerminal != null)
                            {
                                strLocale = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("WarningReplaceTerminalCode");
                                strTitle = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Message_WarningCaption");  //Caption of warning
                                // Answering No stops the save. The page stays open and m_bCanClose
                                // stays false.
                                if (DialogHelper.ShowMessage(strLocale, strTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                                {
                                    return;
                                }

                                //Create transaction scope and remove terminal by provided terminal code 
                                using (TransactionScope tranScope = new TransactionScope())
                                {
                                    setTerminals.Remove(dbTerminal);
                                    dbEntities.SaveChanges();
                                    tranScope.Complete();
                                }

                                //Now, delete terminal in master
                                if (l_objMasterWSService != null)
                                {
                                    // The master copy is deleted only after the local delete has
                                    // been committed.
                                    l_objMasterWSService.deleteTerminal(l_infoTerminal.ID);
                                }
                            }
                        }

                        // Shared SQL connections are closed before the config update, which writes
                        // through its own path.
                        SQLConnectionManager.CloseSharedConnections();
                        // On success, the page registers the terminal with the master service, and
                        // then the close steps below run.
                        bool bSuccess = Config.GetInstance.UpdateConfigInfo(l_infoTerminal, l_infoStore, null, true, out bNeedRestart, false);
                        if (bSuccess)
                        {
                            if (l_objMasterWSService != null)
                            {
                                // The master record carries the full prefixed code, the store's DB
                                // code and this machine's processor ID, stamped with the local
                                // time.
                                terminalVO voTerand = new terminalVO();
                                voTerand.createDate = DateTime.Now;
                                voTerand.createDateSpecified = true;
                                voTerand.dbCode = l_infoStore.DBCode;
                                voTerand.posId = l_strProcessorID;
                                voTerand.note = null;
                                voTerand.terminalCode = l_infoTerminal.ID;

                                l_objMasterWSService.saveTerminal(voTerand);
                            }
                        }
                        else
                        {
                            m_logWriter.Write("Cannot save setting at client side", "General", 3);
                        }

                        if (bSuccess)
                        {
                            //Can close this form
                            m_bCanClose = true;
                            // m_bCanClose must be set before TryClose. Otherwise CanClose would
                            // refuse the close that was just requested.
                            MainView.TryClose(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Entity Framework's DbUpdateException derives from DataException, so a
                        // failed SaveChanges shows the duplicate code message. Every exception
                        // type is logged.
                        if (ex is System.Data.DataException)
                        {
                            strLocale = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("DuplicateTerminalCode");
                            DialogHelper.ShowErrorMessage(strLocale);
                        }

                        m_logWriter.Write(string.Format("Exception when trying save setting, ex= [{0}]", ex.ToString()), "General", 3);
                    }
                }
                else
                {
                    strLocale = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("WarningTerminalCodeLength");
                    // The message template gets the same limit of 8 that the length check uses.
                    strLocale = string.Format(strLocale, 8);
                    DialogHelper.ShowErrorMessage(strLocale);
                    return;
                }
            }
            else
            {
                strLocale = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("EmptyTerminalCode");
                DialogHelper.ShowErrorMessage(strLocale);
            }
        }

        /// <summary>
        /// Fills TerminalIDList with every local terminal whose code starts with p_strPrefix. It
        /// then selects a code for processor p_strProID. If no such terminal exists, it builds
        /// prefix + "Ter" + 1. If this processor already owns one, it reuses that code. Otherwise
        /// it picks a free two-digit number, stores the new row, and adds it to the list. With
        /// prefix "ABC" and length 8, "ABCTer" leaves 2 characters, so the first code is
        /// "ABCTer01".
        /// </summary>
        private void Find_Generate_Terminal_ID(string p_strPrefix, int p_nCodeLengh, string p_strProID)
        {
            string strTmp = p_strPrefix + "Ter";
            // When prefix + "Ter" already fills the allowed length, there is no room for a number.
            // The list stays empty and TerminalID is not set.
            if (strTmp.Length >= p_nCodeLengh)
            {
                return;
            }

            try
            {
                // Builds a standard numeric format that pads with zeros to the remaining width,
                // for example "D2" when 2 characters are left.
                string strWildChar = "D" + (p_nCodeLengh - strTmp.Length).ToString();
                using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    DbSet<terminal_tbl> objSet = caldavioEntities.terminal_tbl;
                    if (objSet != null)
                    {
                        // results is a deferred query, so the foreach, Count, Where and Select
                        // below each run their own query against the table.
                        var results = objSet.Where(t => t.terminal_code.StartsWith(p_strPrefix));
                        int nTerID = 1;
                        terminal_tbl objTerTemp = null;
                        if (results != null)
                        {
                            foreach (terminal_tbl t in results)
                            {
                                TerminalIDList.Add(new ProcessorTerminalCodeMapping(t.pos_id, t.terminal_code));
                            }

                            // With no terminals for this prefix yet, numbering starts at 1 and
                            // does not use the random pick.
                            if (results.Count() == 0)
                            {
                                strTmp = strTmp + nTerID.ToString(strWildChar);
                                objTerTemp = new terminal_tbl();
                                objTerTemp.db_code = Config.GetInstance.Store.DBCode;
                                objTerTemp.terminal_code = strTmp;
                                objTerTemp.pos_id = p_strProID;
                                objTerTemp.create_date = DateTime.Now;
                                using (var trans = new TransactionScope())
                                {
                                    objSet.Add(objTerTemp);
                                    caldavioEntities.SaveChanges();
                                    trans.Complete();
                                }
                                // The new row is added to the list and selected only after the
                                // insert has been committed.
                                TerminalIDList.Add(new ProcessorTerminalCodeMapping(p_strProID, strTmp));
                                TerminalID = strTmp;
                            }
                            else
                            {
                                // A processor that already has a code under this prefix keeps it,
                                // so running the wizard again does not create a second row.
                                terminal_tbl objItem = results.Where(x => x.pos_id == p_strProID)
                                                                .FirstOrDefault();
                                if (objItem == null)
                                {
                                    // Otherwise a number from 0 to 99 not already taken is picked. The format pads
                                    // it to the leftover width, for example 5 becomes "05".
                                    Random r1 = new Random((int)DateTime.Now.Ticks);
                                    List<string> listTaken = results.Select(x => x.terminal_code).ToList();
                                    // The search starts at a random number and steps forward
                                    // modulo 100. With a start of 98 and "ABCTer98" taken, the
                                    // next candidate is 99 and then 00.
                                    int nStart = r1.Next(100);
                                    string strCandidate = strTmp + nStart.ToString(strWildChar);
                                    // Tries up to 100 candidates and stops at the first code not
                                    // in listTaken.
                                    for (int i = 1; i < 100 && listTaken.Contains(strCandidate); i++)
                                    {
                                        strCandidate = strTmp + ((nStart + i) % 100).ToString(strWildChar);
                                    }
                                    strTmp = strCandidate;
                                    objTerTemp = new terminal_tbl();
                                    objTerTemp.db_code = Config.GetInstance.Store.DBCode;
                                    objTerTemp.terminal_code = strTmp;
                                    objTerTemp.pos_id = p_strProID;
                                    objTerTemp.create_date = DateTime.Now;
                                    using (var trans = new TransactionScope())
                                    {
                                        objSet.Add(objTerTemp);
                                        caldavioEntities.SaveChanges();
                                        trans.Complete();
                                    }
                                    TerminalIDList.Add(new ProcessorTerminalCodeMapping(p_strProID, strTmp));
                                    TerminalID = strTmp;
                                }
                                else
                                {
                                    TerminalID = objItem.terminal_code;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                String __exMsg = "";

                // Only the first inner exception's message is added to the log entry next to the
                // full exception text.
                if (ex.InnerException != null)
                {
                    __exMsg = ex.InnerException.Message ?? "";
                }

                m_logWriter.Write(string.Format("Find_Generate_Terminal_ID({0}, {1}, {2}) with exception [{3}], innerexception [{4}]",
                                                    p_strPrefix, p_nCodeLengh, p_strProID, ex.ToString(), __exMsg), "General", 3);
            }
            finally
            {
                // Runs on every path, including the early returns inside the try.
                SQLConnectionManager.CloseSharedConnections();
            }
        }
        #endregion
    }

    /// <summary>
    /// First page after CfgTerminalModel. It edits the store ID and DB code. Next saves them,
    /// downloads the server's sequences and terminals into empty local tables, and opens the
    /// terminal ID page.
    /// </summary>
    class CfgPOSInfoModel : ICfgPageModel
    {
        /// <summary>
        /// Holds a copy built from the configured store, and the view binds to it through Store.
        /// Edits reach Config only when OnGoNext calls UpdateConfigInfo.
        /// </summary>
        StoreInfo m_cfgStore;
        /// <summary>
        /// Set true only when every step of OnGoNext has succeeded, so CanClose lets the conductor
        /// replace this page.
        /// </summary>
        bool m_bCanClose;
        
        public CfgPOSInfoModel()
        {
            m_cfgStore = new StoreInfo(Config.GetInstance.Store);
        }

        public StoreInfo Store
        {
            get { return m_cfgStore; }
        }

        public override void CanClose(Action<bool> callback)
        {
            if (!m_bCanClose)
            {
                callback(false);
                return;
            }

            base.CanClose(callback);
        }

        #region ICfgPageModel override
        public override bool CanGoBack
        {
            get { return false; }
        }

        public override bool CanGoNext
        {
            get { return true; }
        }

        public override bool CanGoDone
        {
            get { return true; }
        }

        public override Visibility BackBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        public override Visibility NextBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        public override Visibility DoneBtnVisibility
        {
            get { return Visibility.Collapsed; }
        }

        public override void OnGoBack() { }

        /// <summary>
        /// Only Counter clients go on. Other, Office and any other type leave the page unchanged.
        /// </summary>
        public override void OnGoNext()
        {
            ClientType eCltType = MainView.Terminal.ClientType;

            switch (eCltType)
            {
                case ClientType.Counter:
                    break;
                case ClientType.Other:
                case ClientType.Office:
                default:
                    return;
            }

            XmlDataProvider lang = (XmlDataProvider)Application.Current.Resources["Language"];
            string strCaption = LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Configuration");

            bool isSuccess = true;
            bool bNeedRestart = false;

            // Both fields are required. Either one null or empty shows IDCodeMustNotEmpty and
            // stops before anything is saved.
            if (String.IsNullOrEmpty(m_cfgStore.ID) || String.IsNullOrEmpty(m_cfgStore.DBCode))
            {
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("IDCodeMustNotEmpty"));
                return;
            }

            // The DB code must be exactly 3 characters after trimming. For example " AB " trims to
            // "AB" with length 2 and is rejected.
            if (3 != m_cfgStore.DBCode.Trim().Length)
            {
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("DBCodeMustThreeLetter"));
                return;
            }

            // The store is saved before the downloads because both download methods read the DB
            // code and store ID back from Config.
            isSuccess = Config.GetInstance.UpdateConfigInfo(null, m_cfgStore, null, true, out bNeedRestart, false);
            if (isSuccess)
            {
                // Sequences are downloaded before terminals, and the page stops at the first
                // failed step with that step's message. A failure leaves the store already saved.
                isSuccess &= Download_Sequence();
                if (!isSuccess)
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Warning_Cannot_Download_Sequence"));
                    return;
                }

                isSuccess &= Download_Terminal();
                if (!isSuccess)
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Warning_Cannot_Download_Terminal"));
                    return;
                }

                if (isSuccess)
                {

                    //Can close this form
                    m_bCanClose = true;
                    // CfgPOSIdModel reads the terminal table in its constructor, so it must be
                    // created after Download_Terminal has filled that table.
                    MainView.GotoPage(new CfgPOSIdModel());
                    return;
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("DBUpdateErrorMessage"));
            }
        }
        public override void OnDone()
        {
            ClientType eCltType = MainView.Terminal.ClientType;

            switch (eCltType)
            {
                case ClientType.Counter:
                    break;
                case ClientType.Other:
                case ClientType.Office:
                default:
                    return;
            }
        }
        #endregion
        /// <summary>
        /// Builds a new master data client each time it is called. The configured endpoint URI is
        /// rewritten by replacing "https:/" with the terminal's ServerURL, and the terminal's
        /// server user and password are set as username credentials.
        /// </summary>
        public static MasterWSClient GetMasterDataWSReference(BriviRen.Framework.Config.TerminalInfo p_terminalInfo)
        {
            MasterWSClient l_objWSRef = new MasterWSClient();

            EndpointAddress l_eaEndpointAddress =
                new EndpointAddress(l_objWSRef.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", p_terminalInfo.ServerURL));

            l_objWSRef.Endpoint.Address = l_eaEndpointAddress;

            l_objWSRef.ClientCredentials.UserName.UserName = p_terminalInfo.ServerUser;
            l_objWSRef.ClientCredentials.UserName.Password = p_terminalInfo.ServerPass;
            return l_objWSRef;
        }
    
        /// <summary>
        /// Copies the server's maximum sequence values for this store into the local sequence
        /// table, only when that table is empty. It returns false only when the server call or a
        /// save throws. An empty or null result is logged and still counts as success.
        /// </summary>
        private bool Download_Sequence()
        {
            bool rtn = true;
            MasterWSClient l_objWSRef = GetMasterDataWSReference(new TerminalInfo(Config.GetInstance.Terminal));
            if (l_objWSRef != null)
            {
                using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    DbSet<sequence_tbl> l_tblSequence = caldavioEntities.sequence_tbl;
                    string l_strDBCode = Config.GetInstance.Store.DBCode;

                    //Only do for the first time
                    if (0 >= l_tblSequence.Count())
                    {
                        try
                        {
                            sequenceVO[] results = l_objWSRef.getMaxSequenceOfDB(l_strDBCode, Config.GetInstance.Store.ID);
                            if (results != null)
                            {
                                if (results.Count() > 0)
                                {
                                    foreach (sequenceVO item in results)
                                    {
                                        // Each row is committed in its own transaction, so a
                                        // failure partway through keeps the rows that were saved
                                        // before it.
                                        using (var trans = new TransactionScope())
                                        {
                                            sequence_tbl objTerTemp = l_tblSequence.Create();
                                            objTerTemp.prefix = item.prefix;
                                            objTerTemp.code_value = item.value;
                                            l_tblSequence.Add(objTerTemp);
                                            caldavioEntities.SaveChanges();
                                            trans.Complete();
                                        }
                                    }
                                }
                                else
                                {
                                    m_logWriter.Write(string.Format("There is no sequence of db code [{0}] from server", l_strDBCode), "General", 3);
                                }
                            }
                            else
                            {
                                m_logWriter.Write(string.Format("Getting sequence list of db code [{0}] from server, termial list = null", l_strDBCode), "General", 3);
                            }

                        }
                        catch (Exception exc)
                        {
                            m_logWriter.Write(string.Format("Getting sequence list of db code [{0}] from server, with exception [{1}]", l_strDBCode, exc.ToString()), "General", 3);
                            rtn = false;
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            return rtn;
        }


        /// <summary>
        /// Copies all of the store's terminals from the server into the local terminal table, only
        /// when that table is empty. Like Download_Sequence, it returns false only on an exception.
        /// </summary>
        public bool Download_Terminal()
        {
            bool rtn = true;
            MasterWSClient l_objWSRef = GetMasterDataWSReference(new TerminalInfo(Config.GetInstance.Terminal));
            if (l_objWSRef != null)
            {
                using (RmsEntities caldavioEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    DbSet<terminal_tbl> l_tblTerminal = caldavioEntities.terminal_tbl;
                    string l_strDBCode = Config.GetInstance.Store.DBCode;

                    //Only do for the first time
                    if (0 >= l_tblTerminal.Count())
                    {
                        try
                        {
                            terminalVO[] results = l_objWSRef.getTerminalsOfDB(l_strDBCode);

                            if (results != null)
                            {
                                if (results.Count() > 0)
                                {
                                    TransactionOptions tranOption = new TransactionOptions();
                                    tranOption.IsolationLevel = IsolationLevel.ReadUncommitted;

                                    foreach (terminalVO item in results)
                                    {
                                        using (var trans = new TransactionScope())
                                        {
                                            terminal_tbl objTerTemp = l_tblTerminal.Create();
                                            objTerTemp.db_code = item.dbCode;
                                            objTerTemp.terminal_code = item.terminalCode;
                                            objTerTemp.pos_id = item.posId;
                                            // The server note is stored as JSON text. Json.NET
                                            // turns a null note into the text "null".
                                            objTerTemp.note = JsonConvert.SerializeObject(item.note);
                                            objTerTemp.create_date = item.createDate;
                                            l_tblTerminal.Add(objTerTemp);
                                            caldavioEntities.SaveChanges();
                                            trans.Complete();
                                        }
                                    }
                                }
                                else
                                {
                                    m_logWriter.Write(string.Format("There is no terminal of db code [{0}] from server", l_strDBCode), "General", 3);
                                }
                            }
                            else
                            {
                                m_logWriter.Write(string.Format("Getting terminal list of db code [{0}] from server, termial list = null", l_strDBCode), "General", 3);
                            }

                        }
                        catch (Exception exc)
                        {
                            m_logWriter.Write(string.Format("Getting terminal list of db code [{0}] from server, with exception [{1}]", l_strDBCode, exc.ToString()), "General", 3);
                            rtn = false;
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            return rtn;
        }
    }
    
    /// <summary>
    /// Base class for wizard pages. It declares the button state each page reports and the Back,
    /// Next and Done actions the conductor forwards to it.
    /// </summary>
    abstract class ICfgPageModel : Screen
    {
        #region abstract properties
        public abstract bool CanGoBack { get; }
        public abstract bool CanGoNext { get; }
        public abstract bool CanGoDone { get; }
        public abstract Visibility BackBtnVisibility { get; }
        public abstract Visibility NextBtnVisibility { get; }
        public abstract Visibility DoneBtnVisibility { get; }
        public abstract void OnGoBack();
        public abstract void OnGoNext();
        public abstract void OnDone();
        #endregion

        /// <summary>
        /// The conducting wizard, taken from Caliburn's Parent. It is null if the page is not
        /// hosted by an InstallingMainModel.
        /// </summary>
        public InstallingMainModel MainView
        {
            get { return Parent as InstallingMainModel; }
        }

        /// <summary>
        /// Each page gets its own LogWriter from the Enterprise Library container when it is
        /// constructed.
        /// </summary>
        protected LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
    }


    /// <summary>
    /// Hosts the wizard. It keeps the current page in m_currView, and every navigation property
    /// reads from that page. m_currView is set in the constructor, so the bindings always have a
    /// page to read.
    /// </summary>
    class InstallingMainModel : Conductor<object>
    {
        TerminalInfo m_cfgTerminal;
        ICfgPageModel m_currView;
        string m_strImagePath = @"C:\Images";

        public InstallingMainModel()
        {
            // Holds a copy of the configured terminal. Pages read ClientType from it to decide
            // whether they act.
            m_cfgTerminal = new TerminalInfo(Config.GetInstance.Terminal);
            GotoPage(new CfgTerminalModel());
        }

        public TerminalInfo Terminal
        {
            get { return m_cfgTerminal; }
            set { m_cfgTerminal = value; }
        }

        public string ImagePath
        {
            get { return m_strImagePath; }
            set { m_strImagePath = value; }
        }

        #region Navigate View
        public bool IsBackBtnEnabled
        {
            get { return m_currView.CanGoBack; }
        }

        public bool IsNextBtnEnabled
        {
            get { return m_currView.CanGoNext; }
        }

        public bool IsDoneBtnEnabled
        {
            get { return m_currView.CanGoDone; }
        }

        public Visibility BackBtnVisibility
        {
            get { return m_currView.BackBtnVisibility; }
        }

        public Visibility NextBtnVisibility
        {
            get { return m_currView.NextBtnVisibility; }
        }

        public Visibility DoneBtnVisibility
        {
            get { return m_currView.DoneBtnVisibility; }
        }

        /// <summary>
        /// Activates the new page through Caliburn. It then raises change notifications for all six
        /// button properties, because they all depend on m_currView.
        /// </summary>
        public void GotoPage(ICfgPageModel newView)
        {
            m_currView = newView;
            ActivateItem(m_currView);

            NotifyOfPropertyChange(() => IsBackBtnEnabled);
            NotifyOfPropertyChange(() => IsNextBtnEnabled);
            NotifyOfPropertyChange(() => IsDoneBtnEnabled);
            NotifyOfPropertyChange(() => BackBtnVisibility);
            NotifyOfPropertyChange(() => NextBtnVisibility);
            NotifyOfPropertyChange(() => DoneBtnVisibility);
        }

        /// <summary>
        /// Only the one button property that Back can affect is refreshed. OnClickGoNext below does
        /// the same for its own button.
        /// </summary>
        public void OnClickGoBack()
        {
            m_currView.OnGoBack();
            NotifyOfPropertyChange(() => IsNextBtnEnabled);
        }

        public void OnClickGoNext()
        {
            // A page that moves on calls GotoPage itself, and GotoPage refreshes all six
            // properties.
            m_currView.OnGoNext();
            NotifyOfPropertyChange(() => IsBackBtnEnabled);
        }

        public void OnClickDone()
        {
            // The sync service is started, if it exists and is stopped, before the page's Done
            // runs.
            var services = SynchronizationModel.getSyncServices();
            if ((services != null) && (services.Status == ServiceControllerStatus.Stopped))
            {
                services.Start();
            }

            // The page's OnDone runs after the sync service check and may do its work on a
            // separate thread.
            m_currView.OnDone();
        }
        #endregion
    }

    /// <summary>
    /// The view of InstallingMainModel (InstallingMainView.xaml).
    /// </summary>
    public partial class InstallingMain : Window
    {
        public InstallingMain()
        {
            InitializeComponent();
        }
    }
}
