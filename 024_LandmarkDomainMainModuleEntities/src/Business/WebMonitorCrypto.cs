using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// Encrypts the connection password kept in a connection file, so the file need not hold it in
    /// plain text.
    /// </summary>
    public static class WebMonitorCrypto
    {
        private const string PassPhrase = "Landmark.WebMonitor";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Landmark.Connection");

        public static string EncryptPlainString(string plain)
        {
            using (var aes = CreateAes())
            using (var output = new MemoryStream())
            {
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(plain ?? string.Empty);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DecryptPlainString(string encrypted)
        {
            using (var aes = CreateAes())
            using (var input = new MemoryStream(Convert.FromBase64String(encrypted)))
            using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (var reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var key = new Rfc2898DeriveBytes(PassPhrase, Salt, 1000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }
    }
}
