/*
 * Backs a detail tab for one terminal. The caller sets SelectedTerminal, then calls
 * LoadTerminalHistory, which asks the data service for that terminal's history record by
 * terminalId and stores any result in HistoryTerminal. Setting HistoryTerminal also raises a
 * change notice for HistoryTerminalRows, which wraps it as an array for a grid. The tab title
 * comes from the language resources when the model is built.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using MivoLix.Views.Common;

namespace MivoLix.Views.Monitoring
{
    public class TerminalDetailViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        private terminalVO _selectedTerminal;
        public terminalVO SelectedTerminal
        {
            get { return _selectedTerminal; }
            set
            {
                _selectedTerminal = value;
                NotifyOfPropertyChange(() => SelectedTerminal);
            }
        }


        private terminalVO _historyTerminal;
        public terminalVO HistoryTerminal
        {
            get { return _historyTerminal; }
            set
            {
                _historyTerminal = value;
                NotifyOfPropertyChange(() => HistoryTerminal);
                // HistoryTerminalRows is computed from this field, so its notice has to be raised
                // here as well.
                NotifyOfPropertyChange(() => HistoryTerminalRows);
            }
        }

        /// <summary>
        /// The loaded terminal as the one row of the details grid; none until LoadTerminalHistory finds it.
        /// </summary>
        public terminalVO[] HistoryTerminalRows
        {
            get { return _historyTerminal == null ? new terminalVO[0] : new[] { _historyTerminal }; }
        }

        public TerminalDetailViewModel()
        {
            initData();
        }

        private void initData()
        {
            DisplayName = LanguageResource.GetLanguage("TerminalViewDetail/Title");
        }

        public void LoadTerminalHistory()
        {
            try
            {
                if (SelectedTerminal != null)
                {
                    // Needs SelectedTerminal to be set first; with none, nothing is fetched.
                    terminalVO terminalItem = dataService.GetTerminalHistory(SelectedTerminal.terminalId);
                    // A null result keeps any earlier HistoryTerminal, and errors are only logged.
                    if (terminalItem != null)
                    {
                        HistoryTerminal = terminalItem;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on TerminalDetailViewModel::LoadTerminalHistory(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }
    }
}
