/*
 * Copies a SecureString's text into an ordinary managed string through an unmanaged BSTR, which is
 * zeroed and freed in finally even if the copy fails.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Eltaro.Extensions.SecureStringExtensions
{
    public static class SecureStringExtension
    {
        public static string GetString(this SecureString secureString)
        {
            IntPtr intptr = Marshal.SecureStringToBSTR(secureString);
            try
            {
                return Marshal.PtrToStringUni(intptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(intptr);
            }
        }
    }
}
