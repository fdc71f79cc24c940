/*
 * Backs a tab that lists promotion campaigns and lets the user filter, add, copy, edit and delete
 * them. The filter properties are bound to the view, and SearchPromotion turns them into a
 * promotionRuleSCO criteria object. It hands that object to a PagingFunction that is set up to
 * call the service's "searchPromotion" and "countPromotion" operations, and each page that object
 * delivers lands in PromotionList through PagingObject_Change. ConstructPromotion has to run
 * before searching, because it is the only place that creates PagingObject and the lookup lists,
 * and it does this on a background thread. The integer `type` drives the search filter, the copy
 * and edit view models, and the add action; pharmacy mode forces it to 3.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.View;
using BriviRen.Promotion.Views;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Promotion.Infrastructure;
using BriviRen.Services.PromotionServices;
using System.ServiceModel;
using System.Windows;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using searchTextVO = BriviRen.WSProxy.WcfPromotionService.searchTextVO;
using searchNumberVO = BriviRen.WSProxy.WcfPromotionService.searchNumberVO;
using searchDateVO = BriviRen.WSProxy.WcfPromotionService.searchDateVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

#endregion

namespace MivoLix.Views
{
    /// <summary>
    /// Exported through MEF under IDisplayPromotionModel, so it is resolved through that interface
    /// rather than constructed by name.
    /// </summary>
    [Export(typeof(IDisplayPromotionModel))]
    public class DisplayPromotionModel : MDITabViewBase<IPromotionService>, IDisplayPromotionModel, IGenericInterface
    {
        #region Distributed Service Members
        private BindableCollection<promotionRuleVO> _promotionList;
        /// <summary>
        /// Starts as an empty collection, so the Count checks in copy, edit and delete work before
        /// ConstructPromotion replaces it.
        /// </summary>
        private IList _selectedPromotions = new BindableCollection<promotionRuleVO>();
        private bool _CanAddPromotion;
        private itemClassVO selectedBrand;
        private itemClassVO selectedDepartment;
        private itemClassVO selectedSubDepartment;
        private itemClassVO selectedClass;
        private itemClassVO selectedSubClass;
        private string campaignCode;
        private string campaignName;
        private string itemNo;
        private DateTime? validFrom;
        private DateTime? validTo;
        /// <summary>
        /// Queue that runs each search as a job; SearchPromotion reads its IsRunning flag to decide
        /// whether to queue a new search.
        /// </summary>
        private CALDAVIODispatcher caldavioDispatcher;
        private bool _CanEditPromotion;
        private bool _CanCopyPromotion;
        private bool canDeleteAll;
        private string _PromotionListTemplate;
        /// <summary>
        /// Created in ConstructPromotion with its BusyChange and Change events wired there;
        /// SearchPromotion needs it to be non-null.
        /// </summary>
        private PagingFunction<promotionRuleVO, IPromotionService, promotionRuleSCO> _pagingObject;
        private BindableCollection<inventoryVO> _InventoriesList;
        private BindableCollection<typeVO> statusList;
        /// <summary>
        /// Holds retail counter selections; SelectedCounter returns this list only on the "R"
        /// channel.
        /// </summary>
        private IList _selectedInventoriesList;
        /// <summary>
        /// Holds status codes as strings, which SearchPromotion converts to doubles for the status
        /// filter.
        /// </summary>
        private IList selectedStatus;
        private BindableCollection<categoryVO> schemeGroupList;
        /// <summary>
        /// Holds counter selections for the non-retail channel; SearchPromotion still casts each
        /// item to inventoryVO.
        /// </summary>
        private IList selectedPharmacy;
        private categoryVO selectedSchemeGroups;
        #endregion

        /// <summary>
        /// Set from HavePermission on the background thread in ConstructPromotion; the setter
        /// raises change notification so bound controls update when the permission check finishes.
        /// </summary>
        public bool CanAddPromotion
        {
            get { return _CanAddPromotion; }
            set { _CanAddPromotion = value; NotifyOfPropertyChange(() => CanAddPromotion); }
        }
        public bool CanEditPromotion
        {
            get { return _CanEditPromotion; }
            set { _CanEditPromotion = value; NotifyOfPropertyChange(() => CanEditPromotion); }
        }
        public bool CanCopyPromotion
        {
            get { return _CanCopyPromotion; }
            set { _CanCopyPromotion = value; NotifyOfPropertyChange(() => CanCopyPromotion); }
        }
        public bool CanDeleteAll
        {
            get { return canDeleteAll; }
            set { canDeleteAll = value; NotifyOfPropertyChange(() => CanDeleteAll); }
        }
        /// <summary>
        /// Comes from the virtual GetPromotionType, so a derived model can change which list layout
        /// applies.
        /// </summary>
        public bool PromotionType0
        {
            get {  return GetPromotionType();  }
        }
        public bool IsShowRetailGroup
        {
            get
            {
                // True only when PromotionType0 holds and the terminal is not in pharmacy mode.
                // With the base GetPromotionType this reduces to "not pharmacy".
                if (PromotionType0 && (!IsPharmacy))
                    return true;
                return false ;
            }
        }

        /// <summary>
        /// Override point for subclasses; in this class it always returns true.
        /// </summary>
        protected virtual bool GetPromotionType() 
        {                
            return true;
        }
        public string PromotionListTemplate
        {
            get
            {
                return _PromotionListTemplate;
            }
            set
            {
                _PromotionListTemplate = value;
                NotifyOfPropertyChange(() => PromotionListTemplate);
            }
        }
        /// <summary>
        /// Items are read as promotionRuleVO; copy and edit use only index 0, while delete uses
        /// every item.
        /// </summary>
        public IList SelectedPromotions
        {
            get { return _selectedPromotions; }
            set { _selectedPromotions = value; NotifyOfPropertyChange(() => SelectedPromotions); }
        }
        public BindableCollection<promotionRuleVO> PromotionList
        {
            get
            {
                return _promotionList;
            }
            set
            {
                _promotionList = value;
                NotifyOfPropertyChange(() => PromotionList);
            }
        }
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public string KeyWordString { get; set; }

        public itemClassVO SelectedSubClass
        {
            get { return selectedSubClass; }
            set
            {
                selectedSubClass = value;
                NotifyOfPropertyChange(() => SelectedSubClass);
            }
        }

        public itemClassVO SelectedClass
        {
            get { return selectedClass; }
            set
            {
                selectedClass = value;
                NotifyOfPropertyChange(() => SelectedClass);
            }
        }

        public itemClassVO SelectedSubDepartment
        {
            get { return selectedSubDepartment; }
            set
            {
                selectedSubDepartment = value;
                NotifyOfPropertyChange(() => SelectedSubDepartment);
            }
        }

        public itemClassVO SelectedDepartment
        {
            get { return selectedDepartment; }
            set
            {
                selectedDepartment = value;
                NotifyOfPropertyChange(() => SelectedDepartment);
            }
        }

        public itemClassVO SelectedBrand
        {
            get { return selectedBrand; }
            set
            {
                selectedBrand = value;
                NotifyOfPropertyChange(() => SelectedBrand);
            }
        }

        public string CampaignCode
        {
            get { return campaignCode; }
            set
            {
                campaignCode = value;
                NotifyOfPropertyChange(() => CampaignCode);
            }
        }

        public string CampaignName
        {
            get { return campaignName; }
            set
            {
                campaignName = value;
                NotifyOfPropertyChange(() => CampaignName);
            }
        }

        public string ItemNo
        {
            get { return itemNo; }
            set
            {
                itemNo = value;
                NotifyOfPropertyChange(() => ItemNo);
            }
        }

        public DateTime? ValidFrom
        {
            get { return validFrom; }
            set
            {
                validFrom = value;
                NotifyOfPropertyChange(() => ValidFrom);
            }
        }

        public DateTime? ValidTo
        {
            get { return validTo; }
            set
            {
                validTo = value;
                NotifyOfPropertyChange(() => ValidTo);
            }
        }
        /// <value>The paging object.</value>
        public PagingFunction<promotionRuleVO, IPromotionService, promotionRuleSCO> PagingObject
        {
            get { return _pagingObject; }
            set
            {
                _pagingObject = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }
        public BindableCollection<inventoryVO> InventoriesList
        {
            set
            {
                _InventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
            get { return _InventoriesList; }
        }

        public BindableCollection<typeVO> StatusList
        {
            get { return statusList; }
            set
            {
                statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        public IList SelectedInventoriesList
        {
            get { return _selectedInventoriesList; }
            set
            {
                _selectedInventoriesList = value;
                NotifyOfPropertyChange(() => SelectedInventoriesList);
            }
        }

        public IList SelectedStatus
        {
            get { return selectedStatus; }
            set
            {
                selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        public BindableCollection<categoryVO> SchemeGroupList
        {
            get { return schemeGroupList; }
            set
            {
                schemeGroupList = value;
                NotifyOfPropertyChange(() => SchemeGroupList);
            }
        }

        public IList SelectedPharmacy
        {
            get { return selectedPharmacy; }
            set
            {
                selectedPharmacy = value;
                NotifyOfPropertyChange(() => SelectedPharmacy);
            }
        }

        /// <summary>
        /// Lưu các quầy được chọn
        /// Nếu là Retail thì là Inventory
        /// Nếu là Pharmacy thì là Pharmacy
        /// </summary>
        public IList SelectedCounter
        {
            get
            {
                // The terminal channel picks the source. "R" uses the inventory selection, and any
                // other value, including null, uses the pharmacy selection.
                if ((BriviRen.Framework.Config.GetInstance.Terminal.Channel == "R"))
                    return this.SelectedInventoriesList;
                else
                    return SelectedPharmacy;
            }
        }

        public categoryVO SelectedSchemeGroups
        {
            get { return selectedSchemeGroups; }
            set
            {
                selectedSchemeGroups = value;
                NotifyOfPropertyChange(() => SelectedSchemeGroups);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public DisplayPromotionModel()
        {
            // Relative image path resolved by the view for the tab icon.
            IconLogo = "../../../images/NavigatorIcon/NewIcon/promotion_campaign_list.png";
            this.caldavioDispatcher = new CALDAVIODispatcher(true);

        }

        /// <summary>
        /// Loads everything the tab needs. It sets the template and marks HasData first, then fixes
        /// `type`, then does permission checks, paging setup, the first search and the lookup loads
        /// on a new thread. The method returns before any of that finishes.
        /// </summary>
        public virtual void ConstructPromotion( int type = 0)
        {
            PromotionListTemplate = "PromotionCampainList";
            HasData = true;
            // In pharmacy mode the argument is ignored and type 3 is used, so search, copy and
            // edit all work with that type.
            if (!IsPharmacy)
                this.type = type;
            else
                this.type = 3;

            // Raised after `type` changes, so bindings re-read PromotionType0 and, through it,
            // IsShowRetailGroup.
            NotifyOfPropertyChange(() => PromotionType0);
            // Work on a plain thread, not the UI thread, so the setters below raise their change
            // notifications from that thread. Any exception here is not caught by this method.
            System.Threading.Thread bw = new System.Threading.Thread(delegate()
            {
                // Each flag is one HavePermission check against a distinct operation name: add,
                // edit, copy and delete.
                CanAddPromotion = HavePermission(ListOperationName_New.A_Promotion);
                CanEditPromotion = HavePermission(ListOperationName_New.E_Promotion);
                CanCopyPromotion = HavePermission(ListOperationName_New.C_Promotion);
                CanDeleteAll = HavePermission(ListOperationName_New.D_Promotion);

                // Fresh collections replace any earlier results, so calling ConstructPromotion
                // again, for example from viewModel_editSuccessEvent, starts from an empty list
                // and selection.
                PromotionList = new BindableCollection<promotionRuleVO>();
                SelectedPromotions = new BindableCollection<promotionRuleVO>();
                // Page size comes from Constants.MAX_RECORD. The two strings are the service
                // operation names the paging object is given for fetching rows and counting them.
                PagingObject = new PagingFunction<promotionRuleVO, IPromotionService, promotionRuleSCO>(BriviRen.Framework.Constants.MAX_RECORD, "searchPromotion", "countPromotion");
                // Both handlers are attached before SearchPromotion is called below, so the first
                // page reaches PromotionList. Each call to ConstructPromotion creates a new paging
                // object, and the handlers are attached to that new object.
                PagingObject.BusyChange += BusyChanged;
                PagingObject.Change += PagingObject_Change;
                SearchPromotion();
                // If no inventory service is registered, the counter list stays unset and the rest
                // of the load continues.
                var inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                if (inventoryService != null)
                {
                    // Asks only for rows that are not deleted, belong to the terminal's channel
                    // and have inventory type equal to 1. Each `Specified` flag must be true, or
                    // that value is left out of the request.
                    var inventories = inventoryService.searchInventory(new inventorySCO()
                    {
                        deleteFlag = false,
                        deleteFlagSpecified = true,
                        channel=Config.GetInstance.Terminal.Channel,
                        inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO()
                        {
                            eq = 1d,
                            eqSpecified=true
                        }                    
                    });
                    // A null result leaves InventoriesList as it was.
                    if (inventories != null)
                        InventoriesList = new BindableCollection<inventoryVO>(inventories);
                }
                // Statuses are looked up under the master-data class "PROMOTION_STATUS". The
                // service is used without a null check, unlike the inventory service above.
                typeVO[] status = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass("PROMOTION_STATUS");
                if (status != null)
                {
                    StatusList = new BindableCollection<typeVO>(status);
                }
                // Scheme groups are loaded only in pharmacy mode; in retail mode SchemeGroupList
                // stays null.
                if (IsPharmacy)
                {
                    categoryVO[] list = BriviRen.Promotion.Infrastructure.MasterData.SchemeGroupList;
                    if (list != null)
                    {
                        SchemeGroupList = new BindableCollection<categoryVO>(list);
                    }
                }
            });
            bw.Start();
        }

        /// <summary>
        /// Receives each page from the paging object. It rebuilds PromotionList from scratch and
        /// translates each row's scheme group codes into names. A null page clears the busy
        /// indicator and shows the "data not found" message.
        /// </summary>
        void PagingObject_Change(System.Collections.IList list)
        {
            BusyChanged(true);

            PromotionList = new BindableCollection<promotionRuleVO>();
            if (list != null)
            {
                // Maps categoryCode to categoryName. It stays null when the master list is not
                // loaded, and then rows keep no SchemaGroupNameList.
                Dictionary<string, string> dlist = null;
                if (BriviRen.Promotion.Infrastructure.MasterData.SchemeGroupList != null)
                {
                    // ToDictionary throws ArgumentException if two scheme groups share a
                    // categoryCode.
                    dlist = BriviRen.Promotion.Infrastructure.MasterData.SchemeGroupList.ToDictionary(x => x.categoryCode, y => y.categoryName);
                }
                foreach (var item in list)
                {
                    var itm = item as promotionRuleVO;
                    // A name list is built only when the map exists and the row has at least one
                    // code.
                    if (dlist != null && itm.schemaGroups != null && itm.schemaGroups.Any())
                    {
                        itm.SchemaGroupNameList = new List<string>();
                        foreach (string sc in itm.schemaGroups)
                        {
                            // Unknown codes pass through unchanged. For example, codes ["G1","X"]
                            // with a map containing only G1→"Group One" give ["Group One","X"].
                            if (dlist.ContainsKey(sc))
                                itm.SchemaGroupNameList.Add(dlist[sc]);
                            else
                                itm.SchemaGroupNameList.Add(sc);
                        }
                    }
                    // Needed because DeleteAllPromotionCompleted can set PromotionList to null
                    // between pages.
                    if (PromotionList == null)
                        PromotionList = new BindableCollection<promotionRuleVO>();
                    PromotionList.Add(itm);
                    BusyChanged(false);
                }
            }
            else
            {
                BusyChanged(false);
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        /// <summary>
        /// Turns the bool into the Visibility that IsBusy binds with; false collapses the indicator
        /// instead of hiding it.
        /// </summary>
        private void BusyChanged(bool isVisible)
        {
            if (isVisible)
                IsBusy = Visibility.Visible;
            else
                IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// This is implementing OnLoad event
        /// </summary>
        public void ViewLoad(object obj)
        {
            // Loads only on the first view load, or after ClearAllData resets HasData, because
            // ConstructPromotion sets HasData back to true.
            if (!HasData)
            {
                ConstructPromotion(this.type);
            }
        }

        public virtual void Open_AddPromotionProgram()
        {
            this.MainView.Open_AddCartPromotion();
        }
        /// <summary>
        /// Chooses the pharmacy or standard editor and passes a factory, so the view model is
        /// created only after a row is confirmed as selected.
        /// </summary>
        public virtual void Copy_PromotionCampaign()
        {
            if(!IsPharmacy)
                Copy_PromotionCampaignAsync(() => new BriviRen.Promotion.View.PromotionViewModel()); 
            else
                Copy_PromotionCampaignAsync(() => new BriviRen.Promotion.Views.PharmacyPromotionViewModel());
        }
        /// <summary>
        /// Copies only the first selected promotion. It converts that row to a PromotionVO and
        /// clears its identity: Code is null, ID is 0, status is 0 ("Open"). It appends " Copy" to
        /// the name, so "Summer Sale" becomes "Summer Sale Copy", and stamps the current type. It
        /// then opens the result in a new tab, and the cleared ID is what lets the editor treat it
        /// as a new promotion.
        /// </summary>
        public virtual void Copy_PromotionCampaignAsync(Func<PromotionViewModel> creator) 
        {
            try
            {
                if (SelectedPromotions != null && SelectedPromotions.Count > 0)
                {
                    Logger.Write("Start copy promotion", "Promotion");
                    PromotionVO at = PromotionVO.ConvertToDTO(SelectedPromotions[0] as promotionRuleVO);
                    PromotionViewModel viewModel = null;
                    if (viewModel == null)
                    {
                        at.Code = null;
                        at.ID = 0;
                        at.Name =at.Name + " Copy";
                        at.Type = type;
                        at.Status = 0;
                        at.StatusName = "Open";
                        viewModel = creator();
                        Logger.Write("Set type is: " + this.type.ToString(), "Promotion");
                        // Here the type is set before Construct(at); the edit path calls them in
                        // the opposite order.
                        viewModel.SetType(this.type);
                        Logger.Write("Start construct promotion", "Promotion");
                        viewModel.Construct(at);
                    }
                    // At this point Code is null, because it was cleared above.
                    viewModel.PromotionCode = at.Code;
                    MainView.ActivateItem(viewModel);
                    
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Promotion");
            }
        }
        /// <summary>
        /// Builds the criteria from the current filter properties and runs them on the dispatcher.
        /// A call made while a job is already running is dropped rather than queued, so a quick
        /// second search is ignored.
        /// </summary>
        public virtual void SearchPromotion()
        {
            if (!caldavioDispatcher.IsRunning)
            {
                caldavioDispatcher.AddJob(new BriviRen.Framework.JobWithoutParam(() =>
                {
                    BusyChanged(true);
                    logWriter.Write("Begin search Promotion", "Promotion", 2);
                    try
                    {
                        // The criteria always include the current `type`. promotionTypeSpecified
                        // must be true, or that value is left out of the request.
                        var promotionSCO = new promotionRuleSCO() { 
                            promotionType=type,
                            promotionTypeSpecified=true
                        };
                        // Code and name use a "like" match on trimmed text. A string of only
                        // spaces passes IsNullOrEmpty and becomes an empty like pattern.
                        if (!String.IsNullOrEmpty(CampaignCode))
                            promotionSCO.promotionCode = new searchTextVO() { like = CampaignCode.Trim() };
                        if (!String.IsNullOrEmpty(CampaignName))
                            promotionSCO.promotionName = new searchTextVO() { like = CampaignName.Trim() };
                        // The item number must match exactly ("eq"), unlike the code and name
                        // filters.
                        if (!String.IsNullOrEmpty(ItemNo))
                        {
                            if (promotionSCO.sku == null)
                                promotionSCO.sku = new searchTextVO();
                            promotionSCO.sku.eq = ItemNo.Trim();
                        }
                        // Each level of the product hierarchy goes into its own criteria field
                        // with an exact categoryCode match: brand→brandCodes,
                        // department→axisCodes, sub-department→franchiseCodes,
                        // sub-class→categoryCodes, class→functionCodes.
                        if (SelectedBrand != null)
                        {                        
                            if (promotionSCO.brandCodes == null)
                                promotionSCO.brandCodes = new searchTextVO();
                            promotionSCO.brandCodes.eq =SelectedBrand.categoryCode;                        
                        }
                        if (SelectedDepartment != null)
                        {
                            if (promotionSCO.axisCodes == null)
                                promotionSCO.axisCodes = new searchTextVO();
                            promotionSCO.axisCodes.eq = SelectedDepartment.categoryCode;
                        }
                        if (SelectedSubDepartment != null)
                        {
                            if (promotionSCO.franchiseCodes == null)
                                promotionSCO.franchiseCodes = new searchTextVO();
                            promotionSCO.franchiseCodes.eq = SelectedSubDepartment.categoryCode;
                        }
                        if (SelectedSubClass != null)
                        {
                            if (promotionSCO.categoryCodes == null)
                                promotionSCO.categoryCodes = new searchTextVO();
                            promotionSCO.categoryCodes.eq = SelectedSubClass.categoryCode;
                        }
                        if (SelectedClass != null)
                        {
                            if (promotionSCO.functionCodes == null)
                                promotionSCO.functionCodes = new searchTextVO();
                            promotionSCO.functionCodes.eq = SelectedClass.categoryCode;
                        }
                        // ValidFrom and ValidTo share one searchDateVO as its lower (ge) and upper
                        // (le) bounds. Either bound can be given alone, and each needs its
                        // Specified flag set or it is left out of the request.
                        if (ValidFrom.HasValue)
                        {
                            if (promotionSCO.availableDate == null)
                                promotionSCO.availableDate = new searchDateVO();
                            promotionSCO.availableDate.ge = ValidFrom.Value;
                            promotionSCO.availableDate.geSpecified = true;
                        }
                        if (ValidTo.HasValue)
                        {
                            if (promotionSCO.availableDate == null)
                                promotionSCO.availableDate = new searchDateVO();
                            promotionSCO.availableDate.le = ValidTo.Value;
                            promotionSCO.availableDate.leSpecified = true;
                        }
                        // Sends the Code of every selected counter as an "in" list. An empty but
                        // non-null selection sends an empty array. An item that is not an
                        // inventoryVO makes Cast throw, which lands in the general catch below.
                        if (SelectedCounter != null)
                        {                            
                            promotionSCO.counterCodes = new searchTextVO(){
                                    @in = SelectedCounter.Cast<inventoryVO>().Select(x => { return x.Code; }).ToArray()
                            };
                        }
                        if (SelectedSchemeGroups != null)
                        {                            
                            // Only one scheme group can be selected, so its Code is wrapped in a
                            // one-element array.
                            promotionSCO.schemaGroup = new searchTextVO()
                            {
                                @in = new string[] { SelectedSchemeGroups.Code }
                            };
                        }
                        if (SelectedStatus != null && SelectedStatus.Count > 0)
                        {
                            double?[] dt = SelectedStatus.Cast<string>().Select(x =>{ return (double?)Convert.ToDouble(x);}).ToArray();
                            if (dt != null && dt.Count() > 0)
                            {                                
                                promotionSCO.status = new searchNumberVO()
                                {
                                    @in = dt
                                };
                            }
                        }
                        
                        // The paging object receives the criteria; it is wired to
                        // PagingObject_Change, which fills PromotionList.
                        PagingObject.LoadData(promotionSCO);
                        BusyChanged(false);
                    }
                    catch (EndpointNotFoundException)
                    {
                        IsBusy = Visibility.Collapsed;
                        DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.ServerDisconnect));
                    }
                    catch (Exception ex)
                    {
                        IsBusy = Visibility.Collapsed;
                        logWriter.Write(ex, "Promotion", 2);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            throw;
                    }
                }));
            }
        }

        /// <summary>
        /// Type 0 opens the cart promotion form; every other type, including the pharmacy type 3,
        /// opens the CRM form.
        /// </summary>
        public void AddPromotionCampaign()
        {
            if (this.type == 0)
                this.MainView.Open_AddCartPromotion();
            else
                this.MainView.Open_AddCRM();
        }

        /// <summary>
        /// Same split as the copy action: the pharmacy editor in pharmacy mode, the standard editor
        /// otherwise.
        /// </summary>
        public virtual void EditPromotionCampaign()
        {

            if (!IsPharmacy)
                EditPromotionCampaignAsync(() => new BriviRen.Promotion.View.PromotionViewModel());
            else
                EditPromotionCampaignAsync(() => new BriviRen.Promotion.Views.PharmacyPromotionViewModel());
        }

        /// <summary>
        /// Does nothing unless the user has edit permission and something is selected. It edits
        /// only the first selected row, and the ID is copied explicitly from promotionRuleId.
        /// </summary>
        public virtual void EditPromotionCampaignAsync(Func<PromotionViewModel> creator)
        {
            try
            {

                if (CanEditPromotion)
                {
                    if (SelectedPromotions != null && SelectedPromotions.Count > 0)
                    {
                        promotionRuleVO proEditVO = SelectedPromotions[0] as promotionRuleVO;
                        PromotionVO at = PromotionVO.ConvertToDTO(SelectedPromotions[0] as promotionRuleVO);
                        at.ID = proEditVO.promotionRuleId;
                        PromotionViewModel viewModel = null;
                        if (viewModel == null)
                        {
                            viewModel = creator();
                            // Unlike the copy path, Construct runs before SetType here.
                            viewModel.Construct(at);
                            viewModel.SetType(this.type);
                        }
                        
                        viewModel.PromotionID = at.ID;
                        viewModel.PromotionCode = at.Code;
                        // After a successful save the editor refreshes this list, and after
                        // activation it recalculates allocation.
                        viewModel.OnSuccess += new BriviRen.ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit(viewModel_OnSuccess);
                        viewModel.OnViewActivedSuccess += new BriviRen.ServicesInterface.Promotion.CustomEvent.ViewActived(viewModel_ViewActivedSuccess);
                        MainView.ActivateItem(viewModel);
                    }
                }

            }
            catch (Exception ex)
            {
                logWriter.Write("End edit Promotion", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Re-runs the search with the current filters, so the grid shows the edited values. It is
        /// subject to the dispatcher's IsRunning check.
        /// </summary>
        void viewModel_OnSuccess(object sender, EventArgs ent)
        {

            SearchPromotion();
        }
        /// <summary>
        /// The sender is cast with `as`, so it must be a PromotionViewModel for the call to work.
        /// </summary>
        void viewModel_ViewActivedSuccess(object sender)
        {
            (sender as PromotionViewModel).updatePromotionAllocated();
        }

        /// <summary>
        /// Rebuilds the whole tab through ConstructPromotion, which also resets the selection and
        /// re-reads permissions, rather than only re-running the search.
        /// </summary>
        void viewModel_editSuccessEvent(object sender, EventArgs ent)
        {
            ConstructPromotion(this.type);
        }
        /// <summary>
        /// Deletes every selected promotion after a confirmation dialog. Items that are not
        /// promotionRuleVO are skipped. With an empty selection the service is not called, and when
        /// rows are deleted the list is refreshed through SearchPromotion.
        /// </summary>
        public void DeletePromotionCampaign()
        {
            logWriter.Write("Begin delete Promotion", "Promotion", 2);
            try
            {
                if (DialogHelper.ShowQuestionMessage(LanguageManager.GetResource(LanguageKeys.DELETE_PROMOTION_CONFIRM)) == MessageBoxResult.Yes)
                {
                    if (SelectedPromotions != null && SelectedPromotions.Count > 0)
                    {
                        List<long> selectedIdList = new List<long>();
                        foreach (var selectedItem in SelectedPromotions)
                        {
                            var promo = selectedItem as promotionRuleVO;
                            if (promo != null)
                                selectedIdList.Add(promo.promotionRuleId);
                        }
                        dataService.DeletePromotions(selectedIdList.ToArray());
                        
                        SearchPromotion();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Promotion", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void Close()
        {
            base.TryClose();
        }  
        
        /// <summary>
        /// Deletes the rows currently in PromotionList, which is only what the paging object last
        /// delivered, not every promotion matching the filters. The confirmation dialog must be
        /// answered Yes first.
        /// </summary>
        public void DeleteAll()
        {
            logWriter.Write("Begin delete all Promotion", "General", 2);
            try
            {
                if (DialogHelper.ShowQuestionMessage(LanguageManager.GetResource(LanguageKeys.DELETE_ALL_PROMOTION_CONFIRM)) == MessageBoxResult.Yes)
                {
                    List<long> listPromotionID = new List<long>();

                    PromotionList.Apply(x => listPromotionID.Add(x.promotionRuleId));
                    dataService.DeletePromotions(listPromotionID.ToArray());
                    DeleteAllPromotionCompleted();
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Promotion", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Shows the completion message and nulls PromotionList so the grid empties. The next page
        /// that arrives creates a new list.
        /// </summary>
        private void DeleteAllPromotionCompleted()
        {
            try
            {
                DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DELETE_ALL_COMPLETE));
                PromotionList = null;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                CurrentTaskStatus = LanguageKeys.ERROR;
                logWriter.Write("Exception when  deleting all Promotion", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Resets every filter to empty or null but does not run a search, and it leaves `type`
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            CampaignCode = string.Empty;
            CampaignName = string.Empty;
            SelectedInventoriesList = null;            
            SelectedPharmacy = null;
            SelectedSchemeGroups = null;
            SelectedStatus = null;
            ItemNo = string.Empty;
            SelectedDepartment = null;
            SelectedClass = null;
            SelectedBrand = null;
            SelectedSubDepartment = null;
            SelectedSubClass = null;
            ValidFrom = null;
            ValidTo = null;
        }

        /// <summary>
        /// Selects the promotion type for search, copy and edit. In pharmacy mode
        /// ConstructPromotion overwrites it with 3.
        /// </summary>
        public int type { get; set; }
        

        /// <summary>
        /// Reloads the tab with the type already set.
        /// </summary>
        public void Construct()
        {
            ConstructPromotion(this.type);
        }

        /// <summary>
        /// Only resets the flag, so the next ViewLoad reloads the data.
        /// </summary>
        public void ClearAllData()
        {
            HasData = false;
        }

        public string GetName()
        {
            return "";
        }

        /// <summary>
        /// Changes `type` only when the argument is a boxed int; null and other types are ignored.
        /// It does not load data.
        /// </summary>
        public void Construct(object param)
        {
            int? pType = param as int?;
            if (pType.HasValue)
                this.type = pType.Value;
        }

        /// <summary>
        /// Sets the type only. ConstructPromotion or ViewLoad must run afterwards for the type to
        /// take effect in the list.
        /// </summary>
        public void SetType(int type)
        {
            this.type = type;
        }

        /// <summary>
        /// Set to true by ConstructPromotion and reset by ClearAllData; ViewLoad reads it to avoid
        /// loading twice.
        /// </summary>
        public bool HasData
        {
            get;
            set;
        }


        public void Construct(params object[] param)
        {
        }
    }
}
