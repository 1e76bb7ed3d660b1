// A stand-in for SharePoint Server's object model (Microsoft.SharePoint.dll), which can't be had here.
// It holds only what the BindSitePackage receivers call, and what a caller needs to make a web and a feature.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }

        public virtual void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
        }
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; set; }
    }

    public class SPFeature
    {
        public SPFeature(object parent)
        {
            Parent = parent;
        }

        public object Parent { get; }

        public SPFeaturePropertyCollection Properties { get; } = new SPFeaturePropertyCollection();
    }

    public class SPFeaturePropertyCollection
    {
        private readonly Dictionary<string, SPFeatureProperty> properties = new Dictionary<string, SPFeatureProperty>();

        // null where the feature has no such property
        public SPFeatureProperty this[string name]
        {
            get
            {
                SPFeatureProperty property;
                properties.TryGetValue(name, out property);
                return property;
            }
        }

        public void Add(SPFeatureProperty property)
        {
            properties[property.Name] = property;
        }
    }

    public class SPFeatureProperty
    {
        public SPFeatureProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }

    public class SPWeb : IDisposable
    {
        public SPWeb(string serverRelativeUrl)
        {
            ServerRelativeUrl = serverRelativeUrl;
        }

        public string ServerRelativeUrl { get; }

        public string MasterUrl { get; set; }

        public string CustomMasterUrl { get; set; }

        // what Update() saved: SharePoint keeps only what a web saves
        public string SavedMasterUrl { get; private set; }

        public string SavedCustomMasterUrl { get; private set; }

        /// <summary>
        /// Here Update only copies the two master URLs into the Saved properties, which real
        /// SharePoint lacks; the real SPWeb.Update writes the web's changes to the content
        /// database.
        /// </summary>
        public void Update()
        {
            SavedMasterUrl = MasterUrl;
            SavedCustomMasterUrl = CustomMasterUrl;
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Here Dispose only sets a flag; the real SPWeb releases its unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}

namespace Microsoft.SharePoint.Security
{
    internal class Namespace
    {
    }
}

namespace Microsoft.SharePoint.Utilities
{
    internal class Namespace
    {
    }
}

namespace Microsoft.SharePoint.Workflow
{
    internal class Namespace
    {
    }
}
