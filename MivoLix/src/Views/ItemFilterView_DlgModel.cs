/*
 * View model for an item-search filter dialog: it holds six category selections (department,
 * sub-department, class, sub-class, brand, collection) as string arrays, each paired with a single
 * display string, plus factory code, item number, year and season. OnAdvanceSearchItem opens one
 * of six list dialogs and passes this model to it. AdvanceSearchItem first validates Year through
 * the IDataErrorInfo indexer, using the _getError and _hasError flags. It then fills the search
 * condition of the item-list tab, runs the query and closes the dialog. ClearAll resets the text
 * fields and drops the stored arrays.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MivoLix.Views
{
    public sealed class ItemFilterView_DlgModel : MDITabViewBase<BriviRen.Security.ISSMBussinessService>, IDataErrorInfo
    {
        private readonly IWindowManager _windowManager;

        private readonly bool _CanFilterItem;
        
        #region Fields
        /// <summary>
        /// Text given to a display property when its list is empty, and to every text field by
        /// ClearAll.
        /// </summary>
        private const string _nullString = "";
        /// <summary>
        /// Localized text read from the "MultiValue" language tag in the constructor; a display
        /// property shows it instead of a value when its list holds more than one entry.
        /// </summary>
        private readonly string _multiValue;

        private readonly XmlDataProvider l_xmlProvider;

        /// <summary>
        /// Backing arrays for the *List properties; ClearAll nulls them directly, so their setters'
        /// derivation and notifications do not run then.
        /// </summary>
        private string[] _departments;
        private string[] _subDepartments;
        private string[] _classes;
        private string[] _subClasses;
        private string[] _brands;
        private string[] _collections;
        private categoryVO _selectedSeason;
        private categoryVO[] _seasonsList;
        #endregion

        #region Properties
        public string FactoryCode { get; set; }
        public string ItemNo { get; set; }
        public string Year { get; set; }
        public string Department { get; set; }
        public string SubDepartment { get; set; }
        public string Class { get; set; }
        public string SubClass { get; set; }
        public string Brand { get; set; }
        public string Collection { get; set; }
        public categoryVO SelectedSeason
        {
            get { return _selectedSeason; }
            set
            {
                _selectedSeason = value;
                NotifyOfPropertyChange(() => SelectedSeason);
            }
        }
        public categoryVO[] SeasonsList
        {
            get { return _seasonsList; }
            set
            {
                _seasonsList = value;
                NotifyOfPropertyChange(() => SeasonsList);
            }
        }
        /// <summary>
        /// Setting the array also derives Department: with {"A","B"} it becomes the MultiValue
        /// text, with {"A"} it becomes "A", and with an empty array it becomes the empty string.
        /// </summary>
        public string[] DepartmentsList
        {
            get { return _departments; }
            set
            {
                _departments = value;
                // The value must not be null, because reading Length on a null array throws
                // NullReferenceException.
                if (DepartmentsList.Length > 1)
                    Department = _multiValue;
                else if (DepartmentsList.Length > 0)
                    Department = DepartmentsList[0];
                else
                    Department = _nullString;

                // Department is an auto-property that raises no notification itself, so the setter
                // raises it here for bound controls.
                NotifyOfPropertyChange(() => Department);
                NotifyOfPropertyChange(() => DepartmentsList);
            }
        }
        /// <summary>
        /// Follows the same one/many/none derivation as DepartmentsList, here for SubDepartment;
        /// the next four list properties repeat it for their own fields.
        /// </summary>
        public string[] SubDepartmentsList
        {
            get { return _subDepartments; }
            set
            {
                _subDepartments = value;
                if (SubDepartmentsList.Length > 1)
                    SubDepartment = _multiValue;
                else if (SubDepartmentsList.Length > 0)
                    SubDepartment = SubDepartmentsList[0];
                else
                    SubDepartment = _nullString;

                NotifyOfPropertyChange(() => SubDepartment);
                NotifyOfPropertyChange(() => SubDepartmentsList);
            }
        }
        public string[] ClassesList
        {
            get { return _classes; }
            set
            {
                _classes = value;
                if (ClassesList.Length > 1)
                    Class = _multiValue;
                else if (ClassesList.Length > 0)
                    Class = ClassesList[0];
                else
                    Class = _nullString;

                NotifyOfPropertyChange(() => Class);
                NotifyOfPropertyChange(() => ClassesList);
            }
        }
        public string[] SubClassesList
        {
            get { return _subClasses; }
            set
            {
                _subClasses = value;
                if (SubClassesList.Length > 1)
                    SubClass = _multiValue;
                else if (SubClassesList.Length > 0)
                    SubClass = SubClassesList[0];
                else
                    SubClass = _nullString;

                NotifyOfPropertyChange(() => SubClass);
                NotifyOfPropertyChange(() => SubClassesList);
            }
        }
        public string[] BrandsList
        {
            get { return _brands; }
            set
            {
                _brands = value;
                if (BrandsList.Length > 1)
                    Brand = _multiValue;
                else if (BrandsList.Length > 0)
                    Brand = BrandsList[0];
                else
                    Brand = _nullString;

                NotifyOfPropertyChange(() => Brand);
                NotifyOfPropertyChange(() => BrandsList);
            }
        }
        public string[] CollectionsList
        {
            get { return _collections; }
            set
            {
                _collections = value;
                if (CollectionsList.Length > 1)
                    Collection = _multiValue;
                else if (CollectionsList.Length > 0)
                    Collection = CollectionsList[0];
                else
                    Collection = _nullString;

                NotifyOfPropertyChange(() => Collection);
                NotifyOfPropertyChange(() => CollectionsList);
            }
        }
        #endregion

        /// <summary>
        /// Takes the main window model so that AdvanceSearchItem can find or activate the item-list
        /// tab; the language resources must already be loaded in the application.
        /// </summary>
        public ItemFilterView_DlgModel(IWindowManager windowManager, MainWindowModel MainView)
        {
            try
            {
                var ss = securityService;

                _windowManager = windowManager;

                this.MainView = MainView;

                // The "Language" application resource must be an XmlDataProvider, or this cast
                // throws InvalidCastException and the constructor's handler receives it.
                l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];

                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("SearchItem");

                _multiValue = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MultiValue");

                var jobUserCache = new CALDAVIODispatcher(true);

                #region Thread cache data
                // Gives jobUserCache a job that fills SeasonsList from the master-data service's
                // categories for CategoryConstant.ITEM_SEASON; the SeasonsList setter raises the
                // change notification.
                jobUserCache.AddJob(new JobWithoutParam(() =>
                {
                    SeasonsList = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.ITEM_SEASON);
                }));
                #endregion
            }
            catch (Exception ex)
            {
                // HandleException returns true when the "UI Policy" wants the exception rethrown;
                // otherwise it is swallowed and construction finishes with whatever fields were
                // already set.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        #region Method
        /// <summary>
        /// Maps searchOption 1–6 to the department, sub-department, class, sub-class, brand and
        /// collection list dialogs, each shown modally with this model as its argument.
        /// </summary>
        public void OnAdvanceSearchItem(int searchOption)
        {
            logWriter.Write("Begin open searchcondition", "General", 2);
            try
            {
                // Any other searchOption opens nothing.
                switch (searchOption)
                {
                    case 1:
                        _windowManager.ShowDialog(new MasterData.Catalog.DepartmentsListViewModel(this));
                        break;
                    case 2:
                        _windowManager.ShowDialog(new MasterData.Catalog.SubDepartmentsListViewModel(this));
                        break;
                    case 3:
                        _windowManager.ShowDialog(new MasterData.Catalog.ClassesListViewModel(this));
                        break;
                    case 4:
                        _windowManager.ShowDialog(new MasterData.Catalog.SubClassesListViewModel(this));
                        break;
                    case 5:
                        _windowManager.ShowDialog(new MasterData.Catalog.BrandsListViewModel(this));
                        break;
                    case 6:
                        _windowManager.ShowDialog(new MasterData.Catalog.CollectionListViewModel(this));
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End open searchcondition", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Open advance search for item
        /// </summary>
        public void AdvanceSearchItem()
        {
            logWriter.Write("Begin advance search", "General", 2);
            try
            {
                // Raising the change notification for Year makes the binding query the indexer
                // while _getError is set; that is the only time Year is validated.
                _getError = true;
                NotifyOfPropertyChange(() => Year);
                _getError = false;
                // _hasError is set by the indexer during that validation pass, so this check
                // depends on the notification above.
                if (!_hasError)
                {
                    // Reuses an item-list tab that MainView already has open, and builds a new one
                    // only when there is none.
                    DisplayItemsListViewModel itemListTab = MainView.GetMDIView<DisplayItemsListViewModel>();
                    if (itemListTab == null)
                        itemListTab = new DisplayItemsListViewModel();

                    // Clears both the advanced-search text and the keyword, so the query runs only
                    // on the filter condition filled below.
                    itemListTab._itemSearch.advancedSearchText = itemListTab.KeywordItemSearch = null;
                    // The year and season have no criterion in the item search.
                    MivoLix.Models.Catalog.ItemSearchCondition.Fill(itemListTab._itemSearch, ItemNo, FactoryCode, DepartmentsList,
                        SubDepartmentsList, ClassesList, SubClassesList, BrandsList, CollectionsList);
                    // Goes back to page 1 before fetching, so a page number from an earlier search
                    // does not carry over to the new result set.
                    itemListTab.PageSelected = 1;
                    itemListTab.GetItemList();

                    itemListTab.GetPages();

                    MainView.ActivateItem(itemListTab);
                }

                // Reset here so the next search starts without the previous validation's error
                // flag.
                _hasError = false;
            }
            catch (Exception ex)
            {
                logWriter.Write("End advance search", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

            // Outside the try block, so it runs after a failed validation as well as after a
            // search, unless the exception handler rethrows.
            TryClose();
        }

        public void ClearAll()
        {
            logWriter.Write("Begin clear all data", "General", 2);
            try
            {
                // Assigned right to left, so every one of these fields gets the empty-string
                // constant.
                Year = Collection = Brand = SubClass = Class = SubDepartment = Department = FactoryCode = _nullString;

                // These properties are plain auto-properties, so each one needs an explicit
                // notification for bound controls to show the cleared value.
                NotifyOfPropertyChange(() => FactoryCode);
                NotifyOfPropertyChange(() => Year);
                NotifyOfPropertyChange(() => Department);
                NotifyOfPropertyChange(() => SubDepartment);
                NotifyOfPropertyChange(() => Class);
                NotifyOfPropertyChange(() => SubClass);
                NotifyOfPropertyChange(() => Brand);
                NotifyOfPropertyChange(() => Collection);

                if (SelectedSeason != null)
                    SelectedSeason = null;
                
                // Nulling the field instead of using the setter avoids the setter's Length read on
                // null, which would throw.
                if (DepartmentsList != null)
                    _departments = null;

                if (SubDepartmentsList != null)
                    _subDepartments = null;

                if (BrandsList != null)
                    _brands = null;

                if (ClassesList != null)
                    _classes = null;

                if (SubClassesList != null)
                    _subClasses = null;

                if (CollectionsList != null)
                    _collections = null;
            }
            catch (Exception ex)
            {
                logWriter.Write("End clear all data", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void Close()
        {
            TryClose();
        }

        /// <summary>
        /// Marks as Selected each entry of catList whose categoryCode equals some string in list;
        /// it never clears a selection, and a null list leaves catList untouched.
        /// </summary>
        public void CheckItem(string[] list, SelectableObjectList<categoryVO> catList)
        {
            if (list != null)
            {
                foreach (var item in catList)
                {
                    foreach (string str in list)
                    {
                        // A null string inside list would throw here, because Equals is called on
                        // it.
                        if (str.Equals(item.Item.categoryCode))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region IDataErrorInfo
        public string Error
        {
            // Always null, so no error is ever reported for the object as a whole, only per
            // property through the indexer.
            get { return null; }
        }

        private bool _getError;
        private bool _hasError;
        /// <summary>
        /// Validates only while _getError is set, and only the "Year" column. Any non-null result
        /// sets _hasError, which AdvanceSearchItem reads after raising the notification for Year.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (_getError)
                {
                    // A null Year passes the check; an empty Year, as ClearAll leaves it, does
                    // not, because int.TryParse("") fails.
                    if (columnName == "Year" && Year != null)
                    {
                        int t;
                        // For example "2023" parses and yields no error, while "20x3" fails and
                        // returns the message.
                        if (!int.TryParse(Year, out t))
                        {
                            result = "Year is wrong format";
                        }
                    }
                }

                if (result != null)
                {
                    _hasError = true;
                }

                return result;
            }
        }
        #endregion

        private void LoadSeason()
        {
            // Runs the same season lookup as the constructor's job, but directly on the calling
            // thread.
            SeasonsList = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.ITEM_SEASON);
        }
    }
}
