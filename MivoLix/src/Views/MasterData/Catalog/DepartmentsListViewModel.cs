namespace MivoLix.Views.MasterData.Catalog
{
    using BriviRen.Framework;

    /// <summary>
    /// Picker of the departments (the catalogue's axes, categories of class AXE) for the item filter dialog's DepartmentsList.
    /// </summary>
    public class DepartmentsListViewModel : CategoryListViewModel
    {
        public DepartmentsListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, CategoryConstant.AXE, parent.DepartmentsList, codes => parent.DepartmentsList = codes)
        {
        }
    }
}
