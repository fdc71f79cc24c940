/*
 * A drop-down editor that fills its items from product-hierarchy data, either once when it loads
 * or in response to a selection in another drop-down. In Auto mode the Loaded handler picks a
 * local or remote data service and fetches one hierarchy class chosen by LoadType. In Manual mode
 * it only subscribes to the shared event aggregator. Every selection change publishes an
 * ExpandoObject carrying GroupKey, LoadType and the current EditValue. Handle reloads this control
 * when such a message comes from the same GroupKey and from this control's parent level, so
 * controls sharing a key form a cascade.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace BriviRen.UserCtrls.Combobox
{
    /// <summary>
    /// CategoryCheckCB.xaml 的交互逻辑
    /// </summary>
    public partial class CategoryCheckCB : ComboBoxEdit, IHandle<object>
    {
        private IEventAggregator Aggregator { get; set; }

        /// <summary>
        /// Held as dynamic so the local or the remote service can be called through the same method
        /// names, bound at run time; a missing method only fails when it is called.
        /// </summary>
        private dynamic dataService = null;

        /// <summary>
        /// 下拉元素是根据那种类型加载
        /// Brand；Axis；Franchise；SubFranchise；Function；Category；Color
        /// </summary>
        public string LoadType { get; set; }
        /// <summary>
        /// 加载模式，枚举类型：Manual; Auto
        /// </summary>
        public string LoadMode { get; set; }
         /// <summary>
         /// Ties this control to others in one cascade: Handle ignores messages whose Key differs,
         /// and string.Equals treats two null keys as equal.
         /// </summary>
         public string GroupKey { get; set; }

             private bool isOffline = false;
        public bool IsOffline
        {
            get { return isOffline; }
            set { isOffline = value; }
        }

        /// <summary>
        /// Guards the Loaded handler so that loading the control again neither refetches items nor
        /// subscribes a second time.
        /// </summary>
        bool _isLoaded = false;

        public CategoryCheckCB()
        {
            InitializeComponent();
        }

        private void cb_Axis_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_isLoaded)
            {
                // An unrecognised or null LoadMode does nothing here but still marks the control
                // as loaded.
                switch (LoadMode)
                {
                    case "Auto":
                        if (IsOffline)
                        {
                            dataService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
                        }
                        else
                        {
                            dataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        }
                        itemClassVO[] items = null;
                        // Each LoadType maps to one hierarchy class string, and an unknown type
                        // leaves items null.
                        switch (LoadType)
                        {
                            case "Brand":
                                items = dataService.GetProductHierarchyByClass("BRAND");
                                break;
                            case "Axis":
                                items = dataService.GetProductHierarchyByClass("AXE");
                                break;
                            case "Franchise":
                                items = dataService.GetProductHierarchyByClass("FRANCHISE");
                                break;
                            case "SubFranchise":
                                items = dataService.GetProductHierarchyByClass("SUB_FRANCHISE");
                                break;
                            case "Function":
                                items = dataService.GetProductHierarchyByClass("FUNCTION");
                                break;
                            case "Category":
                                items = dataService.GetProductHierarchyByClass("CATEGORY");
                                break;
                            case "Color":
                                items = dataService.GetProductHierarchyByClass(CategoryConstant.COLOR);
                                break;
                            default:
                                break;
                        }
                        // A null result, from an unknown LoadType or from the service, still gives
                        // an empty bindable list rather than a null source.
                        if (items != null)
                        {
                            this.ItemsSource = new BindableCollection<itemClassVO>(items);
                        }
                        else
                        {
                            this.ItemsSource = new BindableCollection<itemClassVO>();
                        }
                        break;
                    case "Manual":
                        //Deferment load by bus. flag:Brand-->Axis-->Franchise-->SubFranchise/Category-->Function
                        Aggregator = IoC.Get<IEventAggregator>();
                        Aggregator.Subscribe(this);
                        break;
                    default:
                        break;
                }

                _isLoaded = true;
            }
        }

        /// <summary>
        /// Auto-mode controls publish too, so an auto-loaded Brand list can drive Manual children
        /// with the same GroupKey.
        /// </summary>
        private void cb_Axis_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            Aggregator = IoC.Get<IEventAggregator>();
            dynamic da = new System.Dynamic.ExpandoObject();
            da.Key = this.GroupKey;
            da.Type = this.LoadType;
            // EditValue is sent as is; receivers act only when it is a non-empty IList whose items
            // are strings.
            da.Value = this.EditValue;
            Aggregator.Publish(da);
        }

        public void Handle(object message)
        {
            // Only ExpandoObject messages are considered, because this IHandle<object> is offered
            // every object published on the aggregator.
            if (message.GetType() == typeof(System.Dynamic.ExpandoObject))
            {
                dynamic src = message as System.Dynamic.ExpandoObject;
                if (string.Equals(src.Key as string, this.GroupKey))
                {
                    string parentType = src.Type as string;
                    // A single value, or null, that is not an IList gives null here, so nothing is
                    // reloaded.
                    IList pValues = src.Value as IList;
                    categorySCO Sco = new categorySCO();
                    // An empty parent selection leaves the current items as they are rather than
                    // clearing them.
                    if (pValues != null && pValues.Count > 0)
                    {
                        // Cast throws if any selected value is not a string.
                        Sco.parentCodes = pValues.Cast<string>().ToArray();
                        // Always the remote service here, whatever IsOffline is set to.
                        dataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        categoryVO[] items = null;
                        // A level reloads only when the sender is its direct parent. A control's
                        // own message, for example Type Axis reaching the Axis control, matches no
                        // parent and is ignored.
                        switch (LoadType)
                        {
                            case "Axis":
                                {
                                    if ("Brand".Equals(parentType))
                                    {
                                        // Cleared before the search, so if the search returns null
                                        // the list stays empty instead of showing stale children.
                                        this.ItemsSource = null;
                                        Sco.categoryClass = "AXE";
                                        items = dataService.SearchCategory(Sco);
                                    }
                                }
                                break;
                            case "Franchise":
                                {
                                    if ("Axis".Equals(parentType))
                                    {
                                        this.ItemsSource = null;
                                        Sco.categoryClass = "FRANCHISE";
                                        items = dataService.SearchCategory(Sco);
                                    }
                                }
                                break;
                            case "SubFranchise":
                                {
                                    if ("Franchise".Equals(parentType))
                                    {
                                        this.ItemsSource = null;
                                        Sco.categoryClass = "SUB_FRANCHISE";
                                        items = dataService.SearchCategory(Sco);
                                    }
                                }
                                break;
                            case "Category":
                                {
                                    if ("Franchise".Equals(parentType))
                                    {
                                        this.ItemsSource = null;
                                        Sco.categoryClass = "CATEGORY";
                                        items = dataService.SearchCategory(Sco);
                                    }
                                }
                                break;
                            case "Function":
                                {
                                    if ("Category".Equals(parentType))
                                    {
                                        this.ItemsSource = null;
                                        Sco.categoryClass = "FUNCTION";
                                        items = dataService.SearchCategory(Sco);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // When the parent type did not match, items stays null and the previous
                        // ItemsSource is kept.
                        if (items != null)
                        {
                            this.ItemsSource = new BindableCollection<categoryVO>(items);
                        }
                    }
                }
            }
        }
    }
}
