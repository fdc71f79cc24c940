namespace BriviRen.Services
{
    /// <summary>
    /// Envelope in which the REST server wraps every reply: a status, a message that tells why a
    /// call failed, and the data of a call that succeeded. ServiceBase.SendRequest reads it.
    /// </summary>
    /// <typeparam name="T">Type of the data the call returns.</typeparam>
    public class ResponseDTO<T>
    {
        /// <summary>
        /// Outcome of the call; null when the reply carries no status.
        /// </summary>
        public ResponseStatusDTO? Status { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }

    /// <summary>
    /// Outcome named in the status of a ResponseDTO; read from its name ("SUCCESS", "FAIL").
    /// </summary>
    public enum ResponseStatusDTO
    {
        SUCCESS,
        FAIL
    }
}
