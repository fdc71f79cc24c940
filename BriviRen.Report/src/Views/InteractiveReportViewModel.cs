/*
 * Drives an interactive report tab: it loads the permitted report list, builds condition and
 * filter templates for the selected report, and renders the result into a spreadsheet viewer.
 * Construct resets the lists, loads reports on a background thread and then selects index 0, which
 * runs UpdateGUI to build the templates for that report. The templates talk back through a private
 * event aggregator: Handle collects the templates they publish into ListCondition and ListFilters.
 * Submit validates those lists, runs the report provider on a worker thread and loads the saved
 * workbook into the viewer. A memento keeps the previous conditions and filters so they can be
 * replayed after the selected report changes.
 */
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.VO;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report.Infrastructure.VO;
using BriviRen.Report.Services;
using BriviRen.Report.Services.Impl;
using BriviRen.Report.Views.MasterPages;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Report;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.DTO;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;

namespace BriviRen.Report.Views
{
    [Export(typeof(IInteractiveReport))]
    public class InteractiveReportViewModel : MDITabViewBase<ISSMMasterDataService>, IHandle<object>,
        IReportMemento, IInteractiveReport, IGenericInterface
    {
        /// <summary>
        /// Holds the single "previousState" snapshot. It is written on every selection change and
        /// cleared on each Construct.
        /// </summary>
        IReportMemory memory = new ReportMemoryImpl();
        /// <summary>
        /// Keeps the full, unfiltered DTO list from the service. GetReportDTO searches it by the ID
        /// string that is stored in ReportModel.
        /// </summary>
        List<ReportDTO> reportDTOs;
        private int _selected;
        private ContentControl _conditionContent;
        private ContentControl _filterContent;
        private ContentControl _reportContent;

        /// <summary>
        /// Holds only the reports that pass HavePermission, sorted by localized name. IndexSelected
        /// indexes into this list, not into reportDTOs.
        /// </summary>
        private BindableCollection<ReportModel> _listReport;
        private List<AbsConditionTemplate> _listCondition;
        private List<AbsFilterTemplate> _listFilter;

        [ImportingConstructor]
        public InteractiveReportViewModel()
        {
            HasData = false;
            DisplayName = LanguageManager.GetResource("INTERACTIVE");
            IconLogo = "../../images/NavigatorIcon/NewIcon/report_tool.png";
            // Each instance gets its own aggregator, so only the templates created by this view
            // model reach Handle. They receive it through SetCondition and SetFilter.
            aggregator = new EventAggregator();
            aggregator.Subscribe(this);
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        /// <summary>
        /// A null service response leaves ListReport unchanged; Construct has already set it to an
        /// empty collection. Each ReportModel ID is ReportId.ToString(), which GetReportDTO later
        /// compares as a string.
        /// </summary>
        void LoadReportDTOs()
        {
            string jsonContent = CALDAVIOUnityContainer.Current.GetInstance<IReportService>().GetListReports();
            if (jsonContent != null)
            {
                reportDTOs = JsonConvert.DeserializeObject<List<ReportDTO>>(jsonContent);
                /// filter to get permitted reports

                var tempLst = new List<ReportModel>();
                if (reportDTOs != null)
                {
                    // Reports whose code fails HavePermission are left out of the list but stay in
                    // reportDTOs.
                    reportDTOs.Where(x=> HavePermission(x.ReportCode)).Apply(y=>
                    {
                        tempLst.Add(new ReportModel() { ID = y.ReportId.ToString() , Name = LanguageManager.GetResource(y.ReportCode) });
                    });
                }
                ListReport = new BindableCollection<ReportModel>(tempLst.OrderBy(x=> x.Name).ToList());

            }

        }

        /// <summary>
        /// Setting the index snapshots the current state first, then tears down the old templates
        /// and rebuilds the GUI for the new report.
        /// </summary>
        public int IndexSelected
        {
            get
            {
                return _selected;
            }
            set
            {

                // This must run before clearConditionInstant. The snapshot copies the list of
                // references, so nulling and clearing the live list afterwards leaves the saved
                // templates intact.
                memory.SetMemento(createRestorePoint());

                _selected = value;
                clearConditionInstant();
                UpdateGUI();
                NotifyOfPropertyChange(() => IndexSelected);
            }
        }

        public System.Windows.Controls.ContentControl ConditionContent { get { return _conditionContent; } set { _conditionContent = value; NotifyOfPropertyChange(() => ConditionContent); } }
        public System.Windows.Controls.ContentControl FilterContent { get { return _filterContent; } set { _filterContent = value; NotifyOfPropertyChange(() => FilterContent); } }
        public System.Windows.Controls.ContentControl ReportContent { get { return _reportContent; } set { _reportContent = value; NotifyOfPropertyChange(() => ReportContent); } }

        /// <summary>
        /// Builds the condition panel and filter panel for the report at IndexSelected from its
        /// ReportControlDTOs, split by ControlType "condition" or "filter". It then replays any
        /// saved snapshot. An empty report list, an unknown ID or a report with no controls only
        /// clears both panels.
        /// </summary>
        private void UpdateGUI()
        {
            if (ListReport == null || ListReport.Any() == false)
            {
                clearConditionInstant();
                Execute.OnUIThread(() =>
                {
                    if (ConditionContent != null)
                        (ConditionContent as ConditionMasterTemplate).ClearCondition();

                    if (FilterContent != null)
                        (FilterContent as FilterMasterTemplate).ClearCondition();
                });
                return;
            }

            // This assumes IndexSelected is within ListReport. For example, Construct sets it to 0
            // only after the list has loaded.
            ReportDTO item = GetReportDTO(this.ListReport[IndexSelected].ID);
            if (item == null || item.ReportControlDTOs == null || item.ReportControlDTOs.Count == 0)
            {
                clearConditionInstant();
                Execute.OnUIThread(() =>
                {
                    if (ConditionContent != null)
                        (ConditionContent as ConditionMasterTemplate).ClearCondition();

                    if (FilterContent != null)
                        (FilterContent as FilterMasterTemplate).ClearCondition();
                });
                return;
            }
            // Creates the master template once and reuses it for later selections. The cast on the
            // following statement relies on it existing by then.
            if (ConditionContent == null)
                Execute.OnUIThread(() =>
                {
                    ConditionContent = new ConditionMasterTemplate();
                });

            // The returned templates replace ListCondition, which clearConditionInstant emptied in
            // the setter.
            this.ListCondition = (ConditionContent as ConditionMasterTemplate).SetCondition(item.ReportControlDTOs.Where(x => x.ControlType.Equals("condition")).ToList(), aggregator);

            if (FilterContent == null)
                Execute.OnUIThread(() =>
                {
                    FilterContent = new FilterMasterTemplate();
                });

            // When no filter controls exist, the panel is cleared and hidden instead of showing an
            // empty filter area.
            List<ReportControlDTO> filterLst = item.ReportControlDTOs.Where(x => x.ControlType.Equals("filter")).ToList();
            if (filterLst != null && filterLst.Count > 0)
            {
                Execute.OnUIThread(() =>
                {
                    if (ViewPage != null)
                        ViewPage.ShowFilter();
                });
                (FilterContent as FilterMasterTemplate).SetFilter(filterLst, aggregator);
            }
            else
            {
                Execute.OnUIThread(() =>
                {
                    (FilterContent as FilterMasterTemplate).ClearCondition();
                    if (ViewPage != null)
                        ViewPage.HideFilter();
                });
            }
            /*restore state*/

            ReportMemento mController = memory.GetMemento("previousState");
            // The snapshot was taken before the switch, so its conditions and filters are
            // republished for the new templates to pick up. Without a snapshot, FistTime is
            // lowered so that the next selection change can create one.
            if (mController != null)
            {
                this.restoreState(mController);
            }
            else
            {
                FistTime = false;
            }
        }

        /// <summary>
        /// Linear search comparing ReportId.ToString() with the given ID. It returns null when
        /// there is no match.
        /// </summary>
        private ReportDTO GetReportDTO(String id)
        {
            foreach (var item in reportDTOs)
            {
                if (item.ReportId.ToString().Equals(id))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Raises FistTime so that createRestorePoint returns null until UpdateGUI lowers it. The
        /// control itself is created and reset on the UI thread from a worker thread.
        /// </summary>
        private void InitializeDocument()
        {
            IsBusy = System.Windows.Visibility.Visible;

            Logger.Write("View is loaded => init document.", "Report");
            FistTime = true;
            new Thread(new ThreadStart(() =>
            {
                if (SpreadSheetViewer == null)
                    Execute.OnUIThread(() =>
                    {
                        SpreadSheetViewer = new SpreadSheetControl();
                    });

                Logger.Write("Create blank document...", "Report");
                Execute.OnUIThread(() => SpreadSheetViewer.CreateNewDocument());

                Logger.Write("Notify SpreadSheetViewer ...", "Report");
                // Assigned off the UI thread, with an explicit change notification that follows.
                ReportContent = SpreadSheetViewer;

                Logger.Write("Notify SpreadSheetViewer Done ...", "Report");

                NotifyOfPropertyChange(() => ReportContent);
                IsBusy = System.Windows.Visibility.Collapsed;

            })).Start();
        }


        public BindableCollection<ReportModel> ListReport
        {
            get { return _listReport; }
            set { _listReport = value; NotifyOfPropertyChange(() => ListReport); }
        }

        public InteractiveReportView ViewPage { get; set; }

        /// <summary>
        /// Stops with one error dialog listing every empty field before any worker thread starts.
        /// For example, two missing fields named Region and Date are shown as "Region, Date" inside
        /// the MSG_INP_001 text.
        /// </summary>
        public void Submit()
        {
            List<string> emptyFields = ValidateConditions();
            if (emptyFields != null && emptyFields.Any())
            {
                var fieldsStr = string.Join(", ", emptyFields);
                DialogHelper.ShowErrorMessage(
                    string.Format(
                    LanguageManager.GetResource("MSG_INP_001"),
                    fieldsStr
                    ));
                return;
            }

            // The report is generated on a worker thread. IsBusy is shown at the start and
            // collapsed on the no-provider path, after the provider returns, and in the outer
            // catch.
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    /*Disable all control button*/
                    IsBusy = System.Windows.Visibility.Visible;

                    ReportDTO item = GetReportDTO(this.ListReport[IndexSelected].ID);
                    Logger.Write(string.Format("Start submit report - {0} ", item.ReportName), "Report");
                    // The provider is resolved from the DTO and called dynamically, so a missing
                    // ProvideReport signature only fails at run time and is caught below.
                    dynamic provider = InstanceUtils.GetReportProvider(item);

                    if (provider == null)
                    {/*can not load instance*/
                        DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound)
                            );

                        IsBusy = System.Windows.Visibility.Collapsed;
                        return;
                    }

                    Logger.Write("Invoke report from provider", "Report");

                    IWorkbook workbook = new Workbook();
                    // Invariant culture makes the template's numbers and formulas behave the same
                    // under any machine locale.
                    workbook.Options.Culture = CultureInfo.InvariantCulture;

                    string basePath = System.IO.Directory.GetCurrentDirectory();
                    // The template path is relative to the process's current directory, not to the
                    // executable.
                    string path = basePath + "/" + item.OutputTemplatePath;

                    Logger.Write(string.Format("Provider invoke loading and generating << file path: {0}", path), "Report");

                    workbook.LoadDocument(path);

                    // invoke:
                    string refMsg = string.Empty;
                    string requestMsg = string.Empty;
                    // Fills the loaded workbook in place, using the current conditions and
                    // filters. The two out strings report failure: requestMsg is a message key or
                    // text, and refMsg is its argument.
                    dynamic responseObject = provider.ProvideReport(
                        item, this.ListCondition,
                        requestCommand.GET_DATA, BriviRen.Framework.Config.GetInstance.Store.ID, out requestMsg, out refMsg, false, workbook, ListFilters);

                    IsBusy = System.Windows.Visibility.Collapsed;

                    // A non-empty refMsg means failure. requestMsg is first looked up as a
                    // resource key, and the raw text is used when no resource exists.
                    if (!string.IsNullOrEmpty(refMsg))
                    {/*has error*/

                        string msg = LanguageManager.GetResource(requestMsg);
                        if (string.IsNullOrEmpty(msg))
                        {
                            msg = requestMsg;
                        }
                        DialogHelper.ShowErrorMessage(string.Format(msg, refMsg));
                        return;
                    }

                    // Creates the temp folder on the first run. Every submit writes to the same
                    // temp/report.xlsx file.
                    DirectoryInfo dir = new DirectoryInfo(basePath + "/temp");
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                    /* create path for report document. */
                    path = basePath + "/temp/report.xlsx";
                    Logger.Write(string.Format("Provider invoke done >> file path: {0}", path), "Report");

                    try
                    {
                        // The workbook is saved even when responseObject is null, but it is loaded
                        // into the viewer only for a non-null response. A save or load failure is
                        // only logged, with no dialog.
                        workbook.SaveDocument(path);
                        if (responseObject != null)
                        {
                            Execute.OnUIThread(() =>
                            {/*Load document on UI Thread.*/
                                HasData = true;
                                SpreadSheetViewer.LoadDocument(path);
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("{0}\n{1}", ex.Message, ex.InnerException), "Report");
                    }

                }
                catch (Exception exc)
                {
                    // Any other failure, including a provider exception, is logged and reported
                    // with the generic MSG_COM_006 dialog.
                    Logger.Write(exc, "Report");
                    Execute.OnUIThread(() =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource("MSG_COM_006")
                        );
                    });

                    IsBusy = System.Windows.Visibility.Collapsed;
                }
            })).Start();

        }

        /// <summary>
        /// Returns display names of the missing inputs, and an empty list when everything is
        /// filled. A pivot result with no measures adds "Measure" even when the condition is not
        /// required.
        /// </summary>
        private List<string> ValidateConditions()
        {
            List<string> emptyFields = new List<string>();
            foreach (var item in this.ListCondition)
            {
                var result = item.GetResult();
                if (result != null && result.GetType() == typeof(ExcelPivotVO))
                {
                    if ((result as ExcelPivotVO).Measures == null || (result as ExcelPivotVO).Measures.Count() == 0)
                    {
                        emptyFields.Add("Measure");
                    }
                }
                // A condition is flagged only when it is both AutomaticCheck and IsRequired and
                // returns a null result.
                if (item.AutomaticCheck && item.IsRequired && result == null)
                {
                    emptyFields.Add(item.GetName());
                }
            }

            return emptyFields;
        }

        /// <summary>
        /// Publishes on the view model's own aggregator, so only the templates created here react.
        /// </summary>
        public void ClearCondition()
        {
            aggregator.Publish<ClearConditionEvent>(new ClearConditionEvent());
            LogUtil.WriteLog("EventAggregator Publish : ClearConditionEvent", Framework.LogCategory.Report, TraceEventType.Information);

        }

        public void ClearFilter()
        {
            aggregator.Publish<ClearFilterEvent>(new ClearFilterEvent());

        }

        public IEventAggregator aggregator { get; set; }
        /// <summary>
        /// Dispatches on message type. A template message must have AbsConditionTemplate or
        /// AbsFilterTemplate as its exact grandparent type, so neither a direct subclass nor a
        /// deeper one matches. IsBusyEvent toggles the indicator on the UI thread.
        /// </summary>
        public void Handle(object message)
        {
            /*add condition if required*/
            if (message.GetType().BaseType.BaseType == typeof(AbsConditionTemplate))/*condition on page*/
            {
                CheckAndAddCondition(message as AbsConditionTemplate);
            }
            if (message.GetType().BaseType.BaseType == typeof(AbsFilterTemplate))/*condition on page*/
            {
                CheckAndAddFilter(message as AbsFilterTemplate);
            }
            /*Check busy indicator*/
            if (message.GetType() == typeof(IsBusyEvent))
            {
                if ((message as IsBusyEvent).IsBusy)
                {/*set busy*/
                    Execute.OnUIThread(() =>
                    {
                        IsBusy = System.Windows.Visibility.Visible;
                        NotifyOfPropertyChange(() => IsBusy);
                    });
                }
                else
                { /*set free*/
                    Execute.OnUIThread(() =>
                    {
                        IsBusy = System.Windows.Visibility.Collapsed;
                        NotifyOfPropertyChange(() => IsBusy);
                    });
                }
            }
        }

        /// <summary>
        /// Keeps one filter per ID: an existing entry with the same ID is removed before the new
        /// one is appended, so a republished filter moves to the end of the list.
        /// </summary>
        private void CheckAndAddFilter(AbsFilterTemplate message)
        {
            /*remove exits*/
            if (ListFilters.Where(x => x.GetID().Equals(message.GetID())).Count() > 0)
            {
                /*remove old*/
                for (var i = 0; i < ListFilters.Count; i++)
                {
                    // Only the first match is removed. Earlier calls never leave more than one
                    // entry per ID.
                    if (ListFilters[i].GetID().Equals(message.GetID()))
                    {
                        ListFilters.RemoveAt(i);
                        break;
                    }
                }
            }
            ListFilters.Add(message);
        }

        /// <summary>
        /// Works on the list returned by SetCondition, replacing an entry that has the same ID as
        /// the message.
        /// </summary>
        private void CheckAndAddCondition(AbsConditionTemplate message)
        {
            /*remove exist*/
            if (ListCondition.Where(x => x.GetID().Equals(message.GetID())).Count() > 0)
            {
                /*remove old*/
                for (var i = 0; i < ListCondition.Count; i++)
                {
                    // Removes the first entry with a matching ID before the message is appended.
                    if (ListCondition[i].GetID().Equals(message.GetID()))
                    {
                        ListCondition.RemoveAt(i);
                        break;
                    }
                }
                ListCondition.Add(message);
            }
        }

        private List<AbsConditionTemplate> ListCondition
        {
            get { return _listCondition; }
            set { _listCondition = value; NotifyOfPropertyChange(() => ListCondition); }
        }
        private List<AbsFilterTemplate> ListFilters
        {
            get { return _listFilter; }
            set { _listFilter = value; NotifyOfPropertyChange(() => ListFilters); }
        }
        string ReportData { get; set; }
        public SpreadSheetControl SpreadSheetViewer { get; set; }


        public bool HasData { get; set; }

        #region report memento state save report state in description.

        /// <summary>
        /// Returns null when there are no reports, when IndexSelected is out of range, or during
        /// the first load while FistTime is true. The lists are copied as new lists that share the
        /// same template references.
        /// </summary>
        public ReportMemento createRestorePoint()
        {
            ReportMemento memento = null;
            if (ListReport != null && ListReport.Count > IndexSelected && FistTime == false)
            {
                memento = new ReportMemento();
                memento.key = "previousState";
                memento.State.ListCondition = new List<AbsConditionTemplate>(ListCondition);
                memento.State.ListFilter = new List<AbsFilterTemplate>(ListFilters);
            }
            return memento;
        }

        /// <summary>
        /// Replays the saved state as events rather than assigning the lists directly. Templates
        /// subscribed to the aggregator pick up their own entries, and Handle then rebuilds the
        /// lists.
        /// </summary>
        public void restoreState(ReportMemento memento)
        {
            if (memento != null)
            {/*restore condition*/
                // The saved list is copied before iterating, so the memento's list stays untouched
                // while handlers react to the published events.
                List<AbsConditionTemplate> tmpConditions = new List<AbsConditionTemplate>(memento.State.ListCondition);
                foreach (var item in tmpConditions)
                {
                    aggregator.Publish(new ReportConditionStateEvent() { condition = item });
                    LogUtil.WriteLog("EventAggregator Publish : ReportConditionStateEvent " + item.GetType()?.ToString(), Framework.LogCategory.Report, TraceEventType.Information);
                }
                /*restore filter*/
                List<AbsFilterTemplate> tmpFilters = new List<AbsFilterTemplate>(memento.State.ListFilter);
                foreach (var item in tmpFilters)
                {
                    aggregator.Publish(new ReportFilterStateEvent() { filter = item });
                }
            }
        }

        /// <summary>
        /// True from InitializeDocument until UpdateGUI finds no snapshot. While it is true,
        /// selection changes store no restore point.
        /// </summary>
        bool FistTime { get; set; }

        #endregion

        #region This implement for new architect in CALDAVIO 1.1.0
        /// <summary>
        /// Delegates to the one-argument overload, and the argument is not used.
        /// </summary>
        public void Construct()
        {
            Construct(new object());
        }

        /// <summary>
        /// Setting ListReport to null makes the next Construct reload the report list. The clear
        /// events reset the templates that are still subscribed.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
            ListReport = null;
            reportDTOs = null;
            /* binding clear condition and */
            aggregator.Publish<ClearConditionEvent>(new ClearConditionEvent());
            aggregator.Publish<ClearFilterEvent>(new ClearFilterEvent());

            NotifyOfPropertyChange(() => IndexSelected);
            FistTime = false;
        }

        /// <summary>
        /// Unsubscribes each template before dropping it, so discarded templates stop receiving
        /// aggregator events. It does nothing when the list is null or empty.
        /// </summary>
        private void clearConditionInstant()
        {
            if (ListCondition != null && ListCondition.Any())
            {
                for (int i = 0; i < ListCondition.Count; i++)
                {
                    ListCondition[i].UnSubscribeAggregator();
                    ListCondition[i] = null;
                }
                this.ListCondition.Clear();
            }
        }

        public string GetName()
        {
            return DisplayName;
        }

        //Interface IGenericInterface 
        public void Construct(object param)
        {
            // Both lists are replaced on every call, which drops any templates collected earlier.
            ListCondition = new List<AbsConditionTemplate>();
            ListFilters = new List<AbsFilterTemplate>();
            if (reportDTOs == null)
            {
                reportDTOs = new List<BriviRen.Transformer.Report.DTO.ReportDTO>();
            }
            if (ListReport == null)
            {
                // The reports load off the UI thread. IndexSelected = 0 is set only after loading,
                // so UpdateGUI sees the filled list.
                Thread loadReports = new Thread(new ThreadStart(() =>
                {
                    ListReport = new BindableCollection<ReportModel>();
                    LoadReportDTOs();
                    IndexSelected = 0;
                }));
                loadReports.Start();
            }
            // Clearing happens right after the loader thread starts, and the loader's selection
            // change may also write to memory. While FistTime is true, that write carries a null
            // snapshot.
            memory.Clear();

            // Runs on every Construct, so the viewer is reset to a blank document each time the
            // tab is constructed.
            InitializeDocument();
        }

        #endregion

        public void SetType(int type)
        {
        }

        /// <summary>
        /// Only the parameterless and single-object overloads are supported, and this overload
        /// always throws.
        /// </summary>
        public void Construct(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
