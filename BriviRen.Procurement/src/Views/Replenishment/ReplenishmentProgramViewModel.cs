/*
 * Edits one replenishment program: its name, brand, status, replenish text, a tree of variance
 * rows per counter, and the schedules that run it. Construct keeps the program in dto and fills
 * the screen on a worker thread. SetItems rebuilds ListVariance and the tree from a list of items
 * and hands the same ListVariance to every schedule. BuildProgram checks the screen and collects
 * it into a new program, which Save, Preview and each schedule's run button send to the data
 * service from a worker thread. isEdit must be set before Construct: it chooses the title, whether
 * dto.ID is sent, and whether SaveAsync adds or updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using Omu.ValueInjecter;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPurchaseService;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Add, edit and copy screen of a replenishment program: a brand, the variances that match it
    /// per counter (shown as a tree under the nationwide and regional nodes), the ratio of each
    /// special variance per counter, and the schedules that run the program.
    /// </summary>
    [Export(typeof(IReplenishmentProgram))]
    public class ReplenishmentProgramViewModel : MDITabViewBase<IPurchaseService>, IReplenishmentProgram, IGenericInterface
    {
        /// <summary>
        /// Language key of the add or edit title; TemplateType, TaskToolbar and DisplayName all
        /// follow it, and ConstructAsync resets it from isEdit.
        /// </summary>
        private string action = LanguageKeys.ReplenishmentProgram_A;
        /// <summary>
        /// The program being shown; null after ClearAllData until Construct runs again. Its ID is
        /// only sent to the server when isEdit is true.
        /// </summary>
        private ReplenishmentProgramVO dto;
        private string _name;
        private counterBrandVO _selectedBrand;
        /// <summary>
        /// Holds the display status constant, not the stored one; ConstructAsync maps the stored
        /// value to it and BuildProgram maps it back.
        /// </summary>
        private string _selectedStatus = Constants.STATUS_ACTIVEC;
        private string _replenishInfo;
        private BindableCollection<VarianceProgramItemVO> _listItem;
        /// <summary>
        /// Starts empty, and ClearAllData puts back an empty one, so RefreshRational and the
        /// schedule lookup in ConstructAsync can enumerate it before any items are set.
        /// </summary>
        private BindableCollection<Item> _listVariance = new BindableCollection<Item>();
        /// <summary>
        /// Starts empty, and ClearAllData restores an empty one, because SetItems loops over it on
        /// every reload.
        /// </summary>
        private BindableCollection<ReplenishmentScheduleVO> _schedules = new BindableCollection<ReplenishmentScheduleVO>();
        private ReplenishmentScheduleVO _selectedSchedule;

        public ReplenishmentProgramViewModel()
        {
            // Starts with the add title; ConstructAsync switches it to the edit title when isEdit
            // is true.
            DisplayName = LanguageManager.GetResource(LanguageKeys.ReplenishmentProgram_A);
        }

        #region Bindings
        /// <summary>
        /// TemplateType and TaskToolbar both return action, so ConstructAsync raises a change for
        /// both after setting it.
        /// </summary>
        public string TemplateType
        {
            get { return action; }
        }

        public string TaskToolbar
        {
            get { return action; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// ConstructAsync finds the program's brand in this list by its code.
        /// </summary>
        public BindableCollection<counterBrandVO> Brands
        {
            get { return MasterData.Brands; }
        }

        public counterBrandVO SelectedBrand
        {
            get { return _selectedBrand; }
            set
            {
                _selectedBrand = value;
                NotifyOfPropertyChange(() => SelectedBrand);
            }
        }

        public BindableCollection<string> StatusList
        {
            get { return MasterData.Status; }
        }

        public string SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        public string ReplenishInfo
        {
            get { return _replenishInfo; }
            set
            {
                _replenishInfo = value;
                NotifyOfPropertyChange(() => ReplenishInfo);
            }
        }

        /// <summary>
        /// Rows of the program tree: the nationwide and regional nodes, one node per counter and,
        /// below each counter, one row per variance that applies to it.
        /// </summary>
        public BindableCollection<VarianceProgramItemVO> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// The variances of the program, offered to the schedules: ItemCode is the variance id and
        /// Array the counters it covers.
        /// </summary>
        public BindableCollection<Item> ListVariance
        {
            get { return _listVariance; }
            set
            {
                _listVariance = value;
                NotifyOfPropertyChange(() => ListVariance);
            }
        }

        public BindableCollection<ReplenishmentScheduleVO> Schedules
        {
            get { return _schedules; }
            set
            {
                _schedules = value;
                NotifyOfPropertyChange(() => Schedules);
            }
        }

        public ReplenishmentScheduleVO SelectedSchedule
        {
            get { return _selectedSchedule; }
            set
            {
                _selectedSchedule = value;
                NotifyOfPropertyChange(() => SelectedSchedule);
            }
        }

        public BindableCollection<string> Periods
        {
            get { return BriviRen.Common.MasterData.Periods; }
        }

        public BindableCollection<int> Hours
        {
            get { return BriviRen.Common.MasterData.Hours; }
        }

        public BindableCollection<int> Minutes
        {
            get { return BriviRen.Common.MasterData.Minutes; }
        }

        public BindableCollection<string> VarianceTypes
        {
            get { return BriviRen.Common.MasterData.VarianceTypes; }
        }
        #endregion

        #region IReplenishmentProgram
        /// <summary>
        /// Set to true by Construct and to false by ClearAllData. ViewLoad only builds an empty
        /// program while it is false, and BrandChanged does nothing while it is false.
        /// </summary>
        public bool HasData { get; set; }

        /// <summary>
        /// Chooses between update and add in SaveAsync and whether dto.ID is kept; when false, a
        /// loaded program is saved as a new one.
        /// </summary>
        public bool isEdit { get; set; }

        public event ViewActived ViewActivedSuccess;

        public event RefreshAfterEdit EditSuccess;

        /// <summary>
        /// Opens the screen on an empty program.
        /// </summary>
        public void Construct()
        {
            Construct(new ReplenishmentProgramVO());
        }

        /// <summary>
        /// Shows the given program; with isEdit false it is saved as a new one, which is how a
        /// program is copied. The data is loaded on a worker thread.
        /// </summary>
        public void Construct(object param)
        {
            // Any argument that is not a ReplenishmentProgramVO, null included, gives an empty
            // program.
            dto = param as ReplenishmentProgramVO ?? new ReplenishmentProgramVO();
            HasData = true;
            // Returns at once; ConstructAsync sets the bound properties from the worker thread and
            // shows the busy state meanwhile.
            new Thread(() => ConstructAsync()).Start();
        }

        /// <summary>
        /// The program is opened with no argument or with one; a call with several builds
        /// nothing, as on the other procurement screens.
        /// </summary>
        public void Construct(params object[] param)
        {
        }

        /// <summary>
        /// Resets the screen for reuse; the handlers of the previous caller are dropped, because
        /// each caller subscribes again after this.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
            isEdit = false;
            dto = null;
            EditSuccess = null;
            Name = null;
            SelectedBrand = null;
            // Back to the same active default as the field initializer.
            SelectedStatus = Constants.STATUS_ACTIVEC;
            ReplenishInfo = null;
            // Left null, while ListVariance and Schedules get empty collections; GetProgramItems
            // returns an empty list for a null tree.
            ListItem = null;
            ListVariance = new BindableCollection<Item>();
            Schedules = new BindableCollection<ReplenishmentScheduleVO>();
            SelectedSchedule = null;
        }

        public string GetName()
        {
            // Gives an empty string rather than null while no name is set.
            return Name ?? string.Empty;
        }

        public void SetType(int type)
        {
        }
        #endregion

        #region Life cycle
        public void ViewLoad(object obj)
        {
            // ViewPage stays null for any other object, and SetItems then skips expanding the
            // tree.
            ViewPage = obj as ReplenishmentProgramView;
            // If no one called Construct before the view loaded, the screen opens as a new empty
            // program.
            if (!HasData)
            {
                Construct();
            }
            if (ViewActivedSuccess != null)
            {
                ViewActivedSuccess(this);
            }
        }

        /// <summary>
        /// Fills the screen from dto. A program without saved items takes the variances that
        /// currently match its brand.
        /// </summary>
        private void ConstructAsync()
        {
            BusyChange(true);
            // isEdit is read here on the worker thread, so it has to be set before Construct
            // starts it.
            action = isEdit ? LanguageKeys.ReplenishmentProgram_E : LanguageKeys.ReplenishmentProgram_A;
            DisplayName = LanguageManager.GetResource(action);
            NotifyOfPropertyChange(() => TemplateType);
            NotifyOfPropertyChange(() => TaskToolbar);

            Name = dto.Name;
            // Any stored status other than STATUS_ACTIVE, null included, shows as deactivated.
            SelectedStatus = dto.Status == Constants.STATUS_ACTIVE ? Constants.STATUS_ACTIVEC : Constants.STATUS_DEACTIVEC;
            // Null when the program has no brand code, the brand list is null or no brand has that
            // code; a null brand also skips the server lookup below.
            SelectedBrand = !string.IsNullOrEmpty(dto.BrandCode) && Brands != null
                ? Brands.FirstOrDefault(x => dto.BrandCode.Equals(x.Code))
                : null;
            ReplenishInfo = dto.Content != null ? dto.Content.replenishInfo : null;

            try
            {
                // Saved items win; the server is only asked for matching variances when none were
                // saved and a brand was found.
                List<VarianceProgramItemVO> items = dto.Content != null ? dto.Content.items : null;
                if ((items == null || !items.Any()) && SelectedBrand != null)
                {
                    items = GetMatchedItems();
                }
                SetItems(items);

                var schedules = new BindableCollection<ReplenishmentScheduleVO>();
                if (dto.Content != null && dto.Content.info != null)
                {
                    // Each saved schedule gets the current variance list and one run handler
                    // before it is shown.
                    foreach (var schedule in dto.Content.info)
                    {
                        AttachSchedule(schedule);
                        if (schedule.varianceIds != null)
                        {
                            // The saved varianceIds become chosen entries by parsing ItemCode,
                            // which BuildVarianceList fills from the numeric id, so "7" maps back
                            // to 7. Ids that no longer appear in ListVariance are not selected.
                            schedule.SelectedVariance = ListVariance.Where(x => schedule.varianceIds.Contains(long.Parse(x.ItemCode))).ToList();
                        }
                        schedules.Add(schedule);
                    }
                }
                Schedules = schedules;
                SelectedSchedule = schedules.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // On failure the screen keeps whatever was set before the exception; the busy
                // state is still cleared below.
                logWriter.Write(ex, "Procurement");
            }
            BusyChange(false);
        }

        public ReplenishmentProgramView ViewPage { get; set; }

        private void BusyChange(bool isVisible)
        {
            IsBusy = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion

        #region Variances
        /// <summary>
        /// Reloads the variances when another brand is chosen.
        /// </summary>
        public void BrandChanged()
        {
            // Before Construct or after ClearAllData, a brand change asks the server for nothing.
            if (SelectedBrand == null || !HasData)
            {
                return;
            }
            new Thread(() =>
            {
                BusyChange(true);
                try
                {
                    SetItems(GetMatchedItems());
                }
                catch (Exception ex)
                {
                    logWriter.Write(ex, "Procurement");
                }
                BusyChange(false);
            }).Start();
        }

        /// <summary>
        /// Asks the server again for the ratio of every variance of the program per counter.
        /// </summary>
        public void RefreshRational()
        {
            if (SelectedBrand == null)
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_INP_001"), "Brand"));
                return;
            }
            // 0 stands for a new program or a copy; only an edited program with an ID sends it.
            long programId = isEdit && dto != null && dto.ID.HasValue ? dto.ID.Value : 0;
            // The ids and the brand are read on the calling thread before the worker thread
            // starts.
            long[] varianceIds = ListVariance.Select(x => long.Parse(x.ItemCode)).ToArray();
            string brandCode = SelectedBrand.Code;
            new Thread(() =>
            {
                BusyChange(true);
                try
                {
                    ppItemVO[] vos = dataService.refreshRational(programId, brandCode, varianceIds);
                    // The server's answer replaces the tree and the variance list as a whole.
                    SetItems(Transform(vos));
                }
                catch (Exception ex)
                {
                    logWriter.Write(ex, "Procurement");
                }
                BusyChange(false);
            }).Start();
        }

        private List<VarianceProgramItemVO> GetMatchedItems()
        {
            // A new program or a copy sends no id.
            long? programId = isEdit && dto != null ? dto.ID : null;
            return Transform(dataService.getMatchedVariances(SelectedBrand.Code, programId));
        }

        private static List<VarianceProgramItemVO> Transform(ppItemVO[] vos)
        {
            // A null answer gives an empty list, so SetItems shows only the root nodes.
            if (vos == null)
            {
                return new List<VarianceProgramItemVO>();
            }
            // Entries that the transform turns into null are dropped.
            return vos.Select(x => ObjectTransformManager<GenericTransformManager>.Instance.Transform(x))
                      .Where(x => x != null)
                      .ToList();
        }

        /// <summary>
        /// Builds the variance list from the items (one entry per variance with the counters it
        /// covers), then the tree: the fixed nationwide and regional nodes followed by the counter
        /// and variance rows that ProcurementUtils.Paging makes of the items.
        /// </summary>
        private void SetItems(List<VarianceProgramItemVO> items)
        {
            // A null list is treated as empty, so the root nodes still show.
            items = items ?? new List<VarianceProgramItemVO>();
            ListVariance = BuildVarianceList(items);

            // The fixed root nodes come first and the counter and variance rows follow them.
            var tree = MasterData.GetVarianceProgramRootData();
            tree.AddRange(ProcurementUtils.Paging(items));
            ListItem = new BindableCollection<VarianceProgramItemVO>(tree);

            // Every schedule is given the new list so its choices come from the current variances;
            // SelectedVariance is not rebuilt here.
            foreach (var schedule in Schedules)
            {
                schedule.ListVariance = ListVariance;
            }
            if (ViewPage != null)
            {
                // SetItems runs on worker threads, so expanding the tree is sent to the UI thread.
                Execute.OnUIThread(() => ViewPage.treeListView1.ExpandAllNodes());
            }
        }

        /// <summary>
        /// One entry per variance id, in the order the variances first appear; Array holds the
        /// distinct counters the variance applies to.
        /// </summary>
        public static BindableCollection<Item> BuildVarianceList(IEnumerable<VarianceProgramItemVO> items)
        {
            // Rows without a varianceID are left out, and the name comes from the first row.
            // Example: rows (5, A), (5, B), (5, A), (6, C) give "5" with counters A and B, then
            // "6" with C.
            var list = items.Where(x => x.varianceID.HasValue)
                            .GroupBy(x => x.varianceID.Value)
                            .Select(g => new Item
                            {
                                ItemCode = g.Key.ToString(),
                                ItemName = g.First().Name,
                                Array = g.Select(x => x.counterCode).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToArray()
                            });
            return new BindableCollection<Item>(list);
        }

        /// <summary>
        /// The variance rows of the tree with their counter put back: Paging leaves a variance row
        /// without counter and hangs it under its counter row.
        /// </summary>
        public static List<VarianceProgramItemVO> GetProgramItems(IEnumerable<VarianceProgramItemVO> tree)
        {
            var result = new List<VarianceProgramItemVO>();
            if (tree == null)
            {
                return result;
            }
            var nodes = tree.ToList();
            var rootIds = MasterData.RootID;
            // A node counts as a variance row when its parent is neither 0 nor a root id; its
            // counter is found by matching ParentID to ID among all nodes.
            foreach (var node in nodes.Where(x => x.ParentID != 0 && !rootIds.Contains(x.ParentID)))
            {
                var counter = nodes.FirstOrDefault(x => x.ID == node.ParentID);
                if (counter == null)
                {
                    // A variance row whose parent is not in the tree is skipped.
                    continue;
                }
                // A copy is made with InjectFrom, so the row in the tree is not changed.
                var item = new VarianceProgramItemVO();
                item.InjectFrom(node);
                item.counterCode = counter.counterCode;
                item.counterName = counter.counterName;
                item.regionCode = counter.regionCode;
                item.regionName = counter.regionName;
                result.Add(item);
            }
            return result;
        }
        #endregion

        #region Schedules
        /// <summary>
        /// The new schedule gets the current variances and the run handler, then becomes the
        /// selected one.
        /// </summary>
        public void AddSchedule()
        {
            var schedule = new ReplenishmentScheduleVO();
            AttachSchedule(schedule);
            Schedules.Add(schedule);
            SelectedSchedule = schedule;
        }

        public void RemoveSchedule()
        {
            if (SelectedSchedule != null)
            {
                // The handler is removed so a removed schedule no longer runs the program.
                SelectedSchedule.RunImmediatelyEvent -= RunSchedule;
                Schedules.Remove(SelectedSchedule);
                SelectedSchedule = Schedules.FirstOrDefault();
            }
        }

        private void AttachSchedule(ReplenishmentScheduleVO schedule)
        {
            schedule.ListVariance = ListVariance;
            // Removing before adding leaves exactly one handler even when a schedule is attached
            // again, so one click runs once.
            schedule.RunImmediatelyEvent -= RunSchedule;
            schedule.RunImmediatelyEvent += RunSchedule;
        }

        /// <summary>
        /// Runs the program now with the one schedule whose run button was pressed.
        /// </summary>
        private void RunSchedule(object sender)
        {
            // BuildProgram checks the whole screen; if a check fails its message shows and nothing
            // is sent.
            var schedule = sender as ReplenishmentScheduleVO;
            var vo = BuildProgram();
            if (schedule == null || vo == null)
            {
                return;
            }
            // Only the pressed schedule goes with the program.
            vo.Content.info = new List<ReplenishmentScheduleVO> { schedule };
            new Thread(() =>
            {
                // Uses the schedule's own busy state, not the screen's, so other schedules stay
                // usable.
                schedule.BusyChange(true);
                try
                {
                    dataService.runReplenishmentProgram(ObjectTransformManager<GenericTransformManager>.Instance.TransformBack(vo));
                    schedule.BusyChange(false);
                    // The success message shows only after the call returns without an exception.
                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                }
                catch (Exception ex)
                {
                    schedule.BusyChange(false);
                    logWriter.Write(ex, "Procurement");
                }
            }).Start();
        }
        #endregion

        #region Save and preview
        /// <summary>
        /// Collects the screen into a program, or shows what is missing and returns null: a name,
        /// a brand, and schedules whose chosen variances do not cover the same counter twice.
        /// </summary>
        private ReplenishmentProgramVO BuildProgram()
        {
            if (string.IsNullOrEmpty(Name))
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_INP_001"), "Program Name"));
                return null;
            }
            if (SelectedBrand == null)
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("MSG_INP_001"), "Brand"));
                return null;
            }
            // Any schedule whose Validate returns true stops the collection with the message about
            // two variances sharing a counter.
            if (Schedules.Any(x => x.Validate()))
            {
                DialogHelper.ShowErrorMessage("Two variances of one schedule apply to the same counter.");
                return null;
            }

            // Items are read from the tree with their counter and region put back.
            var items = GetProgramItems(ListItem);
            var vo = new ReplenishmentProgramVO();
            // A copy or a new program carries no ID.
            vo.ID = isEdit && dto != null ? dto.ID : null;
            vo.Name = Name;
            vo.BrandCode = SelectedBrand.Code;
            vo.BrandName = SelectedBrand.Name;
            // Any display status other than the active one is stored as deactivated.
            vo.Status = Constants.STATUS_ACTIVEC.Equals(SelectedStatus) ? Constants.STATUS_ACTIVE : Constants.STATUS_DEACTIVE;
            vo.Content = new ReplenishmentContentVO
            {
                items = items,
                info = Schedules.ToList(),
                replenishInfo = ReplenishInfo
            };
            // One ratio record per program item, carrying the program ID, which is null for a new
            // program.
            vo.rationalVOs = items.Select(x => new RationalVO
            {
                counterCode = x.counterCode,
                prelenishProgramId = vo.ID,
                varianceId = x.varianceID,
                rational = x.rational
            }).ToList();
            return vo;
        }

        public void Save()
        {
            var vo = BuildProgram();
            if (vo == null)
            {
                return;
            }
            // Checks and collection run on the calling thread; only the server call runs on the
            // worker thread.
            new Thread(() => SaveAsync(vo)).Start();
        }

        /// <summary>
        /// Adds or updates the program; on success the caller hears of the saved program through
        /// EditSuccess and the tab closes.
        /// </summary>
        private void SaveAsync(ReplenishmentProgramVO vo)
        {
            BusyChange(true);
            try
            {
                var wsVO = ObjectTransformManager<GenericTransformManager>.Instance.TransformBack(vo);
                if (isEdit)
                {
                    dataService.updateReplenishmentProgram(wsVO);
                }
                else
                {
                    // The new ID is kept in vo so EditSuccess hands the caller the saved program
                    // with its ID.
                    vo.ID = dataService.addReplenishmentProgram(wsVO);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Procurement");
                // On failure the tab stays open with its data, and neither EditSuccess nor
                // TryClose runs.
                BusyChange(false);
                DialogHelper.ShowErrorMessage("Can not save replenishment program");
                return;
            }
            BusyChange(false);
            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
            if (EditSuccess != null)
            {
                EditSuccess(vo, EventArgs.Empty);
            }
            // The tab closes only after the EditSuccess handlers have run.
            TryClose();
        }

        /// <summary>
        /// Asks the server what the program would order now and opens the result on the purchase
        /// planning screen.
        /// </summary>
        public void Preview()
        {
            var vo = BuildProgram();
            if (vo == null)
            {
                return;
            }
            new Thread(() =>
            {
                BusyChange(true);
                // Stays null when the call throws or returns null; both cases show the same
                // not-found message.
                poPlanningVO plan = null;
                try
                {
                    plan = dataService.previewReplenishmentProgram(ObjectTransformManager<GenericTransformManager>.Instance.TransformBack(vo));
                }
                catch (Exception ex)
                {
                    logWriter.Write(ex, "Procurement");
                }
                BusyChange(false);
                if (plan == null)
                {
                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
                    return;
                }
                // The planning screen is prepared and activated on the UI thread.
                Execute.OnUIThread(() =>
                {
                    var screen = IoC.Get<IPurchasingPlanning>();
                    if (screen != null)
                    {
                        // The planning screen is cleared first so the previous plan does not mix
                        // with this one.
                        screen.ClearAllData();
                        screen.Construct(ObjectTransformManager<GenericTransformManager>.Instance.TransformPPFull(plan));
                        MainView.ActivateItem(screen as IScreen);
                    }
                });
            }).Start();
        }
        #endregion
    }
}
