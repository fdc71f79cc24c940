namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Picker of the departments (categories of class DEPARTMENT) for the item filter dialog's DepartmentsList.
    /// </summary>
    public class DepartmentsListViewModel : CategoryListViewModel
    {
        public DepartmentsListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, "DEPARTMENT", parent.DepartmentsList, codes => parent.DepartmentsList = codes)
        {
        }
    }
}
