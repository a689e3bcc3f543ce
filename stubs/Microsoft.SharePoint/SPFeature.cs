// Stand-in for Microsoft.SharePoint.SPFeature, SPFeatureCollection, SPFeatureProperty and
// SPFeaturePropertyCollection: the features activated on a site or web (Feature elements of a Site or
// Web), found by definition id, each with its property bag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPFeature
    {
        internal Guid id;
        internal object parent;

        /// <summary>The site or web the feature is activated on.</summary>
        public object Parent
        {
            get { return parent; }
        }

        public Administration.SPFeatureDefinition Definition
        {
            get { return Administration.SPFarm.Local.FeatureDefinitions[id]; }
        }
        private readonly SPFeaturePropertyCollection mProperties = new SPFeaturePropertyCollection();

        public SPFeaturePropertyCollection Properties
        {
            get { return mProperties; }
        }

        /// <summary>Activates or deactivates the feature on the site (Site scope) or web the URL names.</summary>
        private static SPFeature ActivateDeactivateFeatureAtScope(bool activate, Guid featureId, SPFeatureDefinition featureDefinition, string url, bool force)
        {
            using (SPSite site = new SPSite(url))
            {
                bool siteScope = string.Equals((string)featureDefinition.Properties["scope"], "Site", StringComparison.OrdinalIgnoreCase);
                SPFeatureCollection features = siteScope ? site.Features : site.OpenWeb().Features;
                if (!activate)
                {
                    features.Remove(featureId, force);
                    return null;
                }
                return features[featureId] ?? features.Add(featureId, force);
            }
        }

        internal static SPFeature Load(XElement e)
        {
            SPFeature feature = new SPFeature { id = SPStandIn.IdOf(e) };
            foreach (XElement p in e.Elements("Property"))
                feature.mProperties.Set(SPStandIn.Str(p, "name"), SPStandIn.Str(p, "value"));
            return feature;
        }

        internal XElement Write()
        {
            return new XElement("Feature", new XAttribute("id", id), mProperties.Select(p => new XElement("Property",
                new XAttribute("name", p.Name), SPStandIn.At("value", p.Value))));
        }
    }

    public class SPFeatureCollection : SPBaseCollection<SPFeature>
    {
        private readonly List<SPFeature> mFeatures;

        private readonly object mParent;

        internal SPFeatureCollection(SPWeb web) : this(web.features, web)
        {
        }

        internal SPFeatureCollection(List<SPFeature> features, object parent) : base(() => features)
        {
            mFeatures = features;
            mParent = parent;
            foreach (SPFeature feature in features)
                feature.parent = parent;
        }

        public SPFeature this[Guid featureId]
        {
            get { return mFeatures.FirstOrDefault(f => f.id == featureId); }
        }

        public SPFeature Add(Guid featureId, bool force)
        {
            if (this[featureId] != null && !force)
                throw new InvalidOperationException("Feature " + featureId + " is already activated.");
            SPFeature feature = this[featureId] ?? new SPFeature { id = featureId, parent = mParent };
            if (!mFeatures.Contains(feature))
                mFeatures.Add(feature);
            SPStandIn.Save();
            return feature;
        }

        public void Remove(Guid featureId, bool force)
        {
            mFeatures.RemoveAll(f => f.id == featureId);
            SPStandIn.Save();
        }
    }

    public class SPFeatureProperty
    {
        public string Name { get; internal set; }

        public string Value { get; set; }
    }

    public class SPFeaturePropertyCollection : List<SPFeatureProperty>
    {
        public SPFeatureProperty this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }

        public void Remove(string name)
        {
            RemoveAll(p => p.Name == name);
        }

        public void Update()
        {
            SPStandIn.Save();
        }

        internal void Set(string name, string value)
        {
            Remove(name);
            Add(new SPFeatureProperty { Name = name, Value = value });
        }
    }
}
