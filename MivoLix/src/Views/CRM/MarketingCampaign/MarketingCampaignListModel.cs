namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// The marketing campaigns (e-mail and SMS) of the campaign site.
    /// </summary>
    public class MarketingCampaignListModel : MarketingCampaignSiteViewModel
    {
    }
}
