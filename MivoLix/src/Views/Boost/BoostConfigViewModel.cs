using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views.Boost
{
    /// <summary>
    /// Dialog of the "boost" data export (Open_BoostConfig): the time of day the server exports
    /// the boost data and the folder it writes to, kept on the server as boost configs
    /// (Constants.BOOST_CONFIG_EXPORT_HOUR, _MINUTE and _PATH), and an export run at once for a
    /// chosen period into a chosen folder.
    /// </summary>
    public class BoostConfigViewModel : ViewModelBase<ISSMMasterDataService>
    {
        #region Members
        private BindableCollection<string> _hours;
        private BindableCollection<string> _minutes;
        private string _selectedHour;
        private string _selectedMinute;
        private string _exportPath;
        private DateTime? _exportFrom;
        private DateTime? _exportTo;
        private string _pathManual;
        #endregion

        #region Properties
        public BindableCollection<string> Hours
        {
            get { return _hours; }
            set { _hours = value; NotifyOfPropertyChange(() => Hours); }
        }

        public BindableCollection<string> Minutes
        {
            get { return _minutes; }
            set { _minutes = value; NotifyOfPropertyChange(() => Minutes); }
        }

        public string SelectedHour
        {
            get { return _selectedHour; }
            set { _selectedHour = value; NotifyOfPropertyChange(() => SelectedHour); }
        }

        public string SelectedMinute
        {
            get { return _selectedMinute; }
            set { _selectedMinute = value; NotifyOfPropertyChange(() => SelectedMinute); }
        }

        /// <summary>
        /// Folder of the scheduled export.
        /// </summary>
        public string ExportPath
        {
            get { return _exportPath; }
            set { _exportPath = value; NotifyOfPropertyChange(() => ExportPath); }
        }

        public DateTime? ExportFrom
        {
            get { return _exportFrom; }
            set { _exportFrom = value; NotifyOfPropertyChange(() => ExportFrom); }
        }

        public DateTime? ExportTo
        {
            get { return _exportTo; }
            set { _exportTo = value; NotifyOfPropertyChange(() => ExportTo); }
        }

        /// <summary>
        /// Folder of the export run at once.
        /// </summary>
        public string PathManual
        {
            get { return _pathManual; }
            set { _pathManual = value; NotifyOfPropertyChange(() => PathManual); }
        }
        #endregion

        #region Constructor
        public BoostConfigViewModel()
        {
            DisplayName = LanguageResource.GetLanguage("BoostConfig");
            Hours = new BindableCollection<string>(Enumerable.Range(0, 24).Select(h => h.ToString()));
            Minutes = new BindableCollection<string>(Enumerable.Range(0, 60).Select(m => m.ToString()));
            try
            {
                boostConfigVO[] configs = dataService.GetBoostConfig();
                SelectedHour = GetConfigValue(configs, Constants.BOOST_CONFIG_EXPORT_HOUR);
                SelectedMinute = GetConfigValue(configs, Constants.BOOST_CONFIG_EXPORT_MINUTE);
                ExportPath = GetConfigValue(configs, Constants.BOOST_CONFIG_EXPORT_PATH);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.Failed);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion

        #region Rules
        /// <summary>
        /// The value stored under the key, or null when the server holds no such config.
        /// </summary>
        public static string GetConfigValue(IEnumerable<boostConfigVO> configs, string key)
        {
            if (configs == null)
            {
                return null;
            }
            boostConfigVO config = configs.FirstOrDefault(c => c != null && c.configKey == key);
            return config == null ? null : config.configValue;
        }

        /// <summary>
        /// The three boost configs to save: export hour, export minute and export folder.
        /// </summary>
        public static boostConfigVO[] BuildConfigs(string hour, string minute, string path)
        {
            return new boostConfigVO[]
            {
                new boostConfigVO { configKey = Constants.BOOST_CONFIG_EXPORT_HOUR, configValue = hour },
                new boostConfigVO { configKey = Constants.BOOST_CONFIG_EXPORT_MINUTE, configValue = minute },
                new boostConfigVO { configKey = Constants.BOOST_CONFIG_EXPORT_PATH, configValue = path }
            };
        }
        #endregion

        #region Actions
        /// <summary>
        /// Saves the schedule and folder on the server and closes the dialog.
        /// </summary>
        public void Apply()
        {
            try
            {
                dataService.UpdateBoostConfig(BuildConfigs(SelectedHour, SelectedMinute, ExportPath));
                TryClose(true);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.Failed);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Has the server export the boost data now, into PathManual for the period chosen (the
        /// service picks the call from the values given).
        /// </summary>
        public void ExportNow()
        {
            try
            {
                dataService.ExportBoostData(PathManual, ExportFrom, ExportTo);
                DialogHelper.ShowInformationMessage(LanguageResource.Success);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.Failed);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            TryClose(false);
        }
        #endregion
    }
}
