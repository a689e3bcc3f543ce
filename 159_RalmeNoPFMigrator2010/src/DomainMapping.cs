/*
 * An internal class, visible only inside this assembly, that holds a private string-to-string
 * dictionary of domain mappings.
 */
using System.Collections.Generic;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    internal class DomainMapping
    {
        private Dictionary<string, string> mDomainMappings;
    }
}
