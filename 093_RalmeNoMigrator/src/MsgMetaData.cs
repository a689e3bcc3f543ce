/*
 * Keeps a dictionary from each metadata property key to a list of strings.
 */
using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    public class MsgMetaData
    {
        private Dictionary<string, List<string>> mMetaDataProperties;
    }
}
