/*
 * A name and value pair, as listed in FarmPersistedObject.Properties.
 */
using Ralmeno.Common;




namespace Ralmeno.Sms
{
    [AveVersion("$Revision: 103703 $")]
    public class Property
    {
        public string Name;
        public string Value;
    }
}
