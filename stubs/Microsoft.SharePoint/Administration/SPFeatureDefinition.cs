// Stand-in for Microsoft.SharePoint.Administration.SPFeatureDefinition and SPFeatureDefinitionCollection:
// the features installed in the farm (FeatureDefinition elements of the farm XML). Installing reads the
// feature's Id and Scope from its Feature.xml under the FEATURES folder beside the farm file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPFeatureDefinition : SPPersistedObject
    {
    }

    public class SPFeatureDefinitionCollection : SPBaseCollection<SPFeatureDefinition>
    {
        internal SPFeatureDefinitionCollection(Func<IEnumerable<SPFeatureDefinition>> source) : base(source)
        {
        }

        public SPFeatureDefinition this[Guid featureId]
        {
            get { return Source().FirstOrDefault(d => d.Id == featureId); }
        }

        public SPFeatureDefinition this[string name]
        {
            get { return Source().FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public SPFeatureDefinition Add(string relativePathToFeatureManifest, Guid solutionId, bool force)
        {
            string path = Path.Combine(SPStandIn.FeaturesFolder, relativePathToFeatureManifest.Replace('\\', '/'));
            XElement manifest = XDocument.Load(path).Root;
            string name = Path.GetFileName(Path.GetDirectoryName(path));
            SPFeatureDefinition definition = this[name];
            if (definition != null && !force)
                throw new InvalidOperationException("A feature named " + name + " is already installed.");
            if (definition == null)
            {
                definition = new SPFeatureDefinition { id = new Guid((string)manifest.Attribute("Id")), name = name };
                SPFarm.Local.featureDefinitions.Add(definition);
            }
            definition.Properties["scope"] = (string)manifest.Attribute("Scope");
            SPStandIn.Save();
            return definition;
        }

        public void Remove(string relativePathToFeatureManifest, bool force)
        {
            string name = Path.GetFileName(Path.GetDirectoryName(relativePathToFeatureManifest.Replace('\\', '/')));
            SPFarm.Local.featureDefinitions.RemoveAll(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
            SPStandIn.Save();
        }
    }
}
