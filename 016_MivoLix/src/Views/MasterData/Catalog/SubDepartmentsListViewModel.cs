namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Picker of the sub-departments (categories of class SUB_DEPARTMENT) for the item filter dialog's SubDepartmentsList.
    /// </summary>
    public class SubDepartmentsListViewModel : CategoryListViewModel
    {
        public SubDepartmentsListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, "SUB_DEPARTMENT", parent.SubDepartmentsList, codes => parent.SubDepartmentsList = codes)
        {
        }
    }
}
