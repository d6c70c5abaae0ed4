// Stands in for PasswordSharp's CryptUtils (not served): crypt(3) in its SHA-256 form ("$5$salt$hash",
// 5000 rounds), the scheme the GovernmentWindow provider hashes its token with.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PasswordSharp
{
    public static class CryptUtils
    {
        private const string Prefix = "$5$";
        private const int Rounds = 5000;
        private const string Alphabet = "./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        private static readonly int[] Order = { 0, 10, 20, 21, 1, 11, 12, 22, 2, 3, 13, 23, 24, 4, 14, 15, 25, 5, 6, 16, 26, 27, 7, 17, 18, 28, 8, 9, 19, 29 };

        /// <summary>
        /// The hash of key with the salt of setting ("$5$salt$" or "$5$salt"; at most 16 salt characters count).
        /// </summary>
        public static string Crypt(string key, string setting)
        {
            if (setting == null || !setting.StartsWith(Prefix, StringComparison.Ordinal))
                throw new ArgumentException("Only the SHA-256 form ($5$) is supported.", "setting");
            var saltText = setting.Substring(Prefix.Length).Split('$')[0];
            if (saltText.Length > 16) saltText = saltText.Substring(0, 16);
            byte[] p = Encoding.UTF8.GetBytes(key ?? ""), s = Encoding.UTF8.GetBytes(saltText);

            using (var sha = SHA256.Create())
            {
                var b = Hash(sha, p, s, p);
                var a = Hash(sha, p, s, Repeat(b, p.Length),
                    Enumerable.Range(0, BitLength(p.Length)).SelectMany(i => ((p.Length >> i) & 1) == 1 ? b : p).ToArray());
                var pBytes = Repeat(Hash(sha, Enumerable.Repeat(p, p.Length).SelectMany(x => x).ToArray()), p.Length);
                var sBytes = Repeat(Hash(sha, Enumerable.Repeat(s, 16 + a[0]).SelectMany(x => x).ToArray()), s.Length);
                var c = a;
                for (int i = 0; i < Rounds; i++)
                    c = Hash(sha, (i & 1) != 0 ? pBytes : c, i % 3 != 0 ? sBytes : new byte[0],
                        i % 7 != 0 ? pBytes : new byte[0], (i & 1) != 0 ? c : pBytes);

                var text = new StringBuilder(Prefix + saltText + "$");
                for (int i = 0; i < Order.Length; i += 3)
                    Encode(text, c[Order[i]], c[Order[i + 1]], c[Order[i + 2]], 4);
                Encode(text, 0, c[31], c[30], 3);
                return text.ToString();
            }
        }

        private static int BitLength(int n)
        {
            int bits = 0;
            for (; n > 0; n >>= 1) bits++;
            return bits;
        }

        private static byte[] Hash(HashAlgorithm sha, params byte[][] parts)
        {
            return sha.ComputeHash(parts.SelectMany(x => x).ToArray());
        }

        // the digest repeated to length bytes
        private static byte[] Repeat(byte[] digest, int length)
        {
            return Enumerable.Range(0, length).Select(i => digest[i % digest.Length]).ToArray();
        }

        private static void Encode(StringBuilder text, byte b2, byte b1, byte b0, int count)
        {
            int w = (b2 << 16) | (b1 << 8) | b0;
            for (int i = 0; i < count; i++, w >>= 6)
                text.Append(Alphabet[w & 0x3f]);
        }
    }
}
