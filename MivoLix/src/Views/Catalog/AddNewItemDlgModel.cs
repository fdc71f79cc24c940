#region

using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel.Composition;
using System;
using System.Linq;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using Caliburn.Micro;
using MivoLix.Views.Common;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;
using BriviRen.Services.MasterDataServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CatService = BriviRen.Services.CatalogServices.ICatalogService;

#endregion

namespace MivoLix.Views.Catalog
{
    public class AddNewItemDlgModel : MDITabViewBase<CatService>
    {
        public AddNewItemDlgModel()
        {
            // Needs a running WPF Application; a missing or non-XmlDataProvider "Language"
            // resource reaches GetLanguageInstance as null.
            var languageInfo = LanguageDOM.GetLanguageInstance(System.Windows.Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider);
            // The tab title follows the loaded language.
            this.DisplayName = languageInfo.GetLanguageByTagName("AddItem");
            // The item types offered are those of the item list's type filter.
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.ITEM_TYPE);
            ItemTypeList = types == null ? new typeVO[0] : types.Where(x => x.code != "1").ToArray();
        }

        /// <summary>
        /// The fields of a new item, as the item import format (FormatImportItems.xml) names them:
        /// material code, EAN / UPC, English and Vietnamese descriptions and item type.
        /// </summary>
        public string Sku { get; set; }
        public string Upc { get; set; }
        public string ItemNameEn { get; set; }
        public string ItemNameVn { get; set; }
        public typeVO[] ItemTypeList { get; private set; }
        public typeVO SelectedItemType { get; set; }

        /// <summary>
        /// Builds the item from the fields and adds it through the catalogue service. On success
        /// an open item list is reloaded and the dialog closes; a business fault shows its
        /// translated message and leaves the dialog open.
        /// </summary>
        public void Save()
        {
            try
            {
                itemVO item = NewItem();
                dataService.AddItem(item);
                DialogHelper.ShowInformationMessage(LanguageResource.MsgDataSavedSuccess);
                MainWindowModel shell = IoC.Get<IBriviRenShell>() as MainWindowModel;
                DisplayItemsListViewModel itemList = shell == null ? null : shell.GetMDIView<DisplayItemsListViewModel>();
                if (itemList != null)
                {
                    itemList.GetItemList();
                }
                TryClose();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                DialogHelper.ShowWarningMessage(LanguageResource.ServerDisconnect);
            }
            catch (System.ServiceModel.FaultException<BusinessException> ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.Failed);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// The item the fields describe; codes and names are trimmed, and the item type is sent
        /// only when one is chosen.
        /// </summary>
        public itemVO NewItem()
        {
            itemVO item = new itemVO
            {
                sku = Sku == null ? null : Sku.Trim(),
                upc = Upc == null ? null : Upc.Trim(),
                itemNameEn = ItemNameEn == null ? null : ItemNameEn.Trim(),
                itemNameVn = ItemNameVn == null ? null : ItemNameVn.Trim()
            };
            int itemType;
            if (SelectedItemType != null && int.TryParse(SelectedItemType.code, out itemType))
            {
                item.itemType = itemType;
                item.itemTypeSpecified = true;
            }
            return item;
        }

        public void Close()
        {
            TryClose();
        }
    }
}
