/*
 * Dashboard tab view model whose constructor sets the base field m_bClosable to false.
 */
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views
{
    public class DashBoardModel : MDITabViewBase
    {
        #region Constructor
        public DashBoardModel()
            : base()
        {
            m_bClosable = false ;
        }

        #endregion
    }
}
