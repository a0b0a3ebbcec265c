/*
 * Converts a .NET string into a null-terminated byte string in the OEM code page, held in
 * unmanaged memory, by asking the Windows API for the needed size and then converting.
 */
using System;
using System.Runtime.InteropServices;

namespace SDEUtilityDotNet
{
    public class GSOSDEUtility
    {
        private const uint CodePageOem = 1u;

        [DllImport("kernel32.dll")]
        private static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int wideLength, sbyte* multiByteText, int multiByteLength, IntPtr defaultChar, IntPtr usedDefaultChar);

        public static unsafe sbyte* ConvertString(string strValue)
        {
            sbyte* buffer;
            uint size;
            char* wideText;
            IntPtr wideBuffer = Marshal.StringToHGlobalUni(strValue);
            wideText = (char*)wideBuffer.ToPointer();
            // A length of -1 includes the terminating null, and a null output buffer makes the
            // call return only the byte count needed.
            size = (uint)WideCharToMultiByte(CodePageOem, 0u, wideText, -1, null, 0, IntPtr.Zero, IntPtr.Zero);
            if (size <= 0u)
            {
                Marshal.FreeHGlobal(wideBuffer);
                // A size of zero means the conversion failed.
                return null;
            }
            else
            {
                // The returned buffer belongs to the caller and should be released with
                // Marshal.FreeHGlobal.
                buffer = (sbyte*)Marshal.AllocHGlobal((int)size).ToPointer();
                WideCharToMultiByte(CodePageOem, 0u, wideText, -1, buffer, (int)size, IntPtr.Zero, IntPtr.Zero);
                Marshal.FreeHGlobal(wideBuffer);
                return buffer;
            }
        }

        public GSOSDEUtility()
        {
        }
    }
}
