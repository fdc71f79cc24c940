/*
 * Builds a credit card type picker window. At construction it reads the card type rows not flagged
 * deleted and adds one button per row to the list. Each button's Tag carries that type's name, id
 * and image path. DescriptionString returns the stored result string, which starts empty.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// Interaction logic for SelectCreditCardType.xaml
    /// </summary>
    public partial class SelectCreditCardType : Window
    {
        string m_strReturn = "";

        public SelectCreditCardType()
        {
            InitializeComponent();
            using (RmsEntities context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The query is deferred and runs during the foreach, so the loop must stay inside
                // this using block before the context is disposed.
                var rows = context.credit_card_type_tbl.Where(item => item.delete_flag == false);

                list.BorderThickness = new Thickness(0);
                foreach (var row in rows)
                {
                    Button btn = new Button();
                    CardTypeInfo attach = new CardTypeInfo();
                    attach.CardTypeName = row.credit_card_type_name;
                    attach.CardTypeID = row.credit_card_type_id;
                    attach.CardTypeImage = Config.GetInstance.Store.PaymentImagePath + @"\cards\" + row.icon_path;
                    btn.Content = row.credit_card_type_name;
                    btn.Tag = attach;
                    list.Items.Add(btn);
                }
            }
            SQLConnectionManager.CloseSharedConnections();
        }

        public string DescriptionString()
        {
            return m_strReturn;
        }
    }
}
