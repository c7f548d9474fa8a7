using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;

namespace Win7UI.Infrastructure
{
    public static class Logging
    {
        public static void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }
    }

    /// <summary>
    /// A local adapter or a remote device, by its address in the form "66:55:44:33:22:11".
    /// </summary>
    public class BluetoothDevice
    {
        public string addr;

        public byte[] Raw8Address
        {
            get { return CommApiInterop.CommApi.ToRaw8BloothAddress(addr); }
        }
    }

    /// <summary>
    /// The shell's current remote device, its local adapter and the device's supported service keys,
    /// set by the shell before it loads the modules.
    /// </summary>
    public class ApplicationInfo
    {
        public static readonly ApplicationInfo Instance = new ApplicationInfo();

        public BluetoothDevice Address;
        public BluetoothDevice DeviceInfo;
        public BluetoothDevice g_LocalDevice;
        public readonly List<int> SupportedServices = new List<int>();

        public bool IsServiceSupport(int serviceKey)
        {
            return SupportedServices.Contains(serviceKey);
        }
    }
}

namespace Win7UI.Infrastructure.Communication
{
    public enum ServicePriKey
    {
        PRI_ATH_PERMISSION_SET,
        PRI_ATH_PERMISSION_ALLOW,
        PRI_ATH_PERMISSION_DENY,
        PRM_ATH_SETSENDFILE,
        PRM_ATH_SETSENDFINISH
    }
}

namespace Win7UI.Infrastructure.Common
{
    public static class CommData
    {
        /// <summary>
        /// The value's text, or defaultValue when the key or the value is missing.
        /// </summary>
        public static string ReadValueFromReg(RegistryKey root, string path, string name, string defaultValue)
        {
            using (RegistryKey subKey = root.OpenSubKey(path))
            {
                object value = subKey == null ? null : subKey.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }
    }
}
