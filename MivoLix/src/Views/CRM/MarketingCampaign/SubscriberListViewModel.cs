namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// The subscriber lists of the campaign site.
    /// </summary>
    public class SubscriberListViewModel : MarketingCampaignSiteViewModel
    {
    }
}
