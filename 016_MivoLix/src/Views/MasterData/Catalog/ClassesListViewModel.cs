namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Picker of the classes (categories of class CLASS) for the item filter dialog's ClassesList.
    /// </summary>
    public class ClassesListViewModel : CategoryListViewModel
    {
        public ClassesListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, "CLASS", parent.ClassesList, codes => parent.ClassesList = codes)
        {
        }
    }
}
