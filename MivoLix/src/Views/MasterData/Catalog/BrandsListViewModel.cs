namespace MivoLix.Views.MasterData.Catalog
{
    using BriviRen.Framework;

    /// <summary>
    /// Picker of the brands (categories of class BRAND) for the item filter dialog's BrandsList.
    /// </summary>
    public class BrandsListViewModel : CategoryListViewModel
    {
        public BrandsListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, CategoryConstant.BRAND, parent.BrandsList, codes => parent.BrandsList = codes)
        {
        }
    }
}
