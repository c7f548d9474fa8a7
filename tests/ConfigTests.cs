/*
 * xUnit checks for the registry reader's default fallback, the address byte reversal and the
 * service-key lookup on the shared ApplicationInfo.
 */
using System;
using CommApiInterop;
using Microsoft.Win32;
using Win7UI.Infrastructure;
using Win7UI.Infrastructure.Common;
using Win7UI.Infrastructure.Communication;
using Xunit;

namespace Prism.Modules.Config.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ReadValueFromReg_GivesDefaultWithoutKey_AndTheWrittenChoiceAfter()
        {
            // A fresh GUID subkey under HKCU keeps each run's values apart.
            string path = "SOFTWARE\\Pritebex\\VistaAddOn\\Devices\\test\\" + Guid.NewGuid().ToString("N");
            Assert.Equal("0", CommData.ReadValueFromReg(Registry.CurrentUser, path, "AllowAll", "0"));

            // Written as MainView.WritePermission writes it.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(path);
            // A QWord of 1 is read back through GetValue and ToString as the text "1".
            key.SetValue("AllowAll", 1u, RegistryValueKind.QWord);
            key.Close();
            try
            {
                Assert.Equal("1", CommData.ReadValueFromReg(Registry.CurrentUser, path, "AllowAll", "0"));
                Assert.Equal("0", CommData.ReadValueFromReg(Registry.CurrentUser, path, "Other", "0"));
            }
            finally
            {
                // Deleted in finally, so a failed assertion leaves no key behind.
                Registry.CurrentUser.DeleteSubKeyTree(path);
            }
        }

        [Fact]
        public void ToRaw8BloothAddress_GivesTheBytesInTheOrderToBloothAddressReadsThem()
        {
            // The first part, ab, lands in byte 5, which shows the reversal, and bytes 6 and 7
            // stay zero.
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0xab, 0, 0 },
                CommApi.ToRaw8BloothAddress("ab:55:44:33:22:11"));
        }

        [Fact]
        public void IsServiceSupport_OnlyForTheDevicesKeys()
        {
            // Adds to the process-wide singleton, so the key stays set for later tests in the same
            // run.
            ApplicationInfo.Instance.SupportedServices.Add((int)ServicePriKey.PRM_ATH_SETSENDFILE);
            Assert.True(ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRM_ATH_SETSENDFILE));
            Assert.False(ApplicationInfo.Instance.IsServiceSupport((int)ServicePriKey.PRI_ATH_PERMISSION_DENY));
        }
    }
}
