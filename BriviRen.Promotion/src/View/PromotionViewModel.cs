using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Caliburn.Micro;
using BriviRen.Common.FileUtils;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Services;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PromotionServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPromotionService;
using MivoLix;
using dataFile = BriviRen.WSProxy.WcfPromotionService.dataFile;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace BriviRen.Promotion.View
{
    /// <summary>
    /// The promotion screen (cart promotion; the special, CRM and pharmacy screens derive from it):
    /// it shows a promotion rule with its general data, condition tree, bonuses, counters,
    /// attachments and allocation workbook, saves it to the server, and submits it for approval.
    /// The shell opens it through IPromotionView (Open_AddCartPromotion), the promotion lists open
    /// it to copy or edit a rule, and the pending-task list opens it on a rule to approve.
    /// </summary>
    [Export(typeof(IPromotionView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PromotionViewModel : MDITabViewBase<IPromotionService>, IPromotionView
    {
        #region Fields

        /// <summary>
        /// The rule on screen. A new rule is a fresh PromotionVO (open, auto-applied, available from
        /// now), an edited or copied one comes from the list or the pending-task list.
        /// </summary>
        private PromotionVO _promotion;
        private string _promotionName;
        private DateTime _avaiableFrom;
        private DateTime _avaiableTill;
        private int _priority;
        protected bool _isAutoApplied = true;
        private bool _stopOtherRule;
        private bool _doNotAppliedEarningPoint;
        private string _note;
        private Add_Group _conditions;
        private BindableCollection<BonusBase> _bonuses;
        private BonusBase _selectedBonus;
        private BindableCollection<ItemVO> _bonusList;
        private string _selectedBonusType;
        private BindableCollection<attachmentVO> _attachments;
        private BindableCollection<inventoryVO> _inventoriesList;
        private IList _selectedInventories;
        private BindableCollection<categoryVO> _schemeGroupList;
        private categoryVO _selectedSchemeGroups;
        private BindableCollection<itemClassVO> _pBrandList;
        private itemClassVO _selectedPBrand;
        private IList _selectedPharmacy;
        private bool _canViewListPromotion;
        private bool _canPushlishPromotion;
        private bool _canUnPushlishPromotion;
        private string _task;

        /// <summary>
        /// The allocation workbook shown on the allocation tab; it is read back and uploaded with
        /// the rule when the rule is saved.
        /// </summary>
        private string _allocatedFile;

        #endregion

        public PromotionViewModel()
        {
            _bonuses = new BindableCollection<BonusBase>();
            _attachments = new BindableCollection<attachmentVO>();
            _conditions = NewConditionTree();
        }

        #region IPromotionView

        /// <summary>
        /// The rule type that the screen creates and saves (BriviRen.Framework.PromotionType as a
        /// number): 0 cart promotion, 1 CRM, 2 special, 3 pharmacy, 4 pharmacy CRM.
        /// </summary>
        public int type { get; set; }

        public bool isEdit { get; set; }

        public bool HasData { get; set; }

        /// <summary>
        /// Raised after the rule was saved, so a list that opened the screen searches again.
        /// </summary>
        public event RefreshAfterEdit OnSuccess;

        /// <summary>
        /// Raised when the screen's view is shown, so an opener can load the allocation workbook
        /// into it (updatePromotionAllocated).
        /// </summary>
        public event ViewActived OnViewActivedSuccess;

        /// <summary>
        /// Shows a promotion: a PromotionVO or a promotionRuleVO opens that rule, anything else a new
        /// one of the given type.
        /// </summary>
        public void ConstructPromotion(object promotion, int type = 0, bool isEdit = false)
        {
            this.type = type;
            this.isEdit = isEdit;
            ConstructAsync(ToPromotionVO(promotion));
        }

        #endregion

        #region IGenericInterface

        /// <summary>
        /// A new rule of the screen's type.
        /// </summary>
        public void Construct()
        {
            isEdit = false;
            ConstructAsync(new PromotionVO { Type = type });
        }

        /// <summary>
        /// The lists call this with the rule to copy (ID 0) or to edit (its ID).
        /// </summary>
        public void Construct(object param)
        {
            PromotionVO vo = ToPromotionVO(param);
            isEdit = vo.ID > 0;
            ConstructAsync(vo);
        }

        /// <summary>
        /// The pending-task list calls this with the promotionRuleVO to approve.
        /// </summary>
        public void Construct(params object[] param)
        {
            if (param != null && param.Length > 0)
            {
                Construct(param[0]);
            }
            else
            {
                Construct();
            }
        }

        /// <summary>
        /// An open screen is given another rule to show (pending-task list).
        /// </summary>
        public void ReloadView(params object[] param)
        {
            ClearAllData();
            Construct(param);
        }

        public void ClearAllData()
        {
            HasData = false;
            _allocatedFile = null;
        }

        public string GetName()
        {
            return PromotionName ?? string.Empty;
        }

        public void SetType(int type)
        {
            this.type = type;
            if (_promotion != null && !isEdit)
            {
                _promotion.Type = type;
            }
            NotifyOfPropertyChange(() => PromotionType0);
        }

        #endregion

        #region Construct

        /// <summary>
        /// Puts the rule on screen and loads the lists the screen chooses from. The derived screens
        /// set their type before and their titles and rights after this.
        /// </summary>
        public virtual void ConstructAsync(object obj)
        {
            PromotionVO vo = ToPromotionVO(obj);
            if (!isEdit)
            {
                // A new rule or a copy takes the screen's type.
                vo.Type = type;
            }
            else
            {
                type = vo.Type;
            }
            _promotion = vo;

            PromotionID = vo.ID;
            PromotionCode = vo.Code;
            PromotionName = vo.Name;
            AvaiableFrom = vo.AvaiableFrom;
            AvaiableTill = vo.AvaiableTill;
            Priority = vo.Priority;
            AutoApplied = vo.AutoApplied;
            StopOtherRule = vo.StopOtherRule;
            DoNotAppliedEarningPoint = vo.DoNotAppliedEarningPoint;
            Note = vo.Note;
            Conditions = (vo.Conditions as Add_Group) ?? NewConditionTree();
            SetParents(Conditions);
            Bonuses = new BindableCollection<BonusBase>(vo.Bonuses ?? new List<BonusBase>());
            Attachments = new BindableCollection<attachmentVO>(vo.attachments ?? new attachmentVO[0]);
            _allocatedFile = null;

            DisplayName = LanguageManager.GetResource(isEdit ? LanguageKeys.EDIT_PROMOTION : LanguageKeys.PROMOTION);
            Task = "AddPromotionProgram";
            CanViewListPromotion = HavePermission(ListOperationName_New.V_Promotion_L);
            CanPushlishPromotion = HavePermission(ListOperationName_New.P_Promotion);
            CanUnPushlishPromotion = HavePermission(ListOperationName_New.UNP_Promotion);

            LoadCounters(vo);
            LoadBonusList();
            HasData = true;
            NotifyOfPropertyChange(() => PromotionType0);
            NotifyOfPropertyChange(() => StatusName);
        }

        /// <summary>
        /// The retail counters (inventories of type 1 on the terminal's channel) with the rule's
        /// counters selected.
        /// </summary>
        private void LoadCounters(PromotionVO vo)
        {
            try
            {
                var inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                var inventories = inventoryService.searchInventory(new inventorySCO()
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    channel = Config.GetInstance.Terminal.Channel,
                    inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO()
                    {
                        eq = 1d,
                        eqSpecified = true
                    }
                });
                if (inventories != null)
                {
                    InventoriesList = new BindableCollection<inventoryVO>(inventories);
                    if (vo.CounterCode != null)
                    {
                        SelectedInventories = new List<object>(inventories.Where(x => vo.CounterCode.Contains(x.Code)));
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.ServerDisconnect));
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Promotion");
            }
        }

        /// <summary>
        /// The rewards a rule of the screen's type can give, listed as Add_Condition lists the
        /// conditions: a counter reads its BONUS_CATEGORY types whose note is the type, any other
        /// terminal asks the master data service.
        /// </summary>
        private void LoadBonusList()
        {
            typeVO[] types = null;
            try
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    types = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().SearchType(CategoryConstant.BONUS_CATEGORY, false)
                        .Where(x => x.delete_flag == false && x.note == type.ToString())
                        .Select(x => new typeVO { code = x.type_code, name = x.type_name })
                        .ToArray();
                }
                else
                {
                    types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetPromotionBonusByType(type);
                }
            }
            catch (EndpointNotFoundException)
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.ServerDisconnect));
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Promotion");
            }
            BonusList = new BindableCollection<ItemVO>((types ?? new typeVO[0]).Select(x => new ItemVO { code = x.code, name = x.name }));
        }

        private static PromotionVO ToPromotionVO(object obj)
        {
            PromotionVO vo = obj as PromotionVO;
            if (vo == null)
            {
                promotionRuleVO rule = obj as promotionRuleVO;
                if (rule != null)
                {
                    vo = PromotionVO.ConvertToDTO(rule);
                    vo.ID = rule.promotionRuleId;
                }
            }
            return vo ?? new PromotionVO();
        }

        private static Add_Group NewConditionTree()
        {
            // All of the conditions must hold (see PromotionUtils.ParseTreeInfo).
            return new Add_Group { Condition = "True", Suffix = "All" };
        }

        /// <summary>
        /// Parent is not stored with the rule, so the tree is linked again after loading.
        /// </summary>
        private static void SetParents(ConditionBase node)
        {
            foreach (ConditionBase child in node.Childs)
            {
                child.Parent = node;
                SetParents(child);
            }
        }

        #endregion

        #region Properties

        public long PromotionID { get; set; }

        public string PromotionCode { get; set; }

        public string PromotionName
        {
            get { return _promotionName; }
            set
            {
                _promotionName = value;
                NotifyOfPropertyChange(() => PromotionName);
            }
        }

        public string StatusName
        {
            get { return _promotion != null ? _promotion.StatusName : null; }
        }

        public DateTime AvaiableFrom
        {
            get { return _avaiableFrom; }
            set
            {
                _avaiableFrom = value;
                NotifyOfPropertyChange(() => AvaiableFrom);
                NotifyOfPropertyChange(() => AvaiableFromDate);
                NotifyOfPropertyChange(() => AvaiableFromTime);
            }
        }

        /// <summary>
        /// Date of AvaiableFrom (the date box); its time of day stays.
        /// </summary>
        public DateTime AvaiableFromDate
        {
            get { return _avaiableFrom.Date; }
            set { AvaiableFrom = value.Date + _avaiableFrom.TimeOfDay; }
        }

        /// <summary>
        /// Time of day of AvaiableFrom (the time picker); its date stays.
        /// </summary>
        public TimeSpan AvaiableFromTime
        {
            get { return _avaiableFrom.TimeOfDay; }
            set { AvaiableFrom = _avaiableFrom.Date + value; }
        }

        public DateTime AvaiableTill
        {
            get { return _avaiableTill; }
            set
            {
                _avaiableTill = value;
                NotifyOfPropertyChange(() => AvaiableTill);
                NotifyOfPropertyChange(() => AvaiableTillDate);
                NotifyOfPropertyChange(() => AvaiableTillTime);
            }
        }

        public DateTime AvaiableTillDate
        {
            get { return _avaiableTill.Date; }
            set { AvaiableTill = value.Date + _avaiableTill.TimeOfDay; }
        }

        public TimeSpan AvaiableTillTime
        {
            get { return _avaiableTill.TimeOfDay; }
            set { AvaiableTill = _avaiableTill.Date + value; }
        }

        public int Priority
        {
            get { return _priority; }
            set
            {
                _priority = value;
                NotifyOfPropertyChange(() => Priority);
            }
        }

        public bool AutoApplied
        {
            get { return _isAutoApplied; }
            set
            {
                _isAutoApplied = value;
                NotifyOfPropertyChange(() => AutoApplied);
            }
        }

        public bool StopOtherRule
        {
            get { return _stopOtherRule; }
            set
            {
                _stopOtherRule = value;
                NotifyOfPropertyChange(() => StopOtherRule);
            }
        }

        public bool DoNotAppliedEarningPoint
        {
            get { return _doNotAppliedEarningPoint; }
            set
            {
                _doNotAppliedEarningPoint = value;
                NotifyOfPropertyChange(() => DoNotAppliedEarningPoint);
            }
        }

        public string Note
        {
            get { return _note; }
            set
            {
                _note = value;
                NotifyOfPropertyChange(() => Note);
            }
        }

        /// <summary>
        /// Root group of the condition tree.
        /// </summary>
        public Add_Group Conditions
        {
            get { return _conditions; }
            set
            {
                _conditions = value;
                NotifyOfPropertyChange(() => Conditions);
            }
        }

        public BindableCollection<BonusBase> Bonuses
        {
            get { return _bonuses; }
            set
            {
                _bonuses = value;
                NotifyOfPropertyChange(() => Bonuses);
            }
        }

        public BonusBase SelectedBonus
        {
            get { return _selectedBonus; }
            set
            {
                _selectedBonus = value;
                NotifyOfPropertyChange(() => SelectedBonus);
            }
        }

        /// <summary>
        /// The rewards to choose from (code and name).
        /// </summary>
        public BindableCollection<ItemVO> BonusList
        {
            get { return _bonusList; }
            set
            {
                _bonusList = value;
                NotifyOfPropertyChange(() => BonusList);
            }
        }

        /// <summary>
        /// Code of the reward that AddBonus adds.
        /// </summary>
        public string SelectedBonusType
        {
            get { return _selectedBonusType; }
            set
            {
                _selectedBonusType = value;
                NotifyOfPropertyChange(() => SelectedBonusType);
            }
        }

        public BindableCollection<attachmentVO> Attachments
        {
            get { return _attachments; }
            set
            {
                _attachments = value;
                NotifyOfPropertyChange(() => Attachments);
            }
        }

        public BindableCollection<inventoryVO> InventoriesList
        {
            get { return _inventoriesList; }
            set
            {
                _inventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
        }

        /// <summary>
        /// Retail counters of the rule.
        /// </summary>
        public IList SelectedInventories
        {
            get { return _selectedInventories; }
            set
            {
                _selectedInventories = value;
                NotifyOfPropertyChange(() => SelectedInventories);
            }
        }

        public BindableCollection<categoryVO> SchemeGroupList
        {
            get { return _schemeGroupList; }
            set
            {
                _schemeGroupList = value;
                NotifyOfPropertyChange(() => SchemeGroupList);
            }
        }

        public categoryVO SelectedSchemeGroups
        {
            get { return _selectedSchemeGroups; }
            set
            {
                _selectedSchemeGroups = value;
                NotifyOfPropertyChange(() => SelectedSchemeGroups);
            }
        }

        public BindableCollection<itemClassVO> PBrandList
        {
            get { return _pBrandList; }
            set
            {
                _pBrandList = value;
                NotifyOfPropertyChange(() => PBrandList);
            }
        }

        public itemClassVO SelectedPBrand
        {
            get { return _selectedPBrand; }
            set
            {
                _selectedPBrand = value;
                NotifyOfPropertyChange(() => SelectedPBrand);
            }
        }

        /// <summary>
        /// Pharmacies (inventoryVO) of a pharmacy rule.
        /// </summary>
        public IList SelectedPharmacy
        {
            get { return _selectedPharmacy; }
            set
            {
                _selectedPharmacy = value;
                NotifyOfPropertyChange(() => SelectedPharmacy);
            }
        }

        public bool CanViewListPromotion
        {
            get { return _canViewListPromotion; }
            set
            {
                _canViewListPromotion = value;
                NotifyOfPropertyChange(() => CanViewListPromotion);
                NotifyOfPropertyChange(() => CanOpen_DisplayPromotionCampaign);
            }
        }

        public bool CanPushlishPromotion
        {
            get { return _canPushlishPromotion; }
            set
            {
                _canPushlishPromotion = value;
                NotifyOfPropertyChange(() => CanPushlishPromotion);
                NotifyOfPropertyChange(() => CanPublishPromotion);
            }
        }

        public bool CanUnPushlishPromotion
        {
            get { return _canUnPushlishPromotion; }
            set
            {
                _canUnPushlishPromotion = value;
                NotifyOfPropertyChange(() => CanUnPushlishPromotion);
                NotifyOfPropertyChange(() => CanUnPublishPromotion);
            }
        }

        /// <summary>
        /// Language key of the work the screen does; its text is shown as the tab's task status.
        /// </summary>
        public string Task
        {
            get { return _task; }
            set
            {
                _task = value;
                CurrentTaskStatus = LanguageManager.GetResource(value);
                NotifyOfPropertyChange(() => Task);
            }
        }

        /// <summary>
        /// The retail counter, region and brand choices belong to cart promotions only.
        /// </summary>
        public bool PromotionType0
        {
            get { return GetPromotionType(); }
        }

        protected virtual bool GetPromotionType()
        {
            return true;
        }

        #endregion

        #region Conditions and bonuses

        /// <summary>
        /// Adds an empty condition to the given group (the root when none is given); choosing its
        /// SelectedCondition creates the condition itself.
        /// </summary>
        public void AddCondition(ConditionBase parent)
        {
            var node = parent ?? Conditions;
            var condition = new Add_Condition(type) { Parent = node };
            node.Childs.Add(condition);
        }

        /// <summary>
        /// Adds a group of conditions under the given group (the root when none is given).
        /// </summary>
        public void AddGroup(ConditionBase parent)
        {
            var node = parent ?? Conditions;
            var group = new Add_Group { Condition = "True", Suffix = "All", Parent = node };
            node.Childs.Add(group);
        }

        public void DeleteCondition(ConditionBase condition)
        {
            if (condition != null && condition.Parent != null)
            {
                condition.Parent.Childs.Remove(condition);
            }
        }

        /// <summary>
        /// Adds the reward chosen in BonusList, with empty values, and shows it for editing.
        /// </summary>
        public void AddBonus()
        {
            BonusBase bonus = PromotionFactory.CreateBonus(SelectedBonusType);
            if (bonus != null)
            {
                Bonuses.Add(bonus);
                SelectedBonus = bonus;
            }
        }

        public void DeleteBonus()
        {
            if (SelectedBonus != null)
            {
                Bonuses.Remove(SelectedBonus);
            }
        }

        #endregion

        #region Save, publish

        /// <summary>
        /// The rule as entered on screen.
        /// </summary>
        protected virtual PromotionVO GetPromotionVO()
        {
            PromotionVO vo = _promotion ?? new PromotionVO();
            vo.ID = PromotionID;
            vo.Code = PromotionCode;
            vo.Name = PromotionName;
            vo.Type = type;
            vo.AvaiableFrom = AvaiableFrom;
            vo.AvaiableTill = AvaiableTill;
            vo.Priority = Priority;
            vo.AutoApplied = AutoApplied;
            vo.StopOtherRule = StopOtherRule;
            vo.DoNotAppliedEarningPoint = DoNotAppliedEarningPoint;
            vo.Note = Note;
            vo.Conditions = Conditions;
            vo.Bonuses = Bonuses.ToList();
            vo.attachments = Attachments.ToArray();
            if (vo.CreateDate == DateTime.MinValue)
            {
                vo.CreateDate = DateTime.Now;
            }
            GetCounterInfo(vo);
            return vo;
        }

        /// <summary>
        /// Copies the chosen counters into the rule; the pharmacy screens take pharmacies, scheme
        /// group and brand instead.
        /// </summary>
        protected virtual void GetCounterInfo(PromotionVO vo)
        {
            if (SelectedInventories != null && SelectedInventories.Count > 0)
            {
                vo.CounterCode = SelectedInventories.Cast<inventoryVO>().Select(x => x.Code).ToArray();
            }
        }

        /// <summary>
        /// The error text of a rule that cannot be saved, or null.
        /// </summary>
        protected virtual string Validate(PromotionVO vo)
        {
            if (string.IsNullOrEmpty(vo.Name))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), LanguageManager.GetResource(LanguageKeys.PROMOTION_NAME));
            }
            if (vo.AvaiableFrom > vo.AvaiableTill)
            {
                return LanguageManager.GetResource("MSG_INP_009");
            }
            return null;
        }

        /// <summary>
        /// Adds a new rule or updates the one being edited, then uploads its allocation workbook.
        /// The pharmacy and CRM screens first store the rule's conditions and bonuses as script.
        /// </summary>
        protected virtual void Commit(IPromotionService ws, PromotionVO promotionVO, dataFile data)
        {
            promotionRuleVO rule = PromotionVO.ConvertToVO(promotionVO);
            if (promotionVO.ID > 0)
            {
                ws.UpdatePromotion(rule);
            }
            else
            {
                promotionVO.ID = ws.AddPromotion(rule);
            }
            PromotionID = promotionVO.ID;
            if (data != null && promotionVO.ID > 0)
            {
                ws.UploadAllocatedData(promotionVO.ID, data);
            }
        }

        public bool CanSavePromotion
        {
            get { return HasData; }
        }

        /// <summary>
        /// Saves the rule on screen; true when it was saved.
        /// </summary>
        public bool SavePromotion()
        {
            PromotionVO vo = GetPromotionVO();
            string error = Validate(vo);
            if (error != null)
            {
                DialogHelper.ShowErrorMessage(error);
                return false;
            }
            try
            {
                IsBusy = System.Windows.Visibility.Visible;
                Commit(dataService, vo, GetAllocatedData(vo));
                isEdit = true;
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                if (OnSuccess != null)
                {
                    OnSuccess(this, EventArgs.Empty);
                }
                return true;
            }
            catch (EndpointNotFoundException)
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.ServerDisconnect));
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Promotion");
                HandleException(ex);
            }
            finally
            {
                IsBusy = System.Windows.Visibility.Collapsed;
            }
            return false;
        }

        public bool CanPublishPromotion
        {
            get { return CanPushlishPromotion; }
        }

        /// <summary>
        /// Saves the rule and submits it (for approval, or to be published to the stores).
        /// </summary>
        public void PublishPromotion()
        {
            if (!SavePromotion())
            {
                return;
            }
            try
            {
                dataService.SubmitPromotion(PromotionVO.ConvertToVO(_promotion));
                if (OnSuccess != null)
                {
                    OnSuccess(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Promotion");
                HandleException(ex);
            }
        }

        public bool CanUnPublishPromotion
        {
            get { return CanUnPushlishPromotion; }
        }

        /// <summary>
        /// Takes the rule back to the open status (0) so it is no longer applied.
        /// </summary>
        public void UnPublishPromotion()
        {
            if (_promotion == null || _promotion.ID <= 0)
            {
                return;
            }
            try
            {
                PromotionVO vo = GetPromotionVO();
                vo.Status = 0;
                dataService.UpdatePromotion(PromotionVO.ConvertToVO(vo));
                if (OnSuccess != null)
                {
                    OnSuccess(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(ex, "Promotion");
                HandleException(ex);
            }
        }

        public bool CanOpen_DisplayPromotionCampaign
        {
            get { return CanViewListPromotion; }
        }

        /// <summary>
        /// Opens the list of the rules of this kind.
        /// </summary>
        public virtual void Open_DisplayPromotionCampaign()
        {
            MainView.Open_DisplayPromotionCampaign();
        }

        public void Close()
        {
            TryClose();
        }

        #endregion

        #region Allocation workbook

        /// <summary>
        /// Loads the rule's allocation workbook (allocatedData) into the spreadsheet of the view.
        /// </summary>
        public void updatePromotionAllocated()
        {
            if (_promotion == null || _promotion.allocatedData == null)
            {
                return;
            }
            _allocatedFile = FileUtils.GetFileFrombyte(_promotion.allocatedData, (_promotion.Code ?? "promotion") + ".xlsx");
            var view = GetView() as PromotionView;
            if (view != null && !string.IsNullOrEmpty(_allocatedFile))
            {
                view.spreadsheetPromotionAllocated.LoadDocument(_allocatedFile);
            }
        }

        /// <summary>
        /// The workbook of the allocation tab as a file to upload, or null when there is none.
        /// </summary>
        private dataFile GetAllocatedData(PromotionVO vo)
        {
            var view = GetView() as PromotionView;
            if (view == null || view.spreadsheetPromotionAllocated.Document == null)
            {
                return null;
            }
            string fileName = (vo.Code ?? vo.Name ?? "promotion") + ".xlsx";
            string path = _allocatedFile ?? FileUtils.GeneratePath(fileName);
            view.spreadsheetPromotionAllocated.SaveDocument(path);
            if (!File.Exists(path))
            {
                return null;
            }
            byte[] content = FileUtils.GetByteOfFile(path);
            vo.allocatedData = content;
            return new dataFile { file = content, fileName = fileName, extension = "xlsx" };
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            if (OnViewActivedSuccess != null)
            {
                OnViewActivedSuccess(this);
            }
            else if (isEdit)
            {
                updatePromotionAllocated();
            }
        }

        #endregion
    }
}
