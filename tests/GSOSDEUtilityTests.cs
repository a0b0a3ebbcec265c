/*
 * Checks that GSOSDEUtility.ConvertString turns a string into a zero-terminated single-byte
 * buffer, and that it returns null for null.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace SDEUtilityDotNet.Tests
{
    public unsafe class GSOSDEUtilityTests
    {
        [Fact]
        public void ConvertStringGivesZeroTerminatedOemBytes()
        {
            sbyte* result = GSOSDEUtility.ConvertString("Grüße");
            byte[] bytes = new byte[6];
            // Six bytes hold the five characters plus the closing zero byte.
            Marshal.Copy((IntPtr)result, bytes, 0, 6);
            Marshal.FreeHGlobal((IntPtr)result);
            Assert.Equal(new byte[] { 0x47, 0x72, 0x81, 0xE1, 0x65, 0 }, bytes);
        }

        [Fact]
        public void ConvertStringGivesNullForNull()
        {
            // The result is a pointer, so the test compares it with == null.
            Assert.True(GSOSDEUtility.ConvertString(null) == null);
        }
    }
}
