/*
 * Grid-based condition editor whose rows start as one SCDItemVO for each non-deleted PRODUCT_CLASS
 * category returned by the master data service at construction. The whole items source is the
 * value it returns and the value it replaces, and it never reports an error.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for CDControl.xaml
    /// </summary>
    public partial class CDControl : AbsCondition
    {               
        public CDControl()
        {
            InitializeComponent();

            var source = new BindableCollection<SCDItemVO>();
            var categoryService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();

            // If the container yields no service, the grid still gets an empty collection.
            if (categoryService != null)
            {
                var crit = new categorySCO()
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    categoryClass = "PRODUCT_CLASS"
                };

                var categories = categoryService.SearchCategory(crit);

                // Null or empty search results also leave the collection empty; otherwise each
                // category's Code becomes one row's Class.
                if (categories != null && categories.Count() > 0)
                {
                    categories.Apply(x =>
                    {
                        source.Add(new SCDItemVO() { Class = x.Code });
                    });

                }
                
            }

            gdr.ItemsSource = source;

        }

        public override object GetValue()
        {          
            return gdr.ItemsSource;
        }

        public override void SetValue(object Value)
        {
            // Replaces the rows outright, including the category rows built in the constructor.
            gdr.ItemsSource = Value;
        }

        public override bool GetError()
        {
            return false;
        }
    }
}
