namespace Ralmeno.Common
{
    ///<summary>
    /// The product's event log name, the second line of data\version.txt ("Ralmeno" without it).
    ///</summary>
    public class ProductEnvironment
    {
        public static string myProductEvent
        {
            get
            {
                try
                {
                    return AveEnv.ProductEvent;
                }
                catch
                {
                    return "Ralmeno";
                }
            }
        }
    }
}
