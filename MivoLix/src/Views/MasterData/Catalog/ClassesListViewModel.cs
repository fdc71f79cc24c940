namespace MivoLix.Views.MasterData.Catalog
{
    using BriviRen.Framework;

    /// <summary>
    /// Picker of the classes (the catalogue's categories, class CATEGORY) for the item filter dialog's ClassesList.
    /// </summary>
    public class ClassesListViewModel : CategoryListViewModel
    {
        public ClassesListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, CategoryConstant.CATEGORY, parent.ClassesList, codes => parent.ClassesList = codes)
        {
        }
    }
}
