/*
 * A DevExpress combo box that fills itself with product hierarchy items and cascades selections to
 * other combo boxes through the Caliburn.Micro event aggregator. When loaded in "Auto" mode it
 * fetches one hierarchy class and binds it; in "Manual" mode it only subscribes to the aggregator.
 * Each selection change publishes an ExpandoObject carrying GroupKey, LoadType and EditValue.
 * Handle accepts messages with the same GroupKey and reloads its items when the sender is the
 * level directly above its own, in the chain Brand, Axis, Franchise, Category, Function.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Windows;

namespace BriviRen.UserCtrls.Combobox
{
    public partial class CategoryCB : ComboBoxEdit, IHandle<object>
    {
        #region Properties
        IEventAggregator Aggregator { get; set; }
        public string LoadType { get; set; }
        public string LoadMode { get; set; }
        public string GroupKey { get; set; }
        #endregion

        #region Fields

        ISSMMasterDataService dataService;
        /// <summary>
        /// Cached items from the first "Auto" load; later Loaded events reuse it instead of calling
        /// the service again.
        /// </summary>
        itemClassVO[] data;
        #endregion
        public CategoryCB()
        {
            InitializeComponent();
        }

        private void cb_Axis_Loaded(object sender, RoutedEventArgs e)
        {
            switch (LoadMode)
            {
                case "Auto":
                    #region
                    dataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                    // Loaded can fire more than once, for example when the control is re-added to
                    // the visual tree, so the fetch happens only while nothing is cached.
                    if (data == null)
                    {
                        // A LoadType not listed here leaves data null, so ItemsSource is not
                        // touched.
                        switch (LoadType)
                        {
                            case "Brand":
                                data = dataService.GetProductHierarchyByClass("BRAND");
                                break;
                            case "Axis":
                                data = dataService.GetProductHierarchyByClass("AXE");
                                break;
                            case "Franchise":
                                data = dataService.GetProductHierarchyByClass("FRANCHISE");
                                break;
                            case "Function":
                                data = dataService.GetProductHierarchyByClass("FUNCTION");
                                break;
                            case "Category": 
                                data = dataService.GetProductHierarchyByClass("CATEGORY");
                                break;
                            case "Sample":
                                // The "Sample" list comes from the local service rather than the
                                // master data service, and the selection handler is detached
                                // afterwards, so picks in this box publish no message.
                                data = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetProductHierarchyByClass(CategoryConstant.SAMPLE_FOR);
                                this.SelectedIndex = 0;
                                this.SelectedIndexChanged -= cb_Axis_SelectedIndexChanged;
                                break;
                        }

                    }
                    if (data != null)
                    {
                        this.ItemsSource = new BindableCollection<itemClassVO>(data);
                    }
                    #endregion
                    break;
                case "Manual":
                    // A "Manual" box gets its items only through Handle, after a parent box in the
                    // same group publishes a selection.
                    Aggregator = IoC.Get<IEventAggregator>();
                    Aggregator.Subscribe(this);
                    break;
            }
        }

        private void cb_Axis_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            Aggregator = IoC.Get<IEventAggregator>();
            // An ExpandoObject is used so that Handle, which receives every published object, can
            // recognise these messages by their exact type.
            dynamic message = new System.Dynamic.ExpandoObject();
            message.Key = GroupKey;
            message.Type = LoadType;
            message.Value = this.EditValue;
            Aggregator.Publish(message);
        }
        public void Handle(object message)
        {
            if (message.GetType() == typeof(System.Dynamic.ExpandoObject))
            {
                dynamic msg = message as System.Dynamic.ExpandoObject;
                // Only boxes sharing a GroupKey react to each other; two null keys also count as
                // equal here.
                if (string.Equals(msg.Key as string, this.GroupKey))
                {
                    // If EditValue is not a string, value is null and the message is ignored.
                    string Type = msg.Type as string, value = msg.Value as string;

                    categorySCO scoCat = new categorySCO();
                    if (value != null)
                    {
                        scoCat.parentCodes = new string[] { value };
                        dataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        categoryVO[] result = null;
                        // For example, a "Brand" box publishing Value "B1" makes an "Axis" box in
                        // the same group search class AXE with parentCodes ["B1"]. Every other
                        // box, including the sender itself, matches no case and keeps its items.
                        switch (LoadType)
                        {
                            case "Axis":
                                if ("Brand".Equals(Type))
                                {
                                    // The list is cleared before searching, so a null search
                                    // result leaves the box empty rather than showing the previous
                                    // parent's children.
                                    this.ItemsSource = null;
                                    scoCat.categoryClass = "AXE";
                                    result = dataService.SearchCategory(scoCat);
                                }
                                break;
                            case "Franchise":
                                if ("Axis".Equals(Type))
                                {
                                    this.ItemsSource = null;
                                    scoCat.categoryClass = "FRANCHISE";
                                    result = dataService.SearchCategory(scoCat);
                                }
                                break;
                            case "Category":
                                if ("Franchise".Equals(Type))
                                {
                                    this.ItemsSource = null;
                                    scoCat.categoryClass = "CATEGORY";
                                    result = dataService.SearchCategory(scoCat);
                                }
                                break;
                            case "Function":
                                if ("Category".Equals(Type))
                                {
                                    this.ItemsSource = null;
                                    scoCat.categoryClass = "FUNCTION";
                                    result = dataService.SearchCategory(scoCat);
                                }
                                break;
                        }
                        if (result != null)
                        {
                            // Each reload binds a new collection, replacing rather than merging
                            // the earlier items.
                            this.ItemsSource = new BindableCollection<categoryVO>(result);
                        }
                    }

                }
            }
        }

    }
}
