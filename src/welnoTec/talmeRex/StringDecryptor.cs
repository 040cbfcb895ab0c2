/*
 * Restores a byte table in the static constructor by XOR with the executing assembly's public key.
 * Three getters read UTF-16 strings from fixed slices of it, and ResourceLocator uses them for
 * resource base names and a probe key.
 */
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Text;

namespace welnoTec.talmeRex
{
	internal sealed class StringDecryptor
	{
		internal static byte[] EncryptedData;

		internal static Encoding StringEncoding;

		/// <summary>
		/// Encoding.Unicode takes two bytes per character, so bytes 52–89 give 19 characters, bytes
		/// 0–29 give 15, and bytes 30–51 give 11.
		/// </summary>
		internal static string GetExcludedNamespace()
		{
			return StringDecryptor.StringEncoding.GetString(StringDecryptor.EncryptedData, 52, 38);
		}

		internal static string GetResourceSuffix()
		{
			return StringDecryptor.StringEncoding.GetString(StringDecryptor.EncryptedData, 0, 30);
		}

		internal static string GetResourceKey()
		{
			return StringDecryptor.StringEncoding.GetString(StringDecryptor.EncryptedData, 30, 22);
		}

		static StringDecryptor()
		{
			// The 90-byte table is restored here, on first use of the class, so the getters always
			// see restored bytes and a set encoding.
			StringDecryptor.EncryptedData = StringDecryptor.XorWithPublicKey(new byte[]
			{
				46, 36, 109, 0, 96, 128, 84, 0, 198, 0, 65, 0, 72, 2, 83, 0, 76, 36, 65, 0,
				6, 83, 8, 49, 79, 4, 78, 0, 82, 0, 108, 0, 100, 36, 84, 0, 86, 128, 65, 0,
				218, 0, 83, 0, 74, 2, 65, 0, 84, 36, 69, 0, 63, 83, 37, 49, 84, 4, 79, 0,
				78, 0, 77, 0, 35, 92, 139, 34, 164, 66, 231, 252, 195, 150, 185, 45, 113, 119, 116, 30,
				113, 18, 211, 222, 73, 21, 206, 227, 212, 8
			});
			StringDecryptor.StringEncoding = Encoding.Unicode;
		}

		internal static byte[] XorWithPublicKey(byte[] data)
		{
			byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
			byte keyLength = (byte)publicKey.Length;
			for (int i = 0; i < data.Length; i++)
			{
				// The array is changed in place and then returned. The key index is i masked by
				// the complement of the key length cut to a byte: for a 160-byte key, the mask
				// keeps bits 0–4 and 6, so i = 33 reads key byte 1.
				data[i] = (byte)(data[i] ^ publicKey[(byte)(~keyLength & (byte)i)]);
			}
			return data;
		}
	}
}
