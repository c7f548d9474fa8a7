/*
 * Turns a colon-separated Bluetooth address into the 8-byte, reversed array that BLUETOOTH_ADDRESS
 * marshals inline.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CommApiInterop
{
    public static class CommApi
    {
        /// <summary>
        /// "66:55:44:33:22:11" gives {0x11,0x22,0x33,0x44,0x55,0x66,0,0}, the inverse of MainView.ToBloothAddress.
        /// </summary>
        public static byte[] ToRaw8BloothAddress(string bluetoothAddress)
        {
            string[] parts = bluetoothAddress.Split(':');
            byte[] raw8 = new byte[8];
            for (int i = 0; i < 6; i++)
            {
                // Index 5 - i reverses the order, so the first part goes to byte 5 and the last to
                // byte 0, and bytes 6 and 7 stay zero.
                raw8[5 - i] = Byte.Parse(parts[i], NumberStyles.HexNumber);
            }
            return raw8;
        }
    }

    public static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct BLUETOOTH_ADDRESS
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] rgBytes;
        }
    }
}
