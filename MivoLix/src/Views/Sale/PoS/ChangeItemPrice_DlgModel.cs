/*
 * Holds the ItemWrapper passed in as CurrentItem and closes with true on OkCmd or Enter, or false
 * on CancelCmd. Nothing is copied or applied here, so any price change has to be made on the
 * CurrentItem object itself.
 */
using Caliburn.Micro;
using System.Windows.Input;

using BriviRen.Common.PoS;

namespace MivoLix.Views.Sale.PoS
{
    public class ChangeItemPrice_DlgModel : Screen
    {
        public ItemWrapper CurrentItem { set; get; }
       
        public ChangeItemPrice_DlgModel(ItemWrapper p_item)
        {
            this.CurrentItem = p_item;
           
        }

        public void CancelCmd()
        {
            this.TryClose(false);
        }

        public void Loaded()
        {

        }
        public void OkCmd()
        {

            this.TryClose(true);
        }
        public void KeyDown(object obj)
        {
            KeyEventArgs e = obj as KeyEventArgs;
            if (e != null && Key.Return == e.Key)
            {
                this.OkCmd();
            }

        }
    }


}
