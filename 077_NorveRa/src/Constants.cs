namespace NorveRa
{
    public class Constants
    {
        /// <summary>
        /// Key of the values the tool keeps encrypted (configuration values, the design account password).
        /// </summary>
        public const string Encryptkey = "NorveRa";
    }
}
