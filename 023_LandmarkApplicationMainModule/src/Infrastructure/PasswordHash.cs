using System;
using System.Security.Cryptography;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer.Password
{
    /// <summary>
    /// Checks a password against a stored PBKDF2 (SHA-1) hash written as
    /// "iterations:base64 salt:base64 hash".
    /// </summary>
    public static class PasswordHash
    {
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
