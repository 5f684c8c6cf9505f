/*
 * Sequential layout keeps these eight 16-bit fields in the native SYSTEMTIME order, so reordering
 * or retyping one shifts every later field when marshaled.
 */
using System.Runtime.InteropServices;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// The Win32 SYSTEMTIME structure that FileTimeToSystemTime fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        /// <summary>
        /// Win32 counts the weekday from Sunday as 0.
        /// </summary>
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
