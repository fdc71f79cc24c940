namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// Adding a subscriber list (the customers a campaign is sent to) on the campaign site.
    /// </summary>
    public class AddSubscriberListViewModel : MarketingCampaignSiteViewModel
    {
    }
}
