/*
 * Each method decodes one fixed byte range of encodedData with textEncoding and returns a new
 * string on every call. Offsets and lengths count bytes, not characters. Together the ranges cover
 * bytes 0 to 189 without a gap, and several overlap, with wider entries containing narrower ones.
 */
namespace welnoTec
{
    /// <summary>
    /// The entries that mdTIMEINPUT and ResourceStrings read, as fixed byte ranges of the one
    /// shared table in StringTable.cs.
    /// </summary>
    sealed internal partial class StringTable
    {
        internal static string Segment0Len2()
        {
            return textEncoding.GetString(encodedData, 0, 2);
        }

        internal static string Segment0Len6()
        {
            // Spans the bytes of Segment0Len2 and Segment2Len4 together.
            return textEncoding.GetString(encodedData, 0, 6);
        }

        internal static string Segment2Len4()
        {
            return textEncoding.GetString(encodedData, 2, 4);
        }

        internal static string Segment6Len2()
        {
            return textEncoding.GetString(encodedData, 6, 2);
        }

        internal static string Segment8Len2()
        {
            return textEncoding.GetString(encodedData, 8, 2);
        }

        internal static string Segment8Len38()
        {
            // Bytes 8 to 45, which take in both Segment8Len2 and Segment24Len22.
            return textEncoding.GetString(encodedData, 8, 38);
        }

        internal static string Segment24Len22()
        {
            return textEncoding.GetString(encodedData, 24, 22);
        }

        internal static string Segment46Len30()
        {
            return textEncoding.GetString(encodedData, 46, 30);
        }

        internal static string Segment76Len4()
        {
            return textEncoding.GetString(encodedData, 76, 4);
        }

        /// <summary>
        /// Ends at byte 81, so its last two bytes are the first two of Segment80Len22.
        /// </summary>
        internal static string Segment76Len6()
        {
            return textEncoding.GetString(encodedData, 76, 6);
        }

        internal static string Segment80Len22()
        {
            return textEncoding.GetString(encodedData, 80, 22);
        }

        internal static string Segment102Len4()
        {
            return textEncoding.GetString(encodedData, 102, 4);
        }

        internal static string Segment106Len16()
        {
            return textEncoding.GetString(encodedData, 106, 16);
        }

        internal static string Segment122Len6()
        {
            return textEncoding.GetString(encodedData, 122, 6);
        }

        internal static string Segment128Len2()
        {
            return textEncoding.GetString(encodedData, 128, 2);
        }

        internal static string Segment130Len58()
        {
            // The longest entry, bytes 130 to 187.
            return textEncoding.GetString(encodedData, 130, 58);
        }

        internal static string Segment188Len2()
        {
            // Bytes 188 and 189, the highest range any of these methods reads.
            return textEncoding.GetString(encodedData, 188, 2);
        }
    }
}
