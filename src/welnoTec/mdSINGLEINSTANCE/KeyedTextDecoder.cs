/*
 * Recovers a fixed text prefix, which initMutex prepends to mutex names, by XORing an embedded
 * byte table with the executing assembly's public key once in the static constructor; DecodeText
 * then only reads those bytes as UTF-16.
 */
using System.Text;
using System.Reflection;

namespace welnoTec.mdSINGLEINSTANCE
{
    internal sealed class KeyedTextDecoder
    {
        static internal byte[] encodedBytes;
        static internal Encoding textEncoding;

        static internal string DecodeText()
        {
            // All 18 bytes are read, giving 9 UTF-16 characters.
            return textEncoding.GetString(encodedBytes, 0, 18);
        }

        static KeyedTextDecoder()
        {
            encodedBytes = XorWithPublicKey(
                new byte[] { 
                67, 36, 97, 0, 119, 128, 105, 0, 247, 0, 0x2e, 
                0, 0x62, 2, 0x65, 0, 0x3a, 0x24
            }
            );
            textEncoding = System.Text.Encoding.Unicode;
        }

        static internal byte[] XorWithPublicKey(byte[] data)
        {
            byte[] key = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
            byte keyLength = (byte)key.Length;
            for(int i = 0; i < data.Length;i++)
            {
                // The key index is the complement of the key length masked with i; if the key were
                // 160 bytes (0xA0), the mask is 0x5F, so i=20 reads key[20].
                data[i] = (byte)(data[i] ^ key[ (byte)(~keyLength & (byte)i) ]);
            }
            return data;
        }

    }
}
