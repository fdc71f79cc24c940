#region

using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel.Composition;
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
        }
    }
}
