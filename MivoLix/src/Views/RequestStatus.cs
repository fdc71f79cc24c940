namespace MivoLix.Views
{
    /// <summary>
    /// Status of a substitution request (requestStatus) and, for UnpublishStatusInDetail, of each
    /// of its detail rows once the request is unpublished (status 0: no longer in force).
    /// </summary>
    public enum RequestStatus
    {
        Drafting = 0,
        Publish = 1,
        Unpublish = 2,
        UnpublishStatusInDetail = 0
    }
}
