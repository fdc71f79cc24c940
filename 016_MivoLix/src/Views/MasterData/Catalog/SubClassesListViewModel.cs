namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Picker of the sub-classes (categories of class SUB_CLASS) for the item filter dialog's SubClassesList.
    /// </summary>
    public class SubClassesListViewModel : CategoryListViewModel
    {
        public SubClassesListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, "SUB_CLASS", parent.SubClassesList, codes => parent.SubClassesList = codes)
        {
        }
    }
}
