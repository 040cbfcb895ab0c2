/*
 * Holds a fixed table of UTF-16 text bytes and hands out substrings of it by byte offset and byte
 * length. The static constructor unmasks the embedded array by XOR with the executing assembly's
 * public key and then sets the encoding. The runtime runs that constructor before any ReadString
 * method can touch the two shared fields. Each ReadString method decodes one slice of the unmasked
 * table, so the text returned depends on the public key of the assembly that contains this class.
 */
namespace welnoTec
{
    using System.Text;
    using System.Reflection;

    sealed internal partial class StringTable
    {
		/// <summary>
		/// Shared by every ReadString method; filled once in the static constructor and, in the
		/// code here, only read after that.
		/// </summary>
		internal static byte[] encodedData;
        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian, two bytes per character, which is why every
        /// offset and length in the readers is even; an odd value would split a character.
        /// </summary>
        internal static Encoding textEncoding;

        /// <summary>
        /// Offset and count are in bytes and match the method name: 0 and 14 decode bytes 0 to 13,
        /// giving 7 characters.
        /// </summary>
        internal static string ReadString0Len14()
        {
            return textEncoding.GetString(encodedData, 0, 14);      
        }

        /// <summary>
        /// Shares its start with ReadString770Len38, so its 7 characters are the first 7 of that
        /// 19-character string.
        /// </summary>
        internal static string ReadString770Len14()
        {
            return textEncoding.GetString(encodedData, 770, 14);      
        }

        internal static string ReadString770Len38()
        {
            return textEncoding.GetString(encodedData, 770, 38);      
        }

        /// <summary>
        /// Shares its start with ReadString224Len24, whose 12 characters are the first half of the
        /// 24 returned here.
        /// </summary>
        internal static string ReadString224Len48()
        {
            return textEncoding.GetString(encodedData, 224, 48);      
        }

        internal static string ReadString224Len24()
        {
            return textEncoding.GetString(encodedData, 224, 24);      
        }

        /// <summary>
        /// The longest slice, 92 bytes or 46 characters, covering bytes 482 to 573 and ending just
        /// before the slice at 574.
        /// </summary>
        internal static string ReadString482Len92()
        {
            return textEncoding.GetString(encodedData, 482, 92);      
        }

        internal static string ReadString678Len40()
        {
            return textEncoding.GetString(encodedData, 678, 40);      
        }

        /// <summary>
        /// Eight readers share this 12-byte, 6-character width at different offsets: 272, 590, 396,
        /// 328, 912, 808, 758 and 602.
        /// </summary>
        internal static string ReadString272Len12()
        {
            return textEncoding.GetString(encodedData, 272, 12);      
        }

        /// <summary>
        /// Overlaps ReadString130Len22: both start at byte 130, and the shorter one returns the
        /// first 11 of these 17 characters.
        /// </summary>
        internal static string ReadString130Len34()
        {
            return textEncoding.GetString(encodedData, 130, 34);      
        }

        internal static string ReadString130Len22()
        {
            return textEncoding.GetString(encodedData, 130, 22);      
        }

        internal static string ReadString590Len12()
        {
            return textEncoding.GetString(encodedData, 590, 12);      
        }

        internal static string ReadString396Len12()
        {
            return textEncoding.GetString(encodedData, 396, 12);      
        }

        internal static string ReadString328Len12()
        {
            return textEncoding.GetString(encodedData, 328, 12);      
        }

        internal static string ReadString164Len14()
        {
            return textEncoding.GetString(encodedData, 164, 14);      
        }

        /// <summary>
        /// The last slice: 966 plus 4 is 970, exactly the length of the embedded array, so this
        /// reader ends on the table's final byte and yields 2 characters.
        /// </summary>
        internal static string ReadString966Len4()
        {
            return textEncoding.GetString(encodedData, 966, 4);      
        }

        internal static string ReadString912Len12()
        {
            return textEncoding.GetString(encodedData, 912, 12);      
        }

        internal static string ReadString808Len12()
        {
            return textEncoding.GetString(encodedData, 808, 12);      
        }

        internal static string ReadString758Len12()
        {
            return textEncoding.GetString(encodedData, 758, 12);      
        }

        internal static string ReadString602Len12()
        {
            return textEncoding.GetString(encodedData, 602, 12);      
        }

        internal static string ReadString408Len18()
        {
            return textEncoding.GetString(encodedData, 408, 18);      
        }

        internal static string ReadString284Len22()
        {
            return textEncoding.GetString(encodedData, 284, 22);      
        }

        /// <summary>
        /// Starts where ReadString0Len14 ends and stops at byte 31, just before ReadString32Len90,
        /// so the first three slices tile bytes 0 to 121 without overlap.
        /// </summary>
        internal static string ReadString14Len18()
        {
            return textEncoding.GetString(encodedData, 14, 18);      
        }

        internal static string ReadString820Len20()
        {
            return textEncoding.GetString(encodedData, 820, 20);      
        }

        internal static string ReadString864Len10()
        {
            return textEncoding.GetString(encodedData, 864, 10);      
        }

        internal static string ReadString574Len16()
        {
            return textEncoding.GetString(encodedData, 574, 16);      
        }

        /// <summary>
        /// Overlaps ReadString346Len20: both start at byte 346, and the shorter one returns the
        /// first 10 of these 25 characters.
        /// </summary>
        internal static string ReadString346Len50()
        {
            return textEncoding.GetString(encodedData, 346, 50);      
        }

        internal static string ReadString346Len20()
        {
            return textEncoding.GetString(encodedData, 346, 20);      
        }

        internal static string ReadString738Len20()
        {
            return textEncoding.GetString(encodedData, 738, 20);      
        }

        internal static string ReadString452Len30()
        {
            return textEncoding.GetString(encodedData, 452, 30);      
        }

        internal static string ReadString178Len28()
        {
            return textEncoding.GetString(encodedData, 178, 28);      
        }

        internal static string ReadString840Len24()
        {
            return textEncoding.GetString(encodedData, 840, 24);      
        }

        internal static string ReadString718Len20()
        {
            return textEncoding.GetString(encodedData, 718, 20);      
        }

        internal static string ReadString426Len26()
        {
            return textEncoding.GetString(encodedData, 426, 26);      
        }

        internal static string ReadString206Len18()
        {
            return textEncoding.GetString(encodedData, 206, 18);      
        }

        internal static string ReadString924Len42()
        {
            return textEncoding.GetString(encodedData, 924, 42);      
        }

        internal static string ReadString644Len34()
        {
            return textEncoding.GetString(encodedData, 644, 34);      
        }

        internal static string ReadString122Len8()
        {
            return textEncoding.GetString(encodedData, 122, 8);      
        }

        internal static string ReadString340Len6()
        {
            return textEncoding.GetString(encodedData, 340, 6);      
        }

        internal static string ReadString32Len90()
        {
            return textEncoding.GetString(encodedData, 32, 90);      
        }

        internal static string ReadString874Len38()
        {
            return textEncoding.GetString(encodedData, 874, 38);      
        }

        internal static string ReadString614Len30()
        {
            return textEncoding.GetString(encodedData, 614, 30);      
        }

        /// <summary>
        /// Ends at byte 327, just before the slice at 328 begins, so these two readers are adjacent
        /// and share no bytes.
        /// </summary>
        internal static string ReadString306Len22()
        {
            return textEncoding.GetString(encodedData, 306, 22);      
        }   

        /// <summary>
        /// Runs once, before the first access to any static member, so no ReadString method sees
        /// either field unset. The array literal is unmasked in place and that same array is
        /// stored.
        /// </summary>
        static StringTable()
        {
            // The literal holds 30 rows of 32 bytes plus 10 more, 970 bytes in all, and every
            // reader's offset plus length stays within that.
            encodedData = UnmaskBytes(new byte[] {
                32, 36, 32, 0, 36, 128, 32, 0, 180, 0, 32, 0, 38, 2, 32, 0, 40, 36, 67, 0, 51, 83, 34, 49, 104, 4, 101, 0, 101, 0, 40, 0,
                70, 36, 114, 0, 97, 128, 105, 0, 241, 0, 114, 0, 38, 2, 83, 0, 112, 36, 101, 0, 59, 83, 34, 49, 104, 4, 101, 0, 115, 0, 33, 0,
                236, 123, 191, 69, 108, 248, 31, 231, 202, 251, 177, 197, 18, 40, 159, 113, 50, 239, 62, 32, 73, 215, 179, 205, 66, 28, 196, 173, 188, 207, 41, 123,
                238, 123, 164, 69, 118, 248, 20, 231, 210, 251, 160, 197, 18, 40, 134, 113, 62, 239, 47, 32, 69, 215, 162, 205, 12, 28, 145, 173, 224, 207, 116, 123,
                48, 36, 112, 0, 109, 128, 99, 0, 224, 0, 117, 0, 116, 2, 101, 0, 66, 36, 111, 0, 42, 83, 112, 49, 46, 4, 73, 0, 108, 0, 96, 0,
                103, 36, 101, 0, 102, 128, 117, 0, 224, 0, 116, 0, 105, 2, 110, 0, 49, 36, 87, 0, 59, 83, 47, 49, 100, 4, 111, 0, 118, 0, 114, 0,
                167, 123, 158, 69, 86, 248, 81, 231, 138, 251, 250, 197, 2, 40, 209, 113, 13, 239, 56, 32, 83, 215, 180, 205, 11, 28, 206, 173, 160, 207, 100, 123,
                240, 123, 177, 69, 118, 248, 20, 231, 204, 251, 145, 197, 84, 40, 151, 113, 62, 239, 62, 32, 85, 215, 246, 205, 76, 28, 232, 173, 163, 207, 37, 123,
                103, 36, 101, 0, 70, 128, 105, 0, 224, 0, 109, 0, 103, 2, 112, 0, 108, 36, 97, 0, 48, 83, 36, 49, 108, 4, 49, 0, 72, 0, 111, 0,
                102, 36, 111, 0, 118, 128, 109, 0, 245, 0, 116, 0, 111, 2, 111, 0, 110, 36, 109, 0, 54, 83, 21, 49, 82, 4, 65, 0, 79, 0, 82, 0,
                203, 123, 145, 69, 86, 248, 52, 231, 210, 251, 181, 197, 80, 40, 148, 113, 55, 239, 105, 32, 1, 215, 138, 205, 32, 28, 246, 173, 167, 207, 42, 123,
                227, 123, 191, 69, 117, 248, 2, 231, 158, 251, 237, 197, 10, 40, 209, 113, 8, 239, 56, 32, 66, 215, 168, 205, 12, 28, 197, 173, 238, 207, 1, 123,
                100, 36, 105, 0, 112, 128, 105, 0, 251, 0, 110, 0, 106, 2, 97, 0, 98, 36, 101, 0, 62, 83, 114, 49, 109, 4, 100, 0, 50, 0, 69, 0,
                76, 36, 73, 0, 74, 128, 69, 0, 165, 0, 87, 0, 111, 2, 110, 0, 100, 36, 111, 0, 37, 83, 50, 49, 32, 4, 86, 0, 104, 0, 114, 0,
                243, 123, 177, 69, 85, 248, 24, 231, 208, 251, 176, 197, 93, 40, 134, 113, 40, 239, 125, 32, 111, 215, 147, 205, 66, 28, 146, 173, 224, 207, 113, 123,
                182, 123, 155, 69, 110, 248, 24, 231, 221, 251, 191, 197, 87, 40, 159, 113, 123, 239, 14, 32, 72, 215, 162, 205, 66, 28, 201, 173, 167, 207, 33, 123,
                114, 36, 44, 0, 36, 128, 117, 0, 249, 0, 32, 0, 98, 2, 105, 0, 101, 36, 32, 0, 5, 83, 36, 49, 98, 4, 45, 0, 82, 0, 104, 0,
                116, 36, 101, 0, 36, 128, 122, 0, 225, 0, 32, 0, 240, 2, 102, 0, 102, 36, 110, 0, 55, 83, 47, 49, 46, 4, 46, 0, 47, 0, 55, 0,
                176, 123, 231, 69, 52, 248, 71, 231, 138, 251, 224, 197, 4, 40, 157, 113, 58, 239, 63, 32, 68, 215, 171, 205, 80, 28, 205, 173, 175, 207, 38, 123,
                226, 123, 188, 69, 58, 248, 95, 231, 211, 251, 176, 197, 102, 40, 163, 113, 26, 239, 19, 32, 114, 215, 139, 205, 35, 28, 245, 173, 135, 207, 11, 123,
                78, 36, 83, 0, 66, 128, 114, 0, 241, 0, 105, 0, 99, 2, 114, 0, 32, 36, 83, 0, 34, 83, 36, 49, 105, 4, 99, 0, 105, 0, 100, 0,
                114, 36, 58, 0, 36, 128, 77, 0, 253, 0, 99, 0, 116, 2, 111, 0, 115, 36, 111, 0, 52, 83, 53, 49, 32, 4, 83, 0, 96, 0, 111, 0,
                244, 123, 240, 69, 81, 248, 20, 231, 204, 251, 189, 197, 84, 40, 166, 113, 50, 239, 51, 32, 69, 215, 168, 205, 21, 28, 210, 173, 238, 207, 28, 123,
                215, 123, 135, 69, 107, 248, 31, 231, 218, 251, 187, 197, 69, 40, 130, 113, 123, 239, 16, 32, 68, 215, 171, 205, 3, 28, 195, 173, 171, 207, 40, 123,
                55, 36, 104, 0, 112, 128, 116, 0, 228, 0, 58, 0, 41, 2, 47, 0, 119, 36, 119, 0, 37, 83, 111, 49, 99, 4, 97, 0, 114, 0, 104, 0,
                99, 36, 46, 0, 96, 128, 101, 0, 248, 0, 97, 0, 100, 2, 101, 0, 108, 36, 54, 0, 5, 83, 40, 49, 110, 4, 100, 0, 110, 0, 118, 0,
                244, 123, 240, 69, 59, 248, 68, 231, 233, 251, 189, 197, 92, 40, 149, 113, 52, 239, 42, 32, 82, 215, 231, 205, 80, 28, 145, 173, 254, 207, 116, 123,
                181, 123, 226, 69, 48, 248, 67, 231, 255, 251, 185, 197, 86, 40, 165, 113, 20, 239, 18, 32, 109, 215, 148, 205, 76, 28, 204, 173, 170, 207, 16, 123,
                82, 36, 65, 0, 74, 128, 83, 0, 216, 0, 65, 0, 82, 2, 69, 0, 108, 36, 97, 0, 48, 83, 36, 49, 108, 4, 53, 0, 47, 0, 79, 0,
                69, 36, 84, 0, 41, 128, 82, 0, 225, 0, 110, 0, 114, 2, 105, 0, 109, 36, 101, 0, 114, 83, 23, 49, 101, 4, 114, 0, 114, 0, 104, 0,
                232, 123, 190, 69, 34, 248, 62, 231, 245, 251
             });
            textEncoding = Encoding.Unicode;
        }

        /// <summary>
        /// Writes each result back into the argument array and returns that same array, so the
        /// caller's input is changed. Because XOR is its own inverse, a second pass with the same
        /// key restores the input.
        /// </summary>
        internal static byte[] UnmaskBytes(byte[] data)
        {
            // GetExecutingAssembly names the assembly this code is compiled into, not the
            // caller's, so the key is always that assembly's own public key.
            byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
            // The length is truncated to a byte, and only its complement is used, as a mask on the
            // index rather than as a bound.
            byte keyLength = (byte)publicKey.Length;
            for (int index = 0; index < data.Length; index++)
            {
                // The key position is the low byte of the index with every bit that is set in the
                // key length cleared. For a key length of 160, ~160 as a byte is 95, so index 100
                // (0x64) uses key byte 0x64 & 0x5F = 68. Index 356 first truncates to 100 and uses
                // the same byte, and every key position then lies in 0 to 95.
                data[index] = (byte)(data[index] ^ publicKey[(byte)(~keyLength & (byte)index)]);
            }
            return data;
        }
    }
}
