/*
 * Plugs a configuration screen into the host application as a module named "Config". When the
 * module is initialized, it resolves the region manager from the Unity container and adds a new
 * MainView to the "WorkspaceRegion" region under the name "Config".
 */
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Microsoft.Practices.Composite.Regions;
using System.Windows.Controls;
using Win7UI.Infrastructure;
using System.Net.NetworkInformation;
using System.Windows;
using CommApiInterop;
using System.Windows.Threading;
using Microsoft.Win32;

namespace Prism.Modules.Config
{
    [Module(ModuleName = "Config")]
    public class ConfigModule : IModule
    {
        private readonly IUnityContainer m_Container;
        private readonly string m_ViewName = "Config";

        public ConfigModule(IUnityContainer container)
        {
            m_Container = container;
        }

        ~ConfigModule()
        { 
        }

        public void Initialize()
        {
            Logging.Info("Initialie ConfigModule");


            // The region manager comes from the container passed to the constructor, so that
            // container must already have an IRegionManager registered.
            IRegionManager regionManager = m_Container.Resolve<IRegionManager>();

            regionManager.Regions["WorkspaceRegion"].Add(new MainView(), m_ViewName);

            Logging.Info("ConfigModule Initialized.");
        }
    }
}
