namespace MivoLix.Views.Common
{
    /// <summary>
    /// Limits the models' validation checks against.
    /// </summary>
    public class ModelConstant
    {
        /// <summary>
        /// Fewest digits of a telephone or fax number.
        /// </summary>
        public int minTel = 7;

        /// <summary>
        /// Most digits of a telephone or fax number (the E.164 maximum).
        /// </summary>
        public int maxTel = 15;
    }
}
