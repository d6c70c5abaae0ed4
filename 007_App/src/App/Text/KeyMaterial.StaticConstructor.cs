/*
 * Builds Separators from the executing assembly's public key token, one char per token byte, and
 * allocates the Keywords array once per type.
 */
namespace App.Text
{
	internal sealed partial class KeyMaterial
	{
		static KeyMaterial()
		{
			byte[] publicKeyToken;
			char[] chArray;
			int length = (publicKeyToken = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken()).Length;
			chArray = new char[length];
			for (int i = 0; i < length; i++)
			{
				char[] target = chArray;
				int index = i;
				int tokenByte = publicKeyToken[i] & 0xFF;
				// Each byte is XORed with itself shifted left four bits, so byte 0x12 gives 0x12 ^
				// 0x120 = 0x132.
				target[index] = (char)(tokenByte ^ tokenByte << 4);
			}
			Separators = chArray;
			Keywords = new string[1118];
		}
	}
}
