/*
 * Starts a one-window WPF app that hosts the config module. It first fills the shared
 * ApplicationInfo from the command line, then makes the window the workspace region, so both are
 * in place before the module initializes.
 */
using System;
using System.Windows;
using Microsoft.Practices.Composite.Regions;
using Prism.Modules.Config;
using Unity;
using Win7UI.Infrastructure;
using Win7UI.Infrastructure.Communication;

namespace Shell
{
    /// <summary>
    /// Does the shell's part: Shell.exe adapter-address device-address [ServicePriKey name ...]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            ApplicationInfo info = ApplicationInfo.Instance;
            // args[0] is the local adapter and args[1] the remote device. With fewer than two
            // arguments this throws IndexOutOfRangeException.
            info.g_LocalDevice = new BluetoothDevice { addr = args[0] };
            info.Address = info.DeviceInfo = new BluetoothDevice { addr = args[1] };
            for (int i = 2; i < args.Length; i++)
            {
                // Each later argument is parsed as a case-sensitive ServicePriKey name, so
                // PRM_ATH_SETSENDFILE is stored as 3.
                info.SupportedServices.Add((int)Enum.Parse(typeof(ServicePriKey), args[i]));
            }

            Application application = new Application();
            Window window = new Window { Title = "Config" };
            RegionManager regionManager = new RegionManager();
            regionManager.Regions["WorkspaceRegion"] = new ContentControlRegion(window);
            UnityContainer container = new UnityContainer();
            container.RegisterInstance<IRegionManager>(regionManager);

            container.Resolve<ConfigModule>().Initialize();
            application.Run(window);
        }
    }
}
