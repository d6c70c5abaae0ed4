/*
 * Maps an integer id to a text value: the id is XORed with a fixed constant to pick one of 40
 * slots, that slot's stored characters are XORed with a key built from the executing assembly's
 * public key token, and the result is cached for that slot. The static constructor builds the key
 * and cache before Decode first runs, so repeat calls for an id skip the switch and the XOR loop.
 */
using System.Reflection;

namespace App.Strings
{
    internal sealed class StringDecoder
    {
        /// <summary>
        /// One char per byte of the public key token; its length sets how often the XOR pattern in
        /// Decode repeats.
        /// </summary>
        private static readonly char[] key;

        /// <summary>
        /// Decoded strings indexed by slot, where null means the slot has not been decoded yet; 40
        /// entries match cases 0 through 39.
        /// </summary>
        private static readonly string[] cache;

        static StringDecoder()
        {
            byte[] byteArray = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            char[] cArray = new char[byteArray.Length];
            // Each byte b becomes b XOR (b << 4); for example 0x3C gives 0x3C ^ 0x3C0 = 0x3FC, so
            // every key char is at most 0xFFF and decoding touches only the low 12 bits of a
            // character.
            for (int i = 0; i < byteArray.Length; i++) cArray[i] = (char)((byteArray[i] & 0xFF) ^ ((byteArray[i] & 0xFF) << 4));
            key = cArray;
            cache = new string[40];
        }
        internal static string Decode(int id)
        {
            // Callers pass the mixed id, and the XOR recovers the slot, which must lie in 0 to 39
            // or the cache lookup throws IndexOutOfRangeException.
            int index = id ^ 919233901;
            string s;
            if ((s = cache[index]) != null)
                return s;
            switch (index)
            {
                default:
                    s = null;
                    break;
                case 0x0: // 0
                    s = "";
                    break;
                case 0x1: // 1
                    s = "";
                    break;
                case 0x2: // 2
                    s = "";
                    break;
                case 0x3: // 3
                    s = "";
                    break;
                case 0x4: // 4
                    s = "";
                    break;
                case 0x5: // 5
                    s = "";
                    break;
                case 0x6: // 6
                    s = "";
                    break;
                case 0x7: // 7
                    s = "ۗ";
                    break;
                case 0x8: // 8
                    s = "";
                    break;
                case 0x9: // 9
                    s = "";
                    break;
                case 0xA: // 10
                    s = "";
                    break;
                case 0xB: // 11
                    s = "";
                    break;
                case 0xC: // 12
                    s = "";
                    break;
                case 0xD: // 13
                    s = "";
                    break;
                case 0xE: // 14
                    s = "";
                    break;
                case 0xF: // 15
                    s = "";
                    break;
                case 0x10: // 16
                    s = "";
                    break;
                case 0x11: // 17
                    s = "";
                    break;
                case 0x12: // 18
                    s = "";
                    break;
                case 0x13: // 19
                    s = "ૺഗ࣬ෘڊଂ";
                    break;
                case 0x14: // 20
                    s = "හڝ\u0B5E";
                    break;
                case 0x15: // 21
                    s = "";
                    break;
                case 0x16: // 22
                    s = "";
                    break;
                case 0x17: // 23
                    s = "";
                    break;
                case 0x18: // 24
                    s = "";
                    break;
                case 0x19: // 25
                    s = "";
                    break;
                case 0x1A: // 26
                    s = "";
                    break;
                case 0x1B: // 27
                    s = "";
                    break;
                case 0x1C: // 28
                    s = "";
                    break;
                case 0x1D: // 29
                    s = "";
                    break;
                case 0x1E: // 30
                    s = "";
                    break;
                case 0x1F: // 31
                    s = "";
                    break;
                case 0x20: // 32
                    s = "/\u0AC6഻ࣔ";
                    break;
                case 0x21: // 33
                    s = "\u0BA56\u0ACEമ";
                    break;
                case 0x22: // 34
                    s = "";
                    break;
                case 0x23: // 35
                    s = "ોി࣎ෲ";
                    break;
                case 0x24: // 36
                    s = "\u0DE2ڀୈள";
                    break;
                case 0x25: // 37
                    s = "";
                    break;
                case 0x26: // 38
                    s = "";
                    break;
                case 0x27: // 39
                    s = "";
                    break;
            }
            var chs = s.ToCharArray();
            int len = chs.Length;
            for (int i = 0; i < len; i++)
            {
                // The key position starts from the raw id, not the slot: with an 8-char key and id
                // 10, character 0 uses key[2] and character 1 uses key[3], so equal stored
                // characters in different slots decode differently.
                chs[i] = (char)(chs[i] ^ key[(i + id) % key.Length]);
            }
            s = new string(chs);
            // Caching here lets the early return above serve the next call for this id.
            cache[index] = s;
            return s;
        }
    }
}
