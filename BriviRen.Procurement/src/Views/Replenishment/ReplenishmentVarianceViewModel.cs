/*
 * Drives the add/edit screen for a replenishment variance rule. ConstructAsync runs on a worker
 * thread: it loads master data, then maps the stored ReplenishmentVarianceVO codes back into
 * selections, condition controls and the exclusion spreadsheet. Save runs the IDataErrorInfo
 * validation, rebuilds the VO through GetVarianVO and calls add or update on the purchase service.
 * A variance is either Master, described by numeric and flag conditions, or Special, described by
 * product classes or barcodes; AbsUpdate keeps each list of ConditionWrapper choices in step with
 * its AbsCondition controls. The "Deactive Barcode" worksheet lists items in columns A and B and
 * one counter per further column, where an "x" excludes that item at that counter;
 * ConvertSpreadsheet and ConvertSpreadsheetBack translate between these marks and ExcludeItemVO
 * lists through searchDictionary's UPC-to-row map, with worksheet and control work marshalled to
 * the UI thread by Execute.OnUIThread.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using BriviRen.Common.Procurement;
using BriviRen.Common.Promotion;
using BriviRen.Common.Report;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Procurement.Condition;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Security;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PurchaseServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPurchaseService;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WcfCatalog = BriviRen.WSProxy.WcfCatalogService;
using WcfPurchase = BriviRen.WSProxy.WcfPurchaseService;
using ProcurementUtils = BriviRen.Common.Procurement.ProcurementUtils;
using BusinessException = BriviRen.WSProxy.WcfPurchaseService.BusinessException;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;

namespace BriviRen.Procurement.Views.Replenishment
{
	/// <summary>
	/// Exported through MEF as IReplenishmentVariance; implementing IDataErrorInfo makes the view's
	/// bindings ask the indexer below for per-field messages, and those reads also drive the error
	/// and match flags that Save checks.
	/// </summary>
	[Export(typeof(IReplenishmentVariance))]
	public class ReplenishmentVarianceViewModel : MDITabViewBase<IPurchaseService>, IReplenishmentVariance, IGenericInterface, IDataErrorInfo
	{
		/// <summary>
		/// Toolbar template key; starts as Replenishment_A and switches to Replenishment_Deactive
		/// while the deactivated-items tab or a Barcode special condition is active.
		/// </summary>
		private string templateType;

		private bool _allowCM;

		public string TemplateType
		{
			get
			{
				return templateType;
			}
			set
			{
				templateType = value;
				NotifyOfPropertyChange(() => TemplateType);
			}
		}

		/// <summary>
		/// Returns the same value as TemplateType.
		/// </summary>
		public string TaskToolbar => templateType;

		/// <summary>
		/// Copied from the loaded VO in Construct(object).
		/// </summary>
		private long ID
		{
			get;
			set;
		}

		private string _name;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				NotifyOfPropertyChange(() => Name);
			}
		}

		private string _type;

		/// <summary>
		/// Either "Master" or "Special"; GetVarianVO stores type 0 for any value containing
		/// "Master" and 1 for everything else.
		/// </summary>
		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
				NotifyOfPropertyChange(() => Type);
			}
		}

		public bool AllowCM
		{
			get
			{
				return _allowCM;
			}
			set
			{
				_allowCM = value;
				NotifyOfPropertyChange(() => AllowCM);
			}
		}

		/// <summary>
		/// The barcode last searched; the key-press overload of Search fills it from the typed
		/// text.
		/// </summary>
		public string ItemCode
		{
			get;
			set;
		}

		/// <summary>
		/// Shows the deactivated-items tab only for a Master variance with at least one product
		/// brand chosen, since LoadItemToSheetAsync searches items by those brands; does nothing
		/// until the view is loaded and a type is set.
		/// </summary>
		public void UpdateDeactive()
		{
			if (ViewPage != null && !string.IsNullOrEmpty(Type))
			{
				if (Type.Equals("Master") && SelectedItemBrand != null && SelectedItemBrand.Count > 0)
				{
					ViewPage.tab_deactive.Visibility = Visibility.Visible;
				}
				else
				{
					ViewPage.tab_deactive.Visibility = Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Filled in ConstructAsync; stored distributor codes are matched against this list.
		/// </summary>
		private BindableCollection<categoryVO> _distributorList;

		public BindableCollection<categoryVO> Distributors
		{
			get
			{
				return _distributorList;
			}
			set
			{
				_distributorList = value;
				NotifyOfPropertyChange(() => Distributors);
			}
		}

		private BindableCollection<categoryVO> _counterClass;

		public BindableCollection<categoryVO> CounterClasses
		{
			get
			{
				return _counterClass;
			}
			set
			{
				_counterClass = value;
				NotifyOfPropertyChange(() => CounterClasses);
			}
		}

		public string _selectedStatus;

		/// <summary>
		/// "Active" or "Deactive"; GetVarianVO stores 0 for any text containing "Deactive",
		/// otherwise 1.
		/// </summary>
		public string SelectedStatus
		{
			get
			{
				return _selectedStatus;
			}
			set
			{
				_selectedStatus = value;
				NotifyOfPropertyChange(() => SelectedStatus);
			}
		}

		/// <summary>
		/// Scope selections: brands, regions, distributors and counter classes filter the counters
		/// UpdateCounterAsyns fetches, and GetVarianVO stores their codes.
		/// </summary>
		private IList _selectedBrands;

		public IList SelectedBrands
		{
			get
			{
				return _selectedBrands;
			}
			set
			{
				_selectedBrands = value;
				NotifyOfPropertyChange(() => SelectedBrands);
			}
		}

		private IList _selectedRegions;

		public IList SelectedRegions
		{
			get
			{
				return _selectedRegions;
			}
			set
			{
				_selectedRegions = value;
				NotifyOfPropertyChange(() => SelectedRegions);
			}
		}

		private IList _selectedDistributors;

		public IList SelectedDistributors
		{
			get
			{
				return _selectedDistributors;
			}
			set
			{
				_selectedDistributors = value;
				NotifyOfPropertyChange(() => SelectedDistributors);
			}
		}

		private IList _selectedCounterClasses;

		public IList SelectedCounterClasses
		{
			get
			{
				return _selectedCounterClasses;
			}
			set
			{
				_selectedCounterClasses = value;
				NotifyOfPropertyChange(() => SelectedCounterClasses);
			}
		}

		private IList _selectedItemBrand;

		public IList SelectedItemBrand
		{
			get
			{
				return _selectedItemBrand;
			}
			set
			{
				_selectedItemBrand = value;
				NotifyOfPropertyChange(() => SelectedItemBrand);
				// The setter can run on a worker thread from ConstructAsync, so the tab visibility
				// change is marshalled to the UI thread.
				Execute.OnUIThread(delegate
				{
					UpdateDeactive();
				});
			}
		}

		/// <summary>
		/// Reports whether two selections differ as sets of ClassVO under GenericCompare: true when
		/// source is null and target has items, when both have items and either holds one the other
		/// lacks, or when source has items and target is empty. Example: {A,B} against {B} gives
		/// true through the second test, while null against null, empty against empty, and a filled
		/// source against a null target all give false.
		/// </summary>
		private bool Check<ClassVO>(IList source, IList target) where ClassVO : class, new()
		{
			bool result = false;
			if (source == null && target != null && target.Count > 0)
			{
				result = true;
			}
			else if (source != null && target != null && source.Count > 0 && target.Count > 0 && (source.Cast<ClassVO>().Except(target.Cast<ClassVO>(), new GenericCompare<ClassVO>()).Count() > 0 || target.Cast<ClassVO>().Except(source.Cast<ClassVO>(), new GenericCompare<ClassVO>()).Count() > 0))
			{
				result = true;
			}
			else if (source != null && source.Count > 0 && target != null && target.Count == 0)
			{
				result = true;
			}
			return result;
		}

		private IList _selectedInventory;

		public IList SelectedInventories
		{
			get
			{
				return _selectedInventory;
			}
			set
			{
				_selectedInventory = value;
				NotifyOfPropertyChange(() => SelectedInventories);
			}
		}

		/// <summary>
		/// Counters found by UpdateCounterAsyns for the current scope selections.
		/// </summary>
		private BindableCollection<inventoryVO> _inventoriesList;

		public BindableCollection<inventoryVO> InventoriesList
		{
			get
			{
				return _inventoriesList;
			}
			set
			{
				_inventoriesList = value;
				NotifyOfPropertyChange(() => InventoriesList);
			}
		}

		private object _contentControl;

		/// <summary>
		/// Grid of Master condition controls built by AbsUpdate.
		/// </summary>
		public object ConditionContent
		{
			get
			{
				return _contentControl;
			}
			set
			{
				_contentControl = value;
				NotifyOfPropertyChange(() => ConditionContent);
			}
		}

		private object _specialData;

		/// <summary>
		/// Grid of Special condition controls built by AbsUpdate.
		/// </summary>
		public object SpecialData
		{
			get
			{
				return _specialData;
			}
			set
			{
				_specialData = value;
				NotifyOfPropertyChange(() => SpecialData);
			}
		}

		/// <summary>
		/// The Master condition type picked for AddMoreCondition.
		/// </summary>
		public ConditionWrapper ConditionSelected
		{
			get;
			set;
		}

		/// <summary>
		/// The Special condition type picked for AddMoreSpecialCondition.
		/// </summary>
		public ConditionWrapper ConditionSpecialSelected
		{
			get;
			set;
		}

		/// <summary>
		/// Each read builds a fresh collection from ConditionWrapper.GetAll, so the view gets a new
		/// instance on every get.
		/// </summary>
		public BindableCollection<ConditionWrapper> ConditionList => new BindableCollection<ConditionWrapper>(ConditionWrapper.GetAll());

		public BindableCollection<ConditionWrapper> ConditionSpecialList => new BindableCollection<ConditionWrapper>(ConditionWrapper.GetAllSpecial());

		public BindableCollection<int> ItemsStatusList => new BindableCollection<int>(ItemStatus.GetAllStatusAsInt());

		private ReplenishmentVarianceMasterTypeVO _replenishmentVarianceMaster;

		public ReplenishmentVarianceMasterTypeVO ReplenishmentVarianceMaster
		{
			get
			{
				return _replenishmentVarianceMaster;
			}
			set
			{
				_replenishmentVarianceMaster = value;
				NotifyOfPropertyChange(() => ReplenishmentVarianceMaster);
			}
		}

		private ReplenishmentVarianceSpecialTypeVO _replenishmentVarianceSpecial;

		public ReplenishmentVarianceSpecialTypeVO ReplenishmentVarianceSpecial
		{
			get
			{
				return _replenishmentVarianceSpecial;
			}
			set
			{
				_replenishmentVarianceSpecial = value;
				NotifyOfPropertyChange(() => ReplenishmentVarianceSpecial);
			}
		}

		/// <summary>
		/// Chosen Master condition types in display order; each should have a control with the same
		/// code in listAbsCondition holding its value, and AbsUpdate keeps the two lists in step.
		/// </summary>
		private List<ConditionWrapper> listCondition;

		private List<AbsCondition> listAbsCondition;

		/// <summary>
		/// The same pairing for Special conditions.
		/// </summary>
		private List<ConditionWrapper> listSpecialCondition;

		private List<AbsCondition> listSpecialAbsCondition;

		/// <summary>
		/// Maps a UPC to its 1-based worksheet row; filled by LoadItemToSheetAsync and used by
		/// SearchAsync and by ConvertSpreadsheetBack to place exclusion marks.
		/// </summary>
		private Dictionary<string, int> searchDictionary;

		/// <summary>
		/// True until the tab handler has handled its first change to a tab other than the
		/// deactivated one, which loads the item sheet once instead of reading marks back.
		/// </summary>
		private bool activeTabDeactiveMaterial;

		/// <summary>
		/// While true, ConvertSpreadsheet returns the loaded listExcluteItems without reading the
		/// sheet; cleared when the deactivated tab is opened or after that first call.
		/// </summary>
		private bool isFirstTime;

		private string _searchSheet;

		private string _material;

		private string _description;

		/// <summary>
		/// Sets the defaults a new Master, Active variance starts with; ClearAllData restores most
		/// of them for reuse.
		/// </summary>
		public ReplenishmentVarianceViewModel()
		{
			templateType = "Replenishment_A";
			_name = string.Empty;
			_type = "Master";
			_selectedStatus = "Active";
			searchDictionary = new Dictionary<string, int>();
			activeTabDeactiveMaterial = true;
			isFirstTime = true;
			_searchSheet = "Deactive Barcode";
			_material = "Barcode";
			_description = "Description";
			HasData = false;
			base.DisplayName = LanguageManager.GetResource("Replenishment_A");
		}

		/// <summary>
		/// Starts a new, empty variance.
		/// </summary>
		public void Construct()
		{
			HasData = true;
			Construct(new ReplenishmentVarianceVO());
		}

		/// <summary>
		/// Only a ReplenishmentVarianceVO is accepted; anything else leaves dto null and loads
		/// nothing. Loading runs on a new thread, and ConstructAsync reads the dto property rather
		/// than its argument.
		/// </summary>
		public void Construct(object vo)
		{
			HasData = true;
			dto = (vo as ReplenishmentVarianceVO);
			if (dto != null)
			{
				Name = dto.Name;
				ID = dto.ID;
				new Thread(delegate()
				{
					ConstructAsync(vo);
				}).Start();
			}
		}

		/// <summary>
		/// Runs on a worker thread. Order matters: categories are fetched before selections are
		/// mapped onto them, counters are fetched before dto.counters can be matched, and
		/// conditions are built before the exclusion marks are written back onto the sheet.
		/// </summary>
		public void ConstructAsync(object obj)
		{
			if (isEdit)
			{
				base.DisplayName = LanguageManager.GetResource("Replenishment_E");
				// Type 0 means Master and anything else Special; Status 0 means Deactive.
				Type = ((dto.Type != 0) ? "Special" : "Master");
				SelectedStatus = ((dto.Status != 0) ? "Active" : "Deactive");
			}
			else
			{
				base.DisplayName = LanguageManager.GetResource("Replenishment_A");
			}
			BusyChange(isVisible: true);
			Type = ((dto.Type != 0) ? "Special" : "Master");
			AllowCM = dto.AllowCM;
			if (masterDataServices == null)
			{
				masterDataServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
			}
			// Distributors and counter classes are fetched as authorized, not-deleted categories
			// of their class; they must be in place before the stored codes below are matched
			// against them.
			ISSMMasterDataService distributorService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
			categorySCO distributorCriteria = new categorySCO
			{
				categoryClass = CategoryConstant.DISTRIBUTOR,
				authorize = true,
				deleteFlag = false,
				deleteFlagSpecified = true
			};
			categoryVO[] distributors = distributorService.SearchCategory(distributorCriteria);
			Distributors = new BindableCollection<categoryVO>(distributors);
			ISSMMasterDataService counterClassService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
			categorySCO counterClassCriteria = new categorySCO
			{
				categoryClass = CategoryConstant.COUNTER_CLASS,
				authorize = true,
				deleteFlag = false,
				deleteFlagSpecified = true
			};
			categoryVO[] counterClasses = counterClassService.SearchCategory(counterClassCriteria);
			CounterClasses = new BindableCollection<categoryVO>(counterClasses);
			// An empty property name tells listeners that every property changed, refreshing all
			// bindings after the bulk load.
			NotifyOfPropertyChange(string.Empty);
			if (masterDataServices != null)
			{
				// Stored codes are de-duplicated and matched to master-data objects by code;
				// backing fields are set directly and notified once, and a selection is kept only
				// when at least one code matched.
				if (dto.brands != null)
				{
					IList list = ProcurementUtils.AbsGetSelectItem(BriviRen.Procurement.Infrastructure.MasterData.Brands, dto.brands.Distinct(), (IEnumerable<counterBrandVO> x, string y) => x.Where((counterBrandVO t) => t.Code.Equals(y)));
					if (list != null && list.Count > 0)
					{
						_selectedBrands = list;
						NotifyOfPropertyChange(() => SelectedBrands);
					}
				}
				if (dto.regions != null)
				{
					IList selectedRegions = ProcurementUtils.AbsGetSelectItem(BriviRen.Procurement.Infrastructure.MasterData.Regions, dto.regions.Distinct(), (IEnumerable<categoryVO> x, string y) => x.Where((categoryVO t) => t.Code.Equals(y)));
					if (selectedRegions != null && selectedRegions.Count > 0)
					{
						_selectedRegions = selectedRegions;
						NotifyOfPropertyChange(() => SelectedRegions);
					}
				}
				if (dto.counterClasses != null)
				{
					IList selectedCounterClasses = ProcurementUtils.AbsGetSelectItem(CounterClasses, dto.counterClasses.Distinct(), (IEnumerable<categoryVO> x, string y) => x.Where((categoryVO t) => t.Code.Equals(y)));
					if (selectedCounterClasses != null && selectedCounterClasses.Count > 0)
					{
						_selectedCounterClasses = selectedCounterClasses;
						NotifyOfPropertyChange(() => SelectedCounterClasses);
					}
				}
				if (dto.distributors != null)
				{
					IList selectedDistributors = ProcurementUtils.AbsGetSelectItem(Distributors, dto.distributors.Distinct(), (IEnumerable<categoryVO> x, string y) => x.Where((categoryVO t) => t.Code.Equals(y)));
					if (selectedDistributors != null && selectedDistributors.Count > 0)
					{
						_selectedDistributors = selectedDistributors;
						NotifyOfPropertyChange(() => SelectedDistributors);
					}
				}
				// Counters are fetched synchronously on this thread when none are loaded, so
				// dto.counters has a list to match against.
				if (_inventoriesList == null)
				{
					InventoriesList = new BindableCollection<inventoryVO>();
					UpdateCounterAsyns();
				}
				if (dto.counters != null)
				{
					IList selectedCounters = ProcurementUtils.AbsGetSelectItem(InventoriesList, dto.counters.Distinct(), (IEnumerable<inventoryVO> x, string y) => x.Where((inventoryVO t) => t.Code.Equals(y)));
					if (selectedCounters != null && selectedCounters.Count > 0)
					{
						_selectedInventory = selectedCounters;
						NotifyOfPropertyChange(() => SelectedInventories);
						// Writes the chosen counters as worksheet column headers and restores the
						// exclusion marks.
						UpdateInventoryDeactiveCodeAsync();
					}
				}
				if (dto.productBrandCodes != null)
				{
					// Product brands are matched by categoryCode; going through the setter also
					// updates the deactivated tab's visibility.
					SelectedItemBrand = BriviRen.Procurement.Infrastructure.MasterData.ItemBrands.Where((itemClassVO x) => dto.productBrandCodes.Contains(x.categoryCode)).ToList();
				}
				else
				{
					SelectedItemBrand = null;
				}
			}
			// A stored Master rule becomes condition controls: each numeric field above zero, a
			// non-empty SCD list and each set flag adds a control holding its value plus the
			// ConditionWrapper with the matching code. Example: AMSO 5, RCD null and
			// UseCurrentStockFlag set yield the AMSO and SOH conditions in that order; a value of
			// 0 counts as absent.
			if (dto.varianceRuleVO != null && dto.varianceRuleVO.master != null)
			{
				ReplenishmentVarianceMaster = dto.varianceRuleVO.master;
				ReplenishmentVarianceMaster.NotifyAll();
				NotifyOfPropertyChange(() => ReplenishmentVarianceMaster);
				List<ConditionWrapper> listConditionWrapper = ConditionWrapper.GetAll();
				listAbsCondition = new List<AbsCondition>();
				listCondition = new List<ConditionWrapper>();
				// Condition controls are WPF elements placed in a Grid, so they are created on the
				// UI thread.
				Execute.OnUIThread(delegate
				{
					if (ReplenishmentVarianceMaster.AMSO.HasValue && ReplenishmentVarianceMaster.AMSO.Value > decimal.Zero)
					{
						AMSOControl amsoControl = new AMSOControl();
						amsoControl.SetValue(ReplenishmentVarianceMaster.AMSO.Value);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("AMSO")).FirstOrDefault();
						amsoControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
						listAbsCondition.Add(amsoControl);
					}
					if (ReplenishmentVarianceMaster.RCD.HasValue && ReplenishmentVarianceMaster.RCD.Value > decimal.Zero)
					{
						RCDControl rcdControl = new RCDControl();
						rcdControl.SetValue(ReplenishmentVarianceMaster.RCD.Value);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("RCD")).FirstOrDefault();
						rcdControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
						listAbsCondition.Add(rcdControl);
					}
					if (ReplenishmentVarianceMaster.RLT.HasValue && ReplenishmentVarianceMaster.RLT.Value > decimal.Zero)
					{
						RLTControl rltControl = new RLTControl();
						rltControl.SetValue(ReplenishmentVarianceMaster.RLT.Value);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("RLT")).FirstOrDefault();
						rltControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
						listAbsCondition.Add(rltControl);
					}
					if (ReplenishmentVarianceMaster.SCDList != null && ReplenishmentVarianceMaster.SCDList.Count > 0)
					{
						SCDControl scdControl = new SCDControl();
						scdControl.SetValue(new BindableCollection<SCDItemVO>(ReplenishmentVarianceMaster.SCDList));
						listAbsCondition.Add(scdControl);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("SCD")).FirstOrDefault();
						scdControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
					}
					if (ReplenishmentVarianceMaster.UseCurrentStockFlag)
					{
						CurrentStock currentStock = new CurrentStock();
						listAbsCondition.Add(currentStock);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("SOH")).FirstOrDefault();
						currentStock.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
					}
					if (ReplenishmentVarianceMaster.UseMerchandizingStockFlag)
					{
						MSCondition msCondition = new MSCondition();
						listAbsCondition.Add(msCondition);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("MS")).FirstOrDefault();
						msCondition.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
					}
					if (ReplenishmentVarianceMaster.UseStockWarehourseFlag)
					{
						SWHControl swhControl = new SWHControl();
						listAbsCondition.Add(swhControl);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("SWH")).FirstOrDefault();
						swhControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
					}
					if (ReplenishmentVarianceMaster.UseGoodsInTransitFlag)
					{
						GITControl gitControl = new GITControl();
						listAbsCondition.Add(gitControl);
						ConditionWrapper conditionWrapper = listConditionWrapper.Where((ConditionWrapper x) => x.Code.Equals("GIT")).FirstOrDefault();
						gitControl.SetCondition(conditionWrapper);
						listCondition.Add(conditionWrapper);
					}
					// Rebuilds the grid from the wrappers, copying each value into a fresh
					// control, and refills FormularSources.
					UpdateCondition();
				});
			}
			else
			{
				ReplenishmentVarianceMaster = new ReplenishmentVarianceMasterTypeVO();
			}
			// A stored Special rule becomes up to two controls, ProductClass then Barcode.
			if (dto.varianceRuleVO != null && dto.varianceRuleVO.special != null)
			{
				listSpecialAbsCondition = new List<AbsCondition>();
				listSpecialCondition = new List<ConditionWrapper>();
				Execute.OnUIThread(delegate
				{
					List<ConditionWrapper> allSpecial = ConditionWrapper.GetAllSpecial();
					ReplenishmentVarianceSpecial = dto.varianceRuleVO.special;
					if (ReplenishmentVarianceSpecial.ProductClass != null)
					{
						ProductClassCondition productClassCondition = null;
						productClassCondition = new ProductClassCondition();
						ItemPresenter itemPresenter = new ItemPresenter("SelectedItem");
						// Stored class names are matched to the presenter's items by their Class
						// field.
						itemPresenter.SelectedItem = ProcurementUtils.AbsGetSelectItem(itemPresenter.ListItem, ReplenishmentVarianceSpecial.ProductClass, (IEnumerable<SCDItemVO> x, string y) => x.Where((SCDItemVO t) => t.Class.Equals(y)));
						productClassCondition.SetValue(itemPresenter);
						productClassCondition.SetCondition(allSpecial.Where((ConditionWrapper x) => x.Code.Equals("ProductClass")).First());
						listSpecialAbsCondition.Add(productClassCondition);
						listSpecialCondition.AddRange(allSpecial.Where((ConditionWrapper x) => x.Code.Equals("ProductClass")));
					}
					// Each stored barcode is looked up in the catalog by exact UPC; the first hit
					// supplies the code and English name, and barcodes with no hit are left out of
					// the control.
					if (ReplenishmentVarianceSpecial.UPC != null)
					{
						BindableCollection<Item> barcodeItems = new BindableCollection<Item>();
						foreach (string barcode in ReplenishmentVarianceSpecial.UPC)
						{
							WcfCatalog.itemDetailVO[] items = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(new WcfCatalog.itemSCO
							{
								upc = new WcfCatalog.searchTextVO
								{
									eq = barcode
								}
							});
							if (items != null)
							{
								WcfCatalog.itemDetailVO itemDetailVO = items.FirstOrDefault();
								if (itemDetailVO != null)
								{
									barcodeItems.Add(new Item
									{
										ItemCode = itemDetailVO.upc,
										ItemName = itemDetailVO.itemNameEn
									});
								}
							}
						}
						BarcodeCondition barcodeCondition = null;
						barcodeCondition = new BarcodeCondition();
						dynamic barcodeValue = new ExpandoObject();
						// SelectIndex 0 means include the listed barcodes and 1 exclude them;
						// GetVarianVO reads this back into IsInclude.
						barcodeValue.SelectIndex = (ReplenishmentVarianceSpecial.IsInclude ? 0 : 1);
						barcodeValue.Items = barcodeItems;
						barcodeCondition.SetValue(barcodeValue);
						listSpecialAbsCondition.Add(barcodeCondition);
						listSpecialCondition.AddRange(allSpecial.Where((ConditionWrapper x) => x.Code.Equals("Barcode")));
						barcodeCondition.SetCondition(allSpecial.Where((ConditionWrapper x) => x.Code.Equals("Barcode")).First());
					}
					UpdateCondition(IsSpecial: true);
				});
			}
			else
			{
				ReplenishmentVarianceSpecial = new ReplenishmentVarianceSpecialTypeVO();
			}
			// Kept excluded items are drawn onto the sheet as x marks by ConvertSpreadsheetBack.
			if (dto.excludeItems != null && dto.excludeItems.Any())
			{
				listExcluteItems = dto.excludeItems;
			}
			ConvertSpreadsheetBack();
			if (ViewPage != null)
			{
				Execute.OnUIThread(delegate
				{
					ViewPage.mainTab.SelectedIndex = 0;
				});
				// Removing before adding keeps exactly one subscription however often this runs.
				ViewPage.mainTab.SelectionChanged -= mainTab_SelectionChanged;
				ViewPage.mainTab.SelectionChanged += mainTab_SelectionChanged;
			}
			if (ViewPage != null)
			{
				ReplenishmentVarianceMaster.ViewPage = ViewPage;
			}
			BusyChange(isVisible: false);
		}

		/// <summary>
		/// Sets the busy indicator, mirrors it onto the Master VO when one exists, then notifies so
		/// bindings through ReplenishmentVarianceMaster refresh.
		/// </summary>
		private void BusyChange(bool isVisible)
		{
			if (isVisible)
			{
				base.IsBusy = Visibility.Visible;
			}
			else
			{
				base.IsBusy = Visibility.Collapsed;
			}
			if (ReplenishmentVarianceMaster != null)
			{
				ReplenishmentVarianceMaster.IsBusy = base.IsBusy;
			}
			NotifyOfPropertyChange(() => ReplenishmentVarianceMaster);
		}

		/// <summary>
		/// Loads items on a worker thread with the busy indicator shown for the whole run.
		/// </summary>
		public void LoadItemToSheet()
		{
			new Thread(delegate()
			{
				BusyChange(isVisible: true);
				LoadItemToSheetAsync();
				BusyChange(isVisible: false);
			}).Start();
		}

		/// <summary>
		/// Fills columns A and B of the search sheet with non-deleted items of material type YFG
		/// whose status is one of the deactivated statuses and whose brand is among the chosen
		/// product brands. Needs the view and at least one product brand, otherwise does nothing.
		/// </summary>
		private void LoadItemToSheetAsync()
		{
			if (ViewPage != null && SelectedItemBrand != null && SelectedItemBrand.Count > 0)
			{
				IPurchaseService instance = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
				if (instance != null)
				{
					WcfPurchase.itemSCO itemSCO = new WcfPurchase.itemSCO();
					itemSCO.deleteFlag = false;
					itemSCO.deleteFlagSpecified = true;
					itemSCO.itemStatus = new WcfPurchase.searchTextVO
					{
						@in = BriviRen.Procurement.Infrastructure.MasterData.DeactiveItemStatus()
					};
					itemSCO.materialType = new WcfPurchase.searchTextVO
					{
						eq = "YFG"
					};
					itemSCO.brandCode = new WcfPurchase.searchTextVO
					{
						@in = SelectedItemBrand.Cast<itemClassVO>().Select((itemClassVO x) => x.categoryCode).ToArray()
					};
					WcfPurchase.itemDetailVO[] items = instance.searchItem(itemSCO);
					if (items != null && items.Any())
					{
						// sheet is assigned inside the UI-thread delegate and read by the loop
						// below, which relies on OnUIThread having run that delegate before
						// returning.
						Worksheet sheet = null;
						Execute.OnUIThread(delegate
						{
							sheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
							int rowCount = sheet.GetDataRange().RowCount;
							// Old barcodes and descriptions are cleared from row 2 down to the
							// last used row, keeping the header row; e.g. a data range of 40 rows
							// clears A2:A40 and B2:B40.
							if (rowCount > 2)
							{
								sheet[$"A2:A{rowCount.ToString()}"].ClearContents();
								sheet[$"B2:B{rowCount.ToString()}"].ClearContents();
							}
						});
						// With lastRow at 1, as ViewLoad sets it when it creates the sheet, the
						// first item lands on row 2 under the headers.
						int row = lastRow + 1;
						// A new map replaces the old one because every row is rewritten.
						searchDictionary = new Dictionary<string, int>();
						for (int i = 0; i < items.Length; i++)
						{
							WcfPurchase.itemVO item = items[i];
							// The write is tried from this worker thread first and retried on the
							// UI thread on failure; if that fails too the item is skipped without
							// advancing row, so the next item takes that row and the skipped UPC
							// is not indexed.
							try
							{
								sheet.Cells[$"A{row}"].SetValue(item.upc);
								sheet.Cells[$"B{row}"].SetValue(item.itemNameEn);
							}
							catch (Exception ex)
							{
								base.logWriter.Write(ex, "Procurement");
								try
								{
									Execute.OnUIThread(delegate
									{
										sheet.Cells[$"A{row}"].SetValue(item.upc);
										sheet.Cells[$"B{row}"].SetValue(item.itemNameEn);
									});
								}
								catch (Exception ex2)
								{
									base.logWriter.Write(ex2, "Procurement");
									continue;
								}
							}
							// For a duplicate UPC the first row is kept.
							if (!searchDictionary.ContainsKey(item.upc))
							{
								searchDictionary.Add(item.upc, row);
							}
							int nameLength = 0;
							if (!string.IsNullOrEmpty(item.itemNameEn))
							{
								nameLength = item.itemNameEn.Length;
							}
							// Tracks the longest English name to size column B; e.g. 30 characters
							// gives a width of 30 × 28 = 840.
							if (nameLength > maxlength)
							{
								maxlength = nameLength;
							}
							row++;
						}
						Execute.OnUIThread(delegate
						{
							sheet.Columns["B"].Width = maxlength * 28;
							ViewPage.spreadsheetDeactiveSKU.Document.Worksheets.ActiveWorksheet = sheet;
						});
						BusyChange(isVisible: false);
					}
					else
					{
						BusyChange(isVisible: false);
						DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
					}
					// Rebuilds counter headers and restores marks on another thread once items and
					// searchDictionary are in place.
					UpdateInventoryDeactiveCode();
				}
			}
		}

		/// <summary>
		/// Called when the view is loaded. The first time the search sheet is missing, the active
		/// worksheet is renamed and given Barcode and Description headers in A1 and B1, and lastRow
		/// is set to 1.
		/// </summary>
		public void ViewLoad(object obj)
		{
			ViewPage = (obj as ReplenishmentVarianceView);
			if (!ViewPage.spreadsheetDeactiveSKU.Document.Worksheets.Contains(_searchSheet))
			{
				Worksheet activeWorksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets.ActiveWorksheet;
				activeWorksheet.Name = _searchSheet;
				activeWorksheet.FreezeRows(0);
				activeWorksheet.Cells.ClearContents();
				activeWorksheet.Cells["A1"].SetValue(_material);
				activeWorksheet.Columns["A"].Width = 400.0;
				activeWorksheet.Cells["B1"].SetValue(_description);
				lastRow = 1;
			}
			// When nothing has been constructed yet, an empty variance is loaded on a worker
			// thread.
			if (!HasData)
			{
				ViewPage.mainTab.SelectionChanged -= mainTab_SelectionChanged;
				ViewPage.mainTab.SelectionChanged += mainTab_SelectionChanged;
				new Thread(delegate()
				{
					Construct();
				}).Start();
			}
			if (this.ViewActivedSuccess != null)
			{
				this.ViewActivedSuccess(this);
			}
		}

		/// <summary>
		/// SelectionChanged is a bubbling routed event, so selection changes in controls inside the
		/// tabs arrive here too; the tab control's index is re-read each time. Index 2 is the
		/// deactivated-items tab: it reloads items and switches the toolbar. The first other change
		/// also loads the sheet once; later changes read the marks back into listExcluteItems and
		/// reset the toolbar for the current tab.
		/// </summary>
		private void mainTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			selectedTab = (sender as TabControl).SelectedIndex;
			if (selectedTab == 2)
			{
				LoadItemToSheet();
				isFirstTime = false;
				TemplateType = "Replenishment_Deactive";
			}
			else if (activeTabDeactiveMaterial)
			{
				activeTabDeactiveMaterial = false;
				LoadItemToSheet();
			}
			else
			{
				listExcluteItems = ConvertSpreadsheet();
				TemplateType = "Replenishment_A";
				UpdateButton();
			}
		}

		/// <summary>
		/// True only on tab index 3 with a Barcode special condition present; Export, Import and
		/// the toolbar then target the barcode condition's spreadsheet instead of the
		/// deactivated-items sheet.
		/// </summary>
		private bool CheckMaterial()
		{
			if (selectedTab == 3 && listSpecialAbsCondition != null)
			{
				return listSpecialAbsCondition.Any((AbsCondition x) => x.Condition.Code.Equals("Barcode"));
			}
			return false;
		}

		private void UpdateButton()
		{
			if (CheckMaterial())
			{
				TemplateType = "Replenishment_Deactive";
			}
			else
			{
				TemplateType = "Replenishment_A";
			}
		}

		/// <summary>
		/// Adds the chosen Master condition type once per code; an empty choice shows an error and
		/// changes nothing. UpdateCondition then creates its control.
		/// </summary>
		public void AddMoreCondition()
		{
			if (listCondition == null)
			{
				listCondition = new List<ConditionWrapper>();
			}
			if (ConditionSelected == null || ConditionSelected.Code == null || ConditionSelected.Code.Length == 0)
			{
				DialogHelper.ShowErrorMessage("Error");
				return;
			}
			if (!listCondition.Any((ConditionWrapper x) => x.Code.Equals(ConditionSelected.Code)))
			{
				listCondition.Add(ConditionSelected);
			}
			UpdateCondition();
		}

		public void AddMoreSpecialCondition()
		{
			if (listSpecialCondition == null)
			{
				listSpecialCondition = new List<ConditionWrapper>();
			}
			if (ConditionSpecialSelected == null || ConditionSpecialSelected.Code == null || ConditionSpecialSelected.Code.Length == 0)
			{
				DialogHelper.ShowErrorMessage("Error");
				return;
			}
			if (!listSpecialCondition.Any((ConditionWrapper x) => x.Code.Equals(ConditionSpecialSelected.Code)))
			{
				listSpecialCondition.Add(ConditionSpecialSelected);
			}
			UpdateCondition(IsSpecial: true);
		}

		/// <summary>
		/// obj is the condition code. The matching wrapper and every control with that code are
		/// removed, then the grid is rebuilt.
		/// </summary>
		public void RemoveCondition(object obj)
		{
			if (listCondition != null)
			{
				string code = obj as string;
				ConditionWrapper conditionWrapper = listCondition.Where((ConditionWrapper x) => x.Code.Equals(code)).FirstOrDefault();
				if (conditionWrapper != null)
				{
					listCondition.Remove(conditionWrapper);
					// Matches are copied to a new list first because removing from
					// listAbsCondition while enumerating its Where query would throw.
					new List<AbsCondition>(listAbsCondition.Where((AbsCondition x) => x.Condition.Code.Equals(code))).Apply(delegate(AbsCondition x)
					{
						listAbsCondition.Remove(x);
					});
				}
			}
			UpdateCondition();
		}

		public void RemoveConditionSpecial(object obj)
		{
			if (listSpecialCondition != null)
			{
				string code = obj as string;
				ConditionWrapper conditionWrapper = listSpecialCondition.Where((ConditionWrapper x) => x.Code.Equals(code)).FirstOrDefault();
				if (conditionWrapper != null)
				{
					listSpecialCondition.Remove(conditionWrapper);
					new List<AbsCondition>(listSpecialAbsCondition.Where((AbsCondition x) => x.Condition.Code.Equals(code))).Apply(delegate(AbsCondition x)
					{
						listSpecialAbsCondition.Remove(x);
					});
				}
			}
			UpdateCondition(IsSpecial: true);
		}

		/// <summary>
		/// Lists are created on demand, so callers may run before any condition exists. For Master,
		/// FormularSources is refilled with the chosen codes in display order, e.g. AMSO then SOH;
		/// for Special the toolbar is re-evaluated because adding or removing Barcode changes it.
		/// </summary>
		private void UpdateCondition(bool IsSpecial = false)
		{
			if (!IsSpecial)
			{
				if (listAbsCondition == null)
				{
					listAbsCondition = new List<AbsCondition>();
				}
				if (listCondition == null)
				{
					listCondition = new List<ConditionWrapper>();
				}
				AbsUpdate(listAbsCondition, listCondition, isSpecial: false);
				if (ReplenishmentVarianceMaster != null && ReplenishmentVarianceMaster.FormularSources != null)
				{
					ReplenishmentVarianceMaster.FormularSources.Clear();
				}
				listCondition.Apply(delegate(ConditionWrapper x)
				{
					ReplenishmentVarianceMaster.FormularSources.Add(x.Code);
				});
				NotifyOfPropertyChange(() => ConditionContent);
				return;
			}
			if (listSpecialAbsCondition == null)
			{
				listSpecialAbsCondition = new List<AbsCondition>();
			}
			if (listSpecialCondition == null)
			{
				listSpecialCondition = new List<ConditionWrapper>();
			}
			AbsUpdate(listSpecialAbsCondition, listSpecialCondition, isSpecial: true);
			UpdateButton();
		}

		/// <summary>
		/// Rebuilds a condition panel with one auto-height grid row per chosen wrapper. Each row
		/// holds a fresh control from GetInstance, which takes over the value of any existing
		/// control with the same code and then replaces it in listAbsCondition. Codes GetInstance
		/// doesn't know get an empty row and no control. The grid becomes ConditionContent for
		/// Master or SpecialData for Special.
		/// </summary>
		private void AbsUpdate<AbstractCondition, ConditionWrapperItem>(List<AbstractCondition> listAbsCondition, List<ConditionWrapperItem> listCondition, bool isSpecial) where AbstractCondition : AbsCondition, new()where ConditionWrapperItem : ConditionWrapper, new()
		{
			Grid grid = new Grid();
			for (int i = 0; i < listCondition.Count(); i++)
			{
				ConditionWrapperItem conditionItem = listCondition.ElementAt(i);
				grid.RowDefinitions.Add(new RowDefinition
				{
					Height = GridLength.Auto
				});
				AbstractCondition instance = GetInstance<AbstractCondition>(conditionItem.Code);
				if (instance != null)
				{
					instance.SetCondition(conditionItem);
					if (listAbsCondition.Any((AbstractCondition x) => x.Condition.Code.Equals(conditionItem.Code)))
					{
						AbstractCondition abstractCondition = listAbsCondition.Where((AbstractCondition x) => x.Condition.Code.Equals(conditionItem.Code)).FirstOrDefault();
						instance.SetValue(abstractCondition.GetValue());
					}
					Grid.SetRow(instance, i);
					grid.Children.Add(instance);
					new List<AbstractCondition>(listAbsCondition.Where((AbstractCondition x) => x.Condition.Code.Equals(conditionItem.Code))).Apply(delegate(AbstractCondition x)
					{
						listAbsCondition.Remove(x);
					});
					listAbsCondition.Add(instance);
				}
			}
			if (!isSpecial)
			{
				ConditionContent = grid;
			}
			else
			{
				SpecialData = grid;
			}
		}

		/// <summary>
		/// Builds a JSON description of an Assembly, Namespace and ClassName, the class name being
		/// the code with a Control suffix; e.g. RCD gives RCDControl.
		/// </summary>
		private string SetupInstance(string Code)
		{
			return new JObject
			{
				{
					"Assembly",
					"BriviRen.Procurement.dll"
				},
				{
					"Namespace",
					"BriviRen.Procurement.Condition"
				},
				{
					"ClassName",
					$"{Code}Control"
				}
			}.ToString();
		}

		/// <summary>
		/// Maps a condition code to a new control; SOH, MS, Barcode and ProductClass use classes
		/// without the Control suffix. An unknown code, or a control that is not a T, gives null.
		/// </summary>
		private T GetInstance<T>(string code) where T : AbsCondition, new()
		{
			switch (code)
			{
			case "AMSO":
				return new AMSOControl() as T;
			case "RCD":
				return new RCDControl() as T;
			case "RLT":
				return new RLTControl() as T;
			case "SCD":
				return new SCDControl() as T;
			case "SOH":
				return new CurrentStock() as T;
			case "MS":
				return new MSCondition() as T;
			case "Barcode":
				return new BarcodeCondition() as T;
			case "ProductClass":
				return new ProductClassCondition() as T;
			case "SWH":
				return new SWHControl() as T;
			case "GIT":
				return new GITControl() as T;
			default:
				return default(T);
			}
		}

		/// <summary>
		/// Set by Construct; ViewLoad starts an empty load only while it is still false.
		/// </summary>
		public bool HasData
		{
			get;
			set;
		}

		private ReplenishmentVarianceView ViewPage
		{
			get;
			set;
		}

		private ISSMMasterDataService masterDataServices
		{
			get;
			set;
		}

		public void Search()
		{
			SearchAsync();
		}

		/// <summary>
		/// Searches only on Enter and marks the key handled so it goes no further.
		/// </summary>
		public void Search(KeyEventArgs eventArgs, object text)
		{
			if (eventArgs.Key == Key.Return)
			{
				SearchAsync(text as string);
				eventArgs.Handled = true;
			}
		}

		/// <summary>
		/// Runs synchronously despite the name. A non-null key replaces ItemCode. The row from
		/// searchDictionary is 1-based, so one is subtracted for ScrollToRow's zero-based index
		/// before the barcode cell is selected. Unknown or empty codes show a not-found message.
		/// </summary>
		public void SearchAsync(string key = null)
		{
			if (key != null)
			{
				ItemCode = key;
			}
			if (!string.IsNullOrEmpty(ItemCode) && searchDictionary.ContainsKey(ItemCode))
			{
				Worksheet activeWorksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
				activeWorksheet.ScrollToRow(searchDictionary[ItemCode] - 1);
				activeWorksheet.SelectedCell = activeWorksheet.Cells[$"A{searchDictionary[ItemCode]}"];
			}
			else
			{
				DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
			}
		}

		/// <summary>
		/// Validation has two passes. Revalidate checks the name and product brands and stops the
		/// save on any error. RevalidateAll re-reads the scope fields, and saving continues when no
		/// error was flagged or when match shows at least one scope collection is filled. validate
		/// is on only around each pass because the indexer checks nothing otherwise.
		/// </summary>
		public void Save()
		{
			ReplenishmentVarianceMaster.ErrorOccur = Visibility.Collapsed;
			ReplenishmentVarianceMaster.ErrorContent = string.Empty;
			BusyChange(isVisible: true);
			match = false;
			validate = true;
			Revalidate();
			validate = false;
			if (error)
			{
				BusyChange(isVisible: false);
				return;
			}
			validate = true;
			RevalidateAll();
			validate = false;
			if (!error || match)
			{
				error = false;
				// GetVarianVO can set error from condition or VO validation, which ends the save
				// here without a message.
				object varianVO = GetVarianVO();
				if (!error)
				{
					varianceVO varianceVO = ReplenishmentVarianceExtension.TransformBack(ObjectTransformManager<GenericTransformManager>.Instance, varianVO as ReplenishmentVarianceVO);
					// -1 stays as the marker that no id came back; a new variance takes the
					// returned id.
					long savedId = -1L;
					try
					{
						if (isEdit)
						{
							savedId = base.dataService.updateVariance(varianceVO);
						}
						else
						{
							savedId = base.dataService.addVariance(varianceVO);
							varianceVO.varianceId = savedId;
						}
					}
					catch (Exception exception)
					{
						Logger.Write(exception, "Procurement");
						// A business fault is shown inside the Master panel and the screen stays
						// open; the finally block still clears the busy indicator. Other failures
						// are logged and fall through to the not-saved message.
						if (exception is FaultException<BusinessException> faultException)
						{
							ReplenishmentVarianceMaster.ErrorOccur = Visibility.Visible;
							ReplenishmentVarianceMaster.ErrorContent = faultException.Message;
							NotifyOfPropertyChange(() => ReplenishmentVarianceMaster);
							return;
						}
						base.logWriter.Write(exception, "Procurement");
					}
					finally
					{
						BusyChange(isVisible: false);
					}
					if (savedId != -1)
					{
						DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
						// Only edits notify the listener, passing the saved VO transformed back to
						// the client model.
						if (this.EditSuccess != null && isEdit)
						{
							this.EditSuccess(ReplenishmentVarianceExtension.Transform(ObjectTransformManager<GenericTransformManager>.Instance, varianceVO), EventArgs.Empty);
						}
						TryClose();
					}
					else
					{
						DialogHelper.ShowInformationMessage("Can not save variance");
					}
				}
			}
			BusyChange(isVisible: false);
		}

		/// <summary>
		/// Reassigning Name and raising SelectedItemBrand make bound validation re-read the indexer
		/// for those fields, which sets error.
		/// </summary>
		private void Revalidate()
		{
			error = false;
			Name = Name;
			NotifyOfPropertyChange(() => SelectedItemBrand);
		}

		/// <summary>
		/// Each self-assignment raises a change so the indexer re-reads that scope field. The first
		/// filled field sets match; when match is set, the second pass re-reads them all, so each
		/// now passes without its required-field message.
		/// </summary>
		private void RevalidateAll()
		{
			error = false;
			SelectedInventories = SelectedInventories;
			SelectedBrands = SelectedBrands;
			SelectedDistributors = SelectedDistributors;
			SelectedRegions = SelectedRegions;
			SelectedCounterClasses = SelectedCounterClasses;
			if (match)
			{
				SelectedInventories = SelectedInventories;
				SelectedBrands = SelectedBrands;
				SelectedDistributors = SelectedDistributors;
				SelectedRegions = SelectedRegions;
				SelectedCounterClasses = SelectedCounterClasses;
			}
		}

		/// <summary>
		/// Copies the selections as code arrays and the scalar fields into dto, then fills only the
		/// rule for the chosen type and nulls the other. dto.varianceRuleVO must already exist,
		/// since only dto itself is created here. A failing condition stops the loop with error
		/// set, and the rule is then not attached.
		/// </summary>
		private object GetVarianVO()
		{
			if (dto == null)
			{
				dto = new ReplenishmentVarianceVO();
			}
			dto.brands = ProcurementUtils.GetGenericItem<counterBrandVO>(SelectedBrands, "counterBrandCode").ToArray();
			dto.regions = ProcurementUtils.GetGenericItem<categoryVO>(SelectedRegions, "Code").ToArray();
			dto.distributors = ProcurementUtils.GetGenericItem<categoryVO>(SelectedDistributors, "Code").ToArray();
			dto.counterClasses = ProcurementUtils.GetGenericItem<categoryVO>(SelectedCounterClasses, "Code").ToArray();
			dto.counters = ProcurementUtils.GetGenericItem<inventoryVO>(SelectedInventories, "inventoryCode").ToArray();
			dto.productBrandCodes = ProcurementUtils.GetGenericItem<itemClassVO>(SelectedItemBrand, "categoryCode").ToArray();
			dto.Name = Name;
			// Master is type 0 and Special 1; Status 0 is Deactive and 1 Active.
			dto.Type = (Type.Contains("Master") ? ((byte)0) : ((byte)1));
			dto.Status = (SelectedStatus.Contains("Deactive") ? ((byte)0) : ((byte)1));
			dto.AllowCM = AllowCM;
			if (dto.Type == 0)
			{
				if (ReplenishmentVarianceMaster == null)
				{
					ReplenishmentVarianceMaster = new ReplenishmentVarianceMasterTypeVO();
				}
				else
				{
					// The existing VO is cleared with ClearAll before the loop writes values from
					// the controls still listed.
					ReplenishmentVarianceMaster.ClearAll();
				}
				if (listAbsCondition != null)
				{
					foreach (AbsCondition item in listAbsCondition)
					{
						error = item.GetError();
						if (error)
						{
							break;
						}
						// Exact type comparisons, so each control sets only its own field.
						if (item.GetType() == typeof(SCDControl))
						{
							ReplenishmentVarianceMaster.SCDList = (item.GetValue() as BindableCollection<SCDItemVO>).ToList();
						}
						if (item.GetType() == typeof(AMSOControl))
						{
							ReplenishmentVarianceMaster.AMSO = (item.GetValue() as decimal?);
						}
						if (item.GetType() == typeof(RCDControl))
						{
							ReplenishmentVarianceMaster.RCD = (item.GetValue() as decimal?);
						}
						if (item.GetType() == typeof(RLTControl))
						{
							ReplenishmentVarianceMaster.RLT = (item.GetValue() as decimal?);
						}
						if (item.GetType() == typeof(CurrentStock))
						{
							ReplenishmentVarianceMaster.UseCurrentStockFlag = true;
						}
						if (item.GetType() == typeof(MSCondition))
						{
							ReplenishmentVarianceMaster.UseMerchandizingStockFlag = true;
						}
						if (item.GetType() == typeof(SWHControl))
						{
							ReplenishmentVarianceMaster.UseStockWarehourseFlag = true;
						}
						if (item.GetType() == typeof(GITControl))
						{
							ReplenishmentVarianceMaster.UseGoodsInTransitFlag = true;
						}
					}
				}
				if (!error)
				{
					ReplenishmentVarianceMaster.Revalidate();
					error = ReplenishmentVarianceMaster.Error;
					if (!error)
					{
						dto.varianceRuleVO.master = ReplenishmentVarianceMaster;
						dto.varianceRuleVO.special = null;
						// Only Master rules carry the excluded items read from the sheet.
						dto.excludeItems = ConvertSpreadsheet();
					}
				}
			}
			else
			{
				if (ReplenishmentVarianceSpecial == null)
				{
					ReplenishmentVarianceSpecial = new ReplenishmentVarianceSpecialTypeVO();
				}
				else
				{
					ReplenishmentVarianceSpecial.ClearAll();
				}
				if (listSpecialAbsCondition != null)
				{
					foreach (AbsCondition condition in listSpecialAbsCondition)
					{
						// Barcode controls are not checked for errors; the include flag and UPC
						// list come from the value's SelectIndex and Items members.
						if (condition.GetType() == typeof(BarcodeCondition))
						{
							dynamic value = condition.GetValue();
							int? selectIndex = value.SelectIndex as int?;
							if (selectIndex.HasValue)
							{
								ReplenishmentVarianceSpecial.IsInclude = (selectIndex == 0);
							}
							BindableCollection<Item> barcodeItems = value.Items as BindableCollection<Item>;
							ReplenishmentVarianceSpecial.UPC = barcodeItems.Select((Item x) => x.ItemCode).ToArray();
						}
						if (condition.GetType() == typeof(ProductClassCondition))
						{
							error = condition.GetError();
							if (error)
							{
								break;
							}
							IList selectedItem = (condition.GetValue() as ItemPresenter).SelectedItem;
							List<string> list = new List<string>();
							for (int i = 0; i < selectedItem.Count; i++)
							{
								SCDItemVO productClass = selectedItem[i] as SCDItemVO;
								list.Add(productClass.Class);
							}
							ReplenishmentVarianceSpecial.ProductClass = list.ToArray();
						}
					}
				}
				if (!error)
				{
					ReplenishmentVarianceSpecial.Revalidate();
					error = ReplenishmentVarianceSpecial.Error;
					if (!error)
					{
						dto.varianceRuleVO.special = ReplenishmentVarianceSpecial;
						dto.varianceRuleVO.master = null;
					}
				}
			}
			return dto;
		}

		/// <summary>
		/// Reads x marks into exclusion records. The first call after loading returns
		/// listExcluteItems as loaded, before the sheet has been rebuilt. Later calls end any open
		/// cell edit so a typed x counts, then scan one column per counter from index 3, past A and
		/// B, and every row from 2. Counters are the selected ones, or all loaded counters when
		/// none are selected.
		/// </summary>
		private List<ExcludeItemVO> ConvertSpreadsheet()
		{
			if (isFirstTime)
			{
				isFirstTime = false;
				return listExcluteItems;
			}
			List<ExcludeItemVO> list = new List<ExcludeItemVO>();
			ViewPage.spreadsheetDeactiveSKU.CloseCellEditor(CellEditorEnterValueMode.Default);
			Worksheet worksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
			List<inventoryVO> counters = InventoriesList.ToList();
			if (_selectedInventory != null && _selectedInventory.Count > 0)
			{
				counters = _selectedInventory.Cast<inventoryVO>().ToList();
			}
			if (worksheet != null && counters != null)
			{
				for (int i = 0; i < counters.Count; i++)
				{
					string column = ReportUtils.ConvertIndexToColunmName(i + 3);
					for (int j = 2; j <= worksheet.GetDataRange().RowCount; j++)
					{
						string mark = worksheet.Cells[$"{column}{j}"].Value.ToString();
						// A mark is an x in either case. Example: an X in row 7 of the third
						// counter column yields that column's counter code paired with the UPC in
						// A7.
						if (mark != null && mark.ToLower().Equals("x"))
						{
							// The header's Tag holds the counter written by
							// UpdateInventoryDeactiveCode; a header without one falls back to the
							// first counter whose Code starts the header text.
							inventoryVO counter = worksheet.Cells[$"{column}1"].Tag as inventoryVO;
							if (counter == null)
							{
								counter = counters.Where((inventoryVO x) => worksheet.Cells[$"{column}1"].Value.ToString().StartsWith(x.Code)).FirstOrDefault();
							}
							string upc = worksheet.Cells[$"A{j}"].Value.ToString();
							if (counter != null && !string.IsNullOrEmpty(upc))
							{
								ExcludeItemVO excludeItemVO = new ExcludeItemVO();
								excludeItemVO.Counter = counter.inventoryCode;
								excludeItemVO.UPC = upc;
								list.Add(excludeItemVO);
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Reverse of ConvertSpreadsheet: clears old marks from C2 to the last used cell, then
		/// writes an x in each excluded item's row, found through searchDictionary, in every column
		/// whose header Tag carries that counter code. Does nothing without excluded items, without
		/// the search sheet, or with no column past B.
		/// </summary>
		private void ConvertSpreadsheetBack()
		{
			if (listExcluteItems != null && listExcluteItems.Any())
			{
				Worksheet worksheet = null;
				if (ViewPage != null && ViewPage.spreadsheetDeactiveSKU.Document.Worksheets.Contains(_searchSheet))
				{
					worksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
				}
				if (worksheet == null)
				{
					return;
				}
				int columnCount = worksheet.GetDataRange().ColumnCount;
				int rowCount = worksheet.GetDataRange().RowCount;
				string lastColumn = ReportUtils.ConvertIndexToColunmName(columnCount);
				if (columnCount <= 2)
				{
					return;
				}
				Execute.OnUIThread(delegate
				{
					worksheet[$"C2:{lastColumn}{rowCount}"].ClearContents();
				});
				lock (searchDictionary)
				{
					try
					{
						foreach (ExcludeItemVO listExcluteItem in listExcluteItems)
						{
							if (searchDictionary.ContainsKey(listExcluteItem.UPC))
							{
								int row = searchDictionary[listExcluteItem.UPC];
								// GetCol scans only up to the current column count.
								List<string> list = GetCol(listExcluteItem.Counter, columnCount).ToList();
								if (row != 0 && list != null && list.Count > 0)
								{
									list.Apply(delegate(string x)
									{
										Execute.OnUIThread(delegate
										{
											worksheet.Cells[$"{x}{row}"].SetValue("x");
										});
									});
								}
							}
						}
					}
					catch (Exception ex)
					{
						base.logWriter.Write(ex, "Procurement");
					}
				}
			}
		}

		/// <summary>
		/// The VO being edited; Construct sets it and GetVarianVO writes the screen's values back
		/// into it.
		/// </summary>
		public ReplenishmentVarianceVO dto
		{
			get;
			set;
		}

		/// <summary>
		/// Exclusion records as last loaded or read from the sheet; ConvertSpreadsheetBack draws
		/// them as marks.
		/// </summary>
		public List<ExcludeItemVO> listExcluteItems
		{
			get;
			set;
		}

		/// <summary>
		/// Index of the selected main tab, set by the tab handler; CheckMaterial tests it for 3.
		/// </summary>
		public int selectedTab
		{
			get;
			set;
		}

		/// <summary>
		/// Only per-field messages are reported.
		/// </summary>
		public string Error => string.Empty;

		/// <summary>
		/// Returns a message only while validate is on. Name and product brand are always required.
		/// The five scope fields form one group: the first non-empty one sets match, and later
		/// scope fields then skip their check. error is only updated while it is false, so one
		/// failing field keeps it true until Revalidate or RevalidateAll resets it.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string[] scopeColumns = new string[5]
				{
					"SelectedInventories",
					"SelectedBrands",
					"SelectedDistributors",
					"SelectedRegions",
					"SelectedCounterClasses"
				};
				string result = string.Empty;
				if (validate)
				{
					switch (columnName)
					{
					case "Name":
						result = ValidateUtils.ValidateNotEmpty("Variance Name", Name);
						break;
					case "SelectedBrands":
						if (!match)
						{
							result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Brand", SelectedBrands);
							if (string.IsNullOrEmpty(result))
							{
								match = true;
							}
						}
						break;
					case "SelectedRegions":
						if (!match)
						{
							result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Region", SelectedRegions);
							if (string.IsNullOrEmpty(result))
							{
								match = true;
							}
						}
						break;
					case "SelectedDistributors":
						if (!match)
						{
							result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Distributor", SelectedDistributors);
							if (string.IsNullOrEmpty(result))
							{
								match = true;
							}
						}
						break;
					case "SelectedCounterClasses":
						if (!match)
						{
							result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Counter Class", SelectedCounterClasses);
							if (string.IsNullOrEmpty(result))
							{
								match = true;
							}
						}
						break;
					case "SelectedInventories":
						if (!match)
						{
							result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Counter", SelectedInventories);
							if (string.IsNullOrEmpty(result))
							{
								match = true;
							}
						}
						break;
					case "SelectedItemBrand":
						result = ValidateUtils.ValidateCollectionNotNullOrEmpty("Product Brand", SelectedItemBrand);
						break;
					}
				}
				if (!error)
				{
					if (result != null && result.Length > 0)
					{
						error = true;
					}
					else
					{
						error = false;
					}
					// A scope field with no message also sets match, including reads made while
					// validate is off.
					if (!match && !error && scopeColumns.Contains(columnName))
					{
						match = true;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Starts the header rebuild on a worker thread.
		/// </summary>
		public void UpdateInventoryDeactiveCode()
		{
			new Thread(delegate()
			{
				UpdateInventoryDeactiveCodeAsync();
			}).Start();
		}

		/// <summary>
		/// Selected counters take precedence; otherwise the counter list is first refreshed from
		/// the service and every counter gets a column.
		/// </summary>
		private void UpdateInventoryDeactiveCodeAsync()
		{
			if (SelectedInventories != null && SelectedInventories.Count > 0)
			{
				UpdateInventoryDeactiveCode(SelectedInventories);
				return;
			}
			UpdateCounterAsyns();
			UpdateInventoryDeactiveCode(InventoriesList);
		}

		/// <summary>
		/// Rewrites row 1 from column index 3 with one counter per column, storing the counter in
		/// the cell's Tag for later lookups, then restores marks; e.g. three counters go to indexes
		/// 3, 4 and 5. Only header cells are cleared first, and ConvertSpreadsheetBack clears the
		/// old marks.
		/// </summary>
		private void UpdateInventoryDeactiveCode(IList list)
		{
			BusyChange(isVisible: true);
			IEnumerable<inventoryVO> counters = list.Cast<inventoryVO>();
			if (ViewPage != null)
			{
				int columnIndex = 3;
				Worksheet sheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
				int columnCount = sheet.GetDataRange().ColumnCount;
				if (columnCount > 2)
				{
					string endColName = ReportUtils.ConvertIndexToColunmName(columnCount);
					Execute.OnUIThread(delegate
					{
						sheet[$"C1:{endColName}1"].Clear();
					});
				}
				using (IEnumerator<inventoryVO> enumerator = counters.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						inventoryVO item = enumerator.Current;
						string col = ReportUtils.ConvertIndexToColunmName(columnIndex);
						columnIndex++;
						Execute.OnUIThread(delegate
						{
							sheet.Cells[$"{col}1"].SetValue(item.DisplayText);
							sheet.Cells[$"{col}1"].Tag = item;
							sheet.Cells[$"{col}1"].ColumnWidth = 400.0;
						});
					}
				}
			}
			BusyChange(isVisible: false);
			ConvertSpreadsheetBack();
		}

		/// <summary>
		/// Collects the counters stored in header Tags from column index 2 to the last used column;
		/// cells without a counter, such as the Description header, are skipped.
		/// </summary>
		public IList GetAllExistCol()
		{
			List<object> list = new List<object>();
			Worksheet worksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
			int columnCount = 0;
			columnCount = worksheet.GetDataRange().ColumnCount;
			int firstColumn = 2;
			if (firstColumn <= columnCount)
			{
				for (int i = firstColumn; i <= columnCount; i++)
				{
					string colName = ReportUtils.ConvertIndexToColunmName(i);
					inventoryVO counter = worksheet.Cells[$"{colName}1"].Tag as inventoryVO;
					if (counter != null)
					{
						list.Add(counter);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the names of counter columns, from index 3 to lastIndex, whose header counter
		/// has the given inventory code. With the default lastIndex of 2 nothing is scanned and the
		/// result is empty; a counter shown twice yields both columns.
		/// </summary>
		public string[] GetCol(string code, int lastIndex = 2)
		{
			List<string> list = new List<string>();
			Worksheet worksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
			int firstCounterColumn = 3;
			if (firstCounterColumn <= lastIndex)
			{
				for (int i = firstCounterColumn; i <= lastIndex; i++)
				{
					string column = ReportUtils.ConvertIndexToColunmName(i);
					inventoryVO counter = worksheet.Cells[$"{column}1"].Tag as inventoryVO;
					if (counter != null && counter.inventoryCode.Equals(code))
					{
						list.Add(column);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Refreshes counters on a worker thread.
		/// </summary>
		public void UpdateCounter()
		{
			new Thread(delegate()
			{
				UpdateCounterAsyns();
			}).Start();
		}

		/// <summary>
		/// Searches counters matching the chosen brands, regions (as association codes),
		/// distributors and counter classes for this terminal's channel. The list is replaced only
		/// when the returned counter codes differ from the current list.
		/// </summary>
		public void UpdateCounterAsyns()
		{
			BusyChange(isVisible: true);
			List<string> brandCodes = ProcurementUtils.GetGenericItem<counterBrandVO>(SelectedBrands, "counterBrandCode");
			List<string> regionCodes = ProcurementUtils.GetGenericItem<categoryVO>(SelectedRegions, "Code");
			List<string> distributorCodes = ProcurementUtils.GetGenericItem<categoryVO>(SelectedDistributors, "Code");
			List<string> counterClassCodes = ProcurementUtils.GetGenericItem<categoryVO>(SelectedCounterClasses, "Code");
			inventorySCO inventorySCO = new inventorySCO();
			inventorySCO.deleteFlag = false;
			inventorySCO.deleteFlagSpecified = true;
			inventorySCO.brandCodes = brandCodes.ToArray();
			inventorySCO.inventoryType = new searchNumberVO
			{
				eq = 1.0,
				eqSpecified = true
			};
			inventorySCO.distributorCodes = distributorCodes.ToArray();
			inventorySCO.counterClassCodes = counterClassCodes.ToArray();
			inventorySCO.associationCodes = regionCodes.ToArray();
			inventorySCO.channel = Config.GetInstance.Terminal.Channel;
			inventoryVO[] counters = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(inventorySCO);
			if (InventoriesList == null)
			{
				InventoriesList = new BindableCollection<inventoryVO>();
			}
			// A null result empties the list. The comparison is order-sensitive, so the same codes
			// in a different order also replace the collection, while an identical result keeps
			// the current collection and any selection bound to it.
			if (counters == null)
			{
				InventoriesList = new BindableCollection<inventoryVO>();
			}
			else if (!InventoriesList.Select((inventoryVO x) => x.inventoryCode).SequenceEqual(counters.Select((inventoryVO x) => x.inventoryCode)))
			{
				InventoriesList = new BindableCollection<inventoryVO>(counters);
			}
			BusyChange(isVisible: false);
		}

		/// <summary>
		/// On only while Save is re-reading fields; the indexer returns no messages otherwise.
		/// </summary>
		private bool validate
		{
			get;
			set;
		}

		/// <summary>
		/// Set by the indexer and GetVarianVO; Save stops when it ends true.
		/// </summary>
		private bool error
		{
			get;
			set;
		}

		/// <summary>
		/// True once any scope field is non-empty, which meets the scope requirement.
		/// </summary>
		private bool match
		{
			get;
			set;
		}

		/// <summary>
		/// Last header row; ViewLoad sets 1 so items start on row 2.
		/// </summary>
		private int lastRow
		{
			get;
			set;
		}

		/// <summary>
		/// Longest item name written so far, used to size column B.
		/// </summary>
		private int maxlength
		{
			get;
			set;
		}

		public event BriviRen.ServicesInterface.Promotion.CustomEvent.RefreshAfterEdit EditSuccess;

		public string GetName()
		{
			return Name;
		}

		/// <summary>
		/// Returns the screen to a blank new-variance state so it can be reused. Flags, selections
		/// and condition lists are reset, backing fields are cleared directly and then notified
		/// together, and every counter column from index 3 is deleted from the search sheet.
		/// SelectedItemBrand goes through its setter so the deactivated tab hides.
		/// </summary>
		public void ClearAllData()
		{
			validate = false;
			activeTabDeactiveMaterial = true;
			AllowCM = false;
			error = false;
			HasData = false;
			isFirstTime = true;
			isEdit = false;
			SelectedStatus = "Active";
			Name = string.Empty;
			Type = "Master";
			_selectedBrands = null;
			_selectedDistributors = null;
			_selectedCounterClasses = null;
			_selectedRegions = null;
			_selectedInventory = null;
			_inventoriesList = null;
			_distributorList = null;
			SelectedItemBrand = null;
			listExcluteItems = new List<ExcludeItemVO>();
			NotifyOfPropertyChange(() => Distributors);
			NotifyOfPropertyChange(() => SelectedBrands);
			NotifyOfPropertyChange(() => SelectedCounterClasses);
			NotifyOfPropertyChange(() => SelectedDistributors);
			NotifyOfPropertyChange(() => SelectedInventories);
			NotifyOfPropertyChange(() => SelectedRegions);
			if (ViewPage != null && ViewPage.spreadsheetDeactiveSKU.Document.Worksheets.Contains(_searchSheet))
			{
				Worksheet worksheet = ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet];
				int columnCount = worksheet.GetDataRange().ColumnCount;
				int rowCount = worksheet.GetDataRange().RowCount;
				if (columnCount > 2)
				{
					string endColName = ReportUtils.ConvertIndexToColunmName(columnCount);
					string range = $"C1:{endColName}{rowCount}";
					logWriter.Write($"ViewPage is not null >> clear all data range {range}", "Procurement");
					worksheet.Clear(worksheet[range]);
					worksheet[range].Delete(DeleteMode.EntireColumn);
				}
			}
			listAbsCondition = null;
			listCondition = null;
			listSpecialAbsCondition = null;
			listSpecialCondition = null;
			ConditionContent = null;
			SpecialData = null;
		}

		/// <summary>
		/// Saves either the barcode condition's spreadsheet or the deactivated-items workbook, as
		/// CheckMaterial decides; a cancelled dialog does nothing, and a file access IOException is
		/// reported through ExportUtils.
		/// </summary>
		public void Export()
		{
			if (ViewPage != null)
			{
				try
				{
					string fileName = DialogHelper.ShowSaveExcelFileDialog("Item");
					if (!string.IsNullOrEmpty(fileName))
					{
						if (CheckMaterial())
						{
							AbsCondition barcodeCondition = listSpecialAbsCondition.Where((AbsCondition x) => x.Condition.Code.Equals("Barcode")).FirstOrDefault();
							if (barcodeCondition != null)
							{
								(barcodeCondition as BarcodeCondition).spreadsheet.SaveDocument(fileName);
							}
						}
						else
						{
							ViewPage.spreadsheetDeactiveSKU.SaveDocument(fileName);
						}
						DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
					}
				}
				catch (IOException ex)
				{
					ExportUtils.ShowIOViolation(null, new ExportIOViolation
					{
						Exception = ex
					});
				}
			}
		}

		/// <summary>
		/// Loads into the same target Export would save from. Loading replaces the whole workbook,
		/// so a file without the search sheet is reported, since later reads look the sheet up by
		/// name.
		/// </summary>
		public void Import()
		{
			string fileName = DialogHelper.ShowOpenExcelFileDialog("DeactiveSKU");
			if (!string.IsNullOrEmpty(fileName))
			{
				if (CheckMaterial())
				{
					AbsCondition barcodeCondition = listSpecialAbsCondition.Where((AbsCondition x) => x.Condition.Code.Equals("Barcode")).FirstOrDefault();
					if (barcodeCondition != null)
					{
						(barcodeCondition as BarcodeCondition).spreadsheet.LoadDocument(fileName);
					}
				}
				else
				{
					ViewPage.spreadsheetDeactiveSKU.LoadDocument(fileName);
					if (ViewPage.spreadsheetDeactiveSKU.Document.Worksheets[_searchSheet] == null)
					{
						DialogHelper.ShowErrorMessage($"Sheet {_searchSheet} not found. Please re-check.");
					}
				}
			}
		}

		public bool isEdit
		{
			get;
			set;
		}

		public bool isCopy
		{
			get;
			set;
		}

		public event BriviRen.ServicesInterface.Promotion.CustomEvent.ViewActived ViewActivedSuccess;

		public void SetType(int type)
		{
		}

		/// <summary>
		/// Only the other Construct overloads load data; this one throws NotSupportedException.
		/// </summary>
		public void Construct(params object[] param)
		{
			throw new NotSupportedException();
		}
	}
}
