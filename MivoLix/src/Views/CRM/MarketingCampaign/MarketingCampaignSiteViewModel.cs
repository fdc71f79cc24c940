using System;
using System.Diagnostics;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// A marketing tab of the shell. Campaigns, subscriber lists and their sending are kept by
    /// the e-mail/SMS campaign site at the terminal's EmailSmsCampaign address (the site that
    /// Open_AddMarketing opens); the program has no service of its own for them, so the tab shows
    /// that address and opens the site in the default browser.
    /// </summary>
    public abstract class MarketingCampaignSiteViewModel : MDITabViewBase
    {
        public string CampaignSiteUrl
        {
            get { return Config.GetInstance.Terminal.EmailSmsCampaign; }
        }

        public bool CanOpenCampaignSite
        {
            get { return !string.IsNullOrEmpty(CampaignSiteUrl); }
        }

        /// <summary>
        /// Opens the campaign site like Open_AddMarketing: with no address configured, the error
        /// ERROR_URL_SMS_CAMPAIGN_NOT_FOUND is shown; a failure to start the browser is logged.
        /// </summary>
        public void OpenCampaignSite()
        {
            try
            {
                if (CanOpenCampaignSite)
                {
                    Process.Start(CampaignSiteUrl);
                }
                else
                {
                    DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage(Constants.ERROR_URL_SMS_CAMPAIGN_NOT_FOUND));
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in OpenCampaignSite {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
    }
}
