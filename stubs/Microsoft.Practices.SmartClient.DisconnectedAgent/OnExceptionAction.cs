// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// What an exception callback asks the request manager to do with the failed request.
    /// </summary>
    public enum OnExceptionAction
    {
        /// <summary>Drop the request.</summary>
        Dismiss = 0,

        /// <summary>Keep it queued until OfflineBehavior.MaxRetries attempts failed, then dead-letter it.</summary>
        Retry = 1
    }
}
