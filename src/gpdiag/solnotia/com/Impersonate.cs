/*
 * Declares Win32 bindings for logging on with a name and password, duplicating the token and
 * closing handles; the class adds no logic or state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace gpdiag.solnotia.com
{
    public class Impersonate
    {
        /// <summary>
        /// When this returns false, Marshal.GetLastWin32Error gives the reason; a returned token is
        /// a handle the caller releases with CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(
            String lpszUsername,
            String lpszDomain,
            String lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken
            );

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private unsafe static extern int FormatMessage(
            int dwFlags,
            ref IntPtr lpSource,
            int dwMessageId,
            int dwLanguageId,
            ref String lpBuffer,
            int nSize,
            IntPtr* Arguments
            );

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public extern static bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);
    }     // end class impersonate
}         // end namespace
