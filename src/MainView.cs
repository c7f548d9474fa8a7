/*
 * Shows and stores one permission choice for the current pairing of local and remote Bluetooth
 * devices, and hides itself when the device supports none of the related services. The constructor
 * builds a registry path under HKEY_CURRENT_USER from the host and device addresses, formatted by
 * ToBloothAddress. It reads the "AllowAll" value there and checks one of two radio buttons.
 * Checking a button calls WritePermission, which writes 0 or 1 back to the same path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Win7UI.Infrastructure;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using Win7UI.Infrastructure.Common;
using Win7UI.Infrastructure.Communication;

namespace Prism.Modules.Config
{
    /// <summary>
    /// MainView.xaml 的交互逻辑
    /// </summary>
    public partial class MainView : UserControl
    {
        const string key = "AllowAll";
        CommApiInterop.Win32.BLUETOOTH_ADDRESS addr;
        public MainView()
        {
            InitializeComponent();
            // Binding to itself lets XAML bindings, such as the one for Supported, read this
            // control's own properties.
            this.DataContext = this;

            addr = new CommApiInterop.Win32.BLUETOOTH_ADDRESS();
            addr.rgBytes = CommApiInterop.CommApi.ToRaw8BloothAddress(ApplicationInfo.Instance.Address.addr);
            string dev = MainView.ToBloothAddress(ApplicationInfo.Instance.DeviceInfo.Raw8Address);
            string host = MainView.ToBloothAddress(ApplicationInfo.Instance.g_LocalDevice.Raw8Address);

            // This replaces the path field's initial value, because field initializers run before
            // the constructor body. Each host and device pair gets its own subkey.
            path = "SOFTWARE\\Pritebex\\VistaAddOn\\Devices\\" + host + "\\" + dev;

           
            // The "0" passed in is the fallback value, so "request each time" is the starting
            // choice for a new device.
            string val = CommData.ReadValueFromReg(Microsoft.Win32.Registry.CurrentUser, path, key, "0");
                
            // Only the exact string "1" selects "always allow". Any other value, including the
            // fallback, selects "request".
            if(val.Equals("1")){
                permission_always.IsChecked = true;
            }
            else
            {
                permission_request.IsChecked = true;
            }
            
            
        }

        public System.Windows.Visibility Supported
        {
            get
            {

                // The control is visible if any one of these five service keys is supported, and
                // collapsed only if none of them is.
                if (ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRI_ATH_PERMISSION_SET)
                    || ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRI_ATH_PERMISSION_ALLOW)
                    || ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRI_ATH_PERMISSION_DENY)
                    || ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRM_ATH_SETSENDFILE)
                    || ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRM_ATH_SETSENDFINISH))
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        private string path = "SOFTWARE\\Pritebex\\VistaAddOn\\Devices\\";
        [DllImport(@"BtvSdkDll.dll", CallingConvention =
            CallingConvention.Cdecl)]
        public static extern Int32 LE_IsRemoteDeviceSupportLE(
            CommApiInterop.Win32.BLUETOOTH_ADDRESS addr);


        /// <summary>
        /// Uses the first six of the eight bytes in reverse order. For example,
        /// {0x01,0x02,0x03,0x04,0x05,0x06,0,0} becomes "06:05:04:03:02:01", written as lowercase
        /// two-digit hex.
        /// </summary>
        public static string ToBloothAddress(byte[] raw8BluetoothAddress)
        {
            if (raw8BluetoothAddress == null)
            {
                throw new ArgumentNullException("raw8BluetoothAddress");
            }
            if (raw8BluetoothAddress.Length != 8)
            {
                throw new ArgumentException("Invalid raw 8 bluetooth address");
            }

            return String.Format("{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}"
                , raw8BluetoothAddress[5]
                , raw8BluetoothAddress[4]
                , raw8BluetoothAddress[3]
                , raw8BluetoothAddress[2]
                , raw8BluetoothAddress[1]
                , raw8BluetoothAddress[0]);
        }
        /// <summary>
        /// CreateSubKey opens the path, or creates it if it is missing. The uint is stored as a
        /// 64-bit QWord, and Close releases the key handle.
        /// </summary>
        void WritePermission(uint value, string key, string path)
        {
            Microsoft.Win32.RegistryKey objSubCU = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path);
            objSubCU.SetValue(key, value, Microsoft.Win32.RegistryValueKind.QWord);
            objSubCU.Close();
        }

        private void permission_request_Checked(object sender, RoutedEventArgs e)
        {
            WritePermission(0, key, path);
        }

        private void permission_always_Checked(object sender, RoutedEventArgs e)
        {
            WritePermission(1, key, path);
        }
        
       
    }
}
