/*
 * Holds a design type, string pairs in a SortedDictionary that keeps keys in sorted order, a list
 * of illegal characters and a replacement character.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class XmlBuilder
    {
        SortedDictionary<string, string> AllItems =
            new SortedDictionary<string, string>();
        DesignType mType;
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(XmlBuilder));
        private List<char> mIllegalChars = new List<char>();
        private char mNewReplaceChar;
    }
}
