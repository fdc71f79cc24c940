/*
 * View model for a dialog that selects an item to receive; it builds its base item-selection model
 * with null for all five constructor arguments and adds only a Cancel handler that asks the base
 * to close the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using BriviRen.Language;
using System.ComponentModel.Composition;
using BriviRen.Common;
using BriviRen.Framework;
using DevExpress.Xpf.Core;
using BriviRen.DBEntity;
using System.Windows.Resources;
using BriviRen.Security;
using BriviRen.UserCtrls;
using MivoLix;
using DevExpress.Xpf.Grid;
using Caliburn.Micro;

namespace MivoLix.Views
{
    public partial class SelectItemToReceive_DlgModel : SelectItemDlgModel
    {
        //GEN-BEGIN:ClassDeclare SelectItemToReceive_DlgModel
        public SelectItemToReceive_DlgModel() : base(null, null, null, null, null)
        {
        //GEN-END:ClassDeclare SelectItemToReceive_DlgModel
        }

        //GEN-LOG-BEGIN:Method m_btnCancel_Click
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        //GEN-LOG-END:Method m_btnCancel_Click

            {
                // Closing goes through the base model, so Cancel leaves the dialog without
                // choosing an item.
                base.TryClose();
        }
    }
}
