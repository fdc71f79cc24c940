namespace MivoLix.Views.MasterData.Catalog
{
    using BriviRen.Framework;

    /// <summary>
    /// Picker of the sub-classes (the functions, categories of class FUNCTION) for the item filter dialog's SubClassesList.
    /// </summary>
    public class SubClassesListViewModel : CategoryListViewModel
    {
        public SubClassesListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, CategoryConstant.FUNCTION, parent.SubClassesList, codes => parent.SubClassesList = codes)
        {
        }
    }
}
