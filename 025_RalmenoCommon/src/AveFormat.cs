namespace Ralmeno.Common
{
    ///<summary>
    /// Reads the encrypted account fields of the agent-info elements a request carries.
    ///</summary>
    public class AveFormat
    {
        public static string DecryptFormatString2(string text)
        {
            return new AveCrypto().Decrypt(text);
        }
    }
}
