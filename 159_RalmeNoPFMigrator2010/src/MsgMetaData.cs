/*
 * Keeps a private dictionary, created empty with each instance, that maps string keys to lists of
 * strings.
 */
using System.Collections.Generic;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class MsgMetaData
    {
        private Dictionary<string, List<string>> mMetaDataProperties = new Dictionary<string, List<string>>();
    }
}
