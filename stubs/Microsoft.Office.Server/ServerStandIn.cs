// Stand-in helper (not part of the server's object model): holds the shared services providers of this
// stand-in. They are read from the XML file named by SPSTANDIN_SSP on first use and written back by
// Save(), which every committing call (Create, Update) makes. The file's form:
// <SharedServices><SharedResourceProvider name=".."><WebApplication url=".." /> the search schema
// (Category, ManagedProperty) </SharedResourceProvider></SharedServices>
using System;
using System.IO;
using System.Xml.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Microsoft.Office.Server.Search")]

namespace Microsoft.Office.Server
{
    public static class ServerStandIn
    {
        private static XElement sRoot;
        private static string sPath;
        private static bool sLoaded;

        internal static XElement Root
        {
            get
            {
                if (!sLoaded)
                {
                    sLoaded = true;
                    string path = Environment.GetEnvironmentVariable("SPSTANDIN_SSP");
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                        Load(path);
                }
                return sRoot ?? new XElement("SharedServices");
            }
        }

        /// <summary>Makes the providers in the given XML file the farm's; Save() writes back to it.</summary>
        public static void Load(string path)
        {
            sRoot = XDocument.Load(path).Root;
            sPath = path;
            sLoaded = true;
        }

        /// <summary>Forgets the providers; the next use reads SPSTANDIN_SSP again.</summary>
        public static void Reset()
        {
            sRoot = null;
            sPath = null;
            sLoaded = false;
        }

        /// <summary>Writes the providers back to the file they came from.</summary>
        public static void Save()
        {
            if (sRoot != null && sPath != null)
                new XDocument(sRoot).Save(sPath);
        }
    }
}
