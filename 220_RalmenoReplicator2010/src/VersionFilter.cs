/*
 * XML-serializable version settings, both written as attributes: an integer version count and a
 * flag for major versions only.
 */
using System;
using System.Xml.Serialization;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using Ralmeno.Common;
namespace Ralmeno.Replicator2010
{
    [Serializable()]
    public class VersionFilter
    {

        [XmlAttribute()]
        public int LastestVersionNums;

        [XmlAttribute()]
        public bool OnlyReplicateMajorVersion;

    }
}
