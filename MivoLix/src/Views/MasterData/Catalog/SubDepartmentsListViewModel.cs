namespace MivoLix.Views.MasterData.Catalog
{
    using BriviRen.Framework;

    /// <summary>
    /// Picker of the sub-departments (the sub-axes, categories of class SUB_AXE) for the item filter dialog's SubDepartmentsList.
    /// </summary>
    public class SubDepartmentsListViewModel : CategoryListViewModel
    {
        public SubDepartmentsListViewModel(ItemFilterView_DlgModel parent)
            : base(parent, CategoryConstant.SUB_AXE, parent.SubDepartmentsList, codes => parent.SubDepartmentsList = codes)
        {
        }
    }
}
