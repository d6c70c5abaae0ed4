using System;
using System.Security.Cryptography;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer.Password
{
    /// <summary>
    /// Makes and checks stored PBKDF2 (SHA-1) password hashes written as
    /// "iterations:base64 salt:base64 hash".
    /// </summary>
    public static class PasswordHash
    {
        /// <summary>A new hash of the password in the stored form, with a fresh random salt.</summary>
        public static string CreateHash(string password, int iterations = 1000)
        {
            var salt = new byte[24];
            using (var random = new RNGCryptoServiceProvider())
                random.GetBytes(salt);
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
                return iterations + ":" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(24));
        }

        public static bool ValidatePassword(string password, string correctHash)
        {
            var parts = (correctHash ?? "").Split(':');
            if (parts.Length != 3 || password == null || !int.TryParse(parts[0], out int iterations))
                return false;
            byte[] salt, hash;
            try
            {
                salt = Convert.FromBase64String(parts[1]);
                hash = Convert.FromBase64String(parts[2]);
            }
            catch (FormatException)
            {
                return false;
            }
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                var test = pbkdf2.GetBytes(hash.Length);
                int diff = hash.Length ^ test.Length;
                for (int i = 0; i < hash.Length && i < test.Length; i++)
                    diff |= hash[i] ^ test[i];
                return diff == 0;
            }
        }
    }
}
