/*
 * Lets the user choose from the master-data types of class CUS_CHECK_DUPLICATE and stores the
 * choice as one comma-separated config value. The constructor first fills CheckList with one entry
 * per type, then marks the entries whose codes appear in the stored value. Save joins the selected
 * codes, writes them to the server and to the local config store, then closes the tab.
 */
using System;
using System.Windows;
using BriviRen.ServicesInterface.MDITab;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services.CatalogServices;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using BriviRen.Common;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Impl;
using BriviRen.Services.MasterDataServices;

namespace MivoLix.Views
{
    public class CheckDuplicationFieldsViewModel : MDITabViewBase<ICatalogService>
    {
        /// <summary>
        /// Serves twice: as the type class the options are read from, and as the config key under
        /// which the selection is saved and looked up.
        /// </summary>
        private const string CUS_CHECK_DUPLICATE = "CUS_CHECK_DUPLICATE";

        private IMasterLocalService masterLocalService;
        SelectableObjectListT<configVO> _checkList = null;
        public SelectableObjectListT<configVO> CheckList
        {
            get { return _checkList; }
            set { _checkList = value;NotifyOfPropertyChange(() => this.CheckList); }
        }

        protected LogWriter m_logWriter =
                Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        

        public CheckDuplicationFieldsViewModel()
        {
            masterLocalService = new MasterLocalService();
            CheckList = new SelectableObjectListT<configVO>();
            // GetConfigs must run before LoadConfigs, because LoadConfigs only marks items already
            // in the list; in the other order nothing would be selected.
            GetConfigs();
            LoadConfigs();
        }

        #region Code thêm

        private void GetConfigs()
        {
            var arrTypes = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(CUS_CHECK_DUPLICATE);

            foreach (var type in arrTypes)
            {
                var cFGsVO = new configVO();
                // The code is the value matched against the stored list and written back on save;
                // the name is only display text.
                cFGsVO.configKey = type.code;
                cFGsVO.configValue = type.name;
                var item = new SelectableObjectT<configVO>();
                item.Item = cFGsVO;
                CheckList.Add(item);
            }
        }

        public void CheckUncheckItem(SelectableObjectT<configVO> item)
        {
            item.Selected = !item.Selected;
            // The change is raised through the current dispatcher so the bound checkbox reflects
            // the toggled state.
            item.NotifySelectedChanged(System.Windows.Threading.Dispatcher.CurrentDispatcher);
        }

        public void Save()
        {
            var arrConfigs = CheckList.GetAllSelectedItem().ToArray();
            // Selected codes "A" and "B" give configValue "A,B" under key CUS_CHECK_DUPLICATE;
            // with nothing selected the value is an empty string.
            var configVo = parseConfig(arrConfigs);
            CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SaveConfigs(new configVO[] { configVo });
            masterLocalService.SaveConfig(configVo.configKey, configVo.configValue, true);
            TryClose();
        }

        private configVO parseConfig(configVO[] arrConfigs)
        {
            var configVo = new configVO();
            var listFields = new List<string>();
            for (int i = 0; i < arrConfigs.Length; i++)
            {
                listFields.Add(arrConfigs[i].configKey);
            }
            string configValueStr = string.Join(",", listFields);

            configVo.configKey = CUS_CHECK_DUPLICATE;
            configVo.configValue = configValueStr;

            return configVo;
        }

        private void LoadConfigs()
        {
            configVO[] arrConfigs = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigs();
            // A null array from the service is treated as empty, so the search loop is skipped.
            int length = arrConfigs == null ? 0 : arrConfigs.Length;

            String configValueStr = "";
            for (int i = 0; i < length; i++)
            {
                if (arrConfigs[i].configKey == CUS_CHECK_DUPLICATE)
                {
                    configValueStr = arrConfigs[i].configValue;
                    break;
                }
            }
            // With no matching entry the value stays empty and Split yields one empty element,
            // which matches only an item whose code is empty.
            var arrCheck = configValueStr.Split(new char[] { ',' });
            for (int i = 0; i < arrCheck.Length; i++)
            {
                for (int j = 0; j < _checkList.Count; j++)
                {
                    var item = _checkList.ElementAt(j); 
                    // Matching is exact and case-sensitive with no trimming, so a stored "A, B"
                    // would not select an item coded "B".
                    if(arrCheck[i].Equals(item.Item.configKey))
                    {
                        // Only ever sets true; an item not in the stored list is never cleared
                        // here.
                        item.Selected = true;
                    }
                }
            }
        }
        #endregion
    }
}
