namespace iPressNG2016.Desktop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public static class Crypto
    {
        /// <summary>
        /// The plain text of a SecureString, as the password checks need it; empty for null.
        /// </summary>
        public static string ToInsecureString(SecureString input)
        {
            if (input == null)
            {
                return string.Empty;
            }
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
