namespace MivoLix.Views
{
    /// <summary>
    /// Status of a server job (jobVO.status) that an import screen polls: 1 running, 2 finished,
    /// 3 failed (the job's note then holds the error).
    /// </summary>
    public static class JobCode
    {
        public const int PROCESSING = 1;
        public const int COMPLETED = 2;
        public const int ERROR = 3;
    }
}
