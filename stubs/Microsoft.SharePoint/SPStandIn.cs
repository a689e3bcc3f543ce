// Stand-in helper (not part of SharePoint's object model): holds the in-memory farm of this stand-in.
// The farm is read from the XML file named by SPSTANDIN_FARM on first use and written back by Save(),
// which every committing call (Update, Delete, Remove..., Restore, Enable) makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public static class SPStandIn
    {
        private static SPFarm sFarm;
        private static string sPath;
        private static bool sLoaded;

        internal static SPFarm Farm
        {
            get
            {
                if (!sLoaded)
                {
                    sLoaded = true;
                    string path = Environment.GetEnvironmentVariable("SPSTANDIN_FARM");
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                        Load(path);
                }
                return sFarm;
            }
        }

        /// <summary>The FEATURES folder of the farm: beside the farm file.</summary>
        internal static string FeaturesFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sPath ?? ".")), "FEATURES"); }
        }

        /// <summary>Makes the farm in the given XML file the local farm; Save() writes back to it.</summary>
        public static void Load(string path)
        {
            sFarm = SPFarm.Load(XDocument.Load(path).Root);
            sPath = path;
            sLoaded = true;
        }

        /// <summary>Forgets the farm; the next use reads SPSTANDIN_FARM again.</summary>
        public static void Reset()
        {
            sFarm = null;
            sPath = null;
            sLoaded = false;
        }

        /// <summary>Writes the farm back to the file it came from.</summary>
        public static void Save()
        {
            if (sFarm != null && sPath != null)
                new XDocument(sFarm.Write()).Save(sPath);
        }

        internal static string Str(XElement e, string name, string otherwise = null)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? otherwise : a.Value;
        }

        internal static Guid IdOf(XElement e)
        {
            string id = Str(e, "id");
            return id == null ? Guid.NewGuid() : new Guid(id);
        }

        internal static bool Flag(XElement e, string name)
        {
            return string.Equals(Str(e, name), "true", StringComparison.OrdinalIgnoreCase);
        }

        internal static XAttribute At(string name, object value)
        {
            return value == null ? null : new XAttribute(name, value);
        }

        internal static IEnumerable<XElement> PropertiesOf(IEnumerable entries)
        {
            return entries.Cast<DictionaryEntry>().Select(p => new XElement("Property",
                new XAttribute("name", p.Key), At("value", p.Value)));
        }
    }
}
