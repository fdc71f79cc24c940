/*
 * Declares an empty Caliburn.Micro screen whose behavior comes from Screen.
 */
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views.MasterData.Inventory
{
    public class EditAssociationViewModel : Screen
    {
        public EditAssociationViewModel()
        {
        }
    }
}
