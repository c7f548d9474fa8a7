// Stand-in for the Composite Application Library (Prism 2), which no registry serves: only the members
// that ConfigModule and the example shell call, with one region that shows its view in a ContentControl.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Microsoft.Practices.Composite.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }
}

namespace Microsoft.Practices.Composite.Regions
{
    public interface IRegion
    {
        void Add(object view, string viewName);
    }

    public interface IRegionManager
    {
        IDictionary<string, IRegion> Regions { get; }
    }

    public class RegionManager : IRegionManager
    {
        public IDictionary<string, IRegion> Regions { get; } = new Dictionary<string, IRegion>();
    }

    /// <summary>A region whose view is the content of one ContentControl, such as the shell's window.</summary>
    public class ContentControlRegion : IRegion
    {
        private readonly ContentControl m_Host;

        public ContentControlRegion(ContentControl host)
        {
            m_Host = host;
        }

        public void Add(object view, string viewName)
        {
            m_Host.Content = view;
        }
    }
}
