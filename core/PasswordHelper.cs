namespace iPressNG16.core
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Salted password hashes as the user table stores them, and the rules a new password must
    /// meet.
    /// </summary>
    public class PasswordHelper
    {
        /// <summary>
        /// Shortest password the rules accept.
        /// </summary>
        public const int MinPasswordLength = 8;

        private readonly string _password;
        private readonly int _salt;

        public PasswordHelper(string password, int salt)
        {
            _password = password ?? string.Empty;
            _salt = salt;
        }

        /// <summary>
        /// SHA-256 of the password's UTF-8 bytes followed by the salt's four bytes, as Base64.
        /// </summary>
        public string ComputeSaltedHash()
        {
            byte[] data = Encoding.UTF8.GetBytes(_password).Concat(BitConverter.GetBytes(_salt)).ToArray();
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(data));
            }
        }

        public static int CreateRandomSalt()
        {
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToInt32(bytes, 0);
        }

        public static bool CheckPasswordRule_Length(string password)
        {
            return password != null && password.Length >= MinPasswordLength;
        }

        /// <summary>
        /// Printable ASCII only, without spaces.
        /// </summary>
        public static bool CheckPasswordRule_Characters(string password)
        {
            return password != null && password.All(c => c > ' ' && c < 127);
        }
    }
}
