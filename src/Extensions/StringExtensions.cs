/*
 * String helpers. They convert text to HTML numeric character references through a fixed table and
 * back again, Base64-encode UTF-8 text, double quotes and backslashes for SQL text, build a
 * read-only SecureString, compute an uppercase hexadecimal MD5 digest and collapse repeated
 * spaces. Each method takes the string as its extension target and returns a new string or object,
 * leaving the input untouched. Every method throws when the target string is null, either
 * NullReferenceException or ArgumentNullException depending on the first call that touches it.
 */
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Eltaro.Extensions.StringExtensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Convert_HTMLSpecialCaracters
        /// </summary>
        /// <param name="text">text to convert</param>
        public static string Convert_HTMLSpecialCaracters(this string text)
        {
            // & must be replaced first, because every entity added later contains &; escaping it
            // afterwards would turn "<" into "&#38;#60;" instead of "&#60;".
            text = text.Replace("&", "&#38;");
            // The "<br />" tags are inserted only at the very end, after this step, so they remain
            // real markup instead of being escaped.
            text = text.Replace("<", "&#60;");
            text = text.Replace(">", "&#62;");
            text = text.Replace("\"", "&#34;");
            // Each Latin-1 character from ¡ to ÿ maps to its own code point, so ConvertBack can
            // reverse the table entry by entry.
            text = text.Replace("¡", "&#161;");
            text = text.Replace("¢", "&#162;");
            text = text.Replace("£", "&#163;");
            text = text.Replace("¤", "&#164;");
            text = text.Replace("¥", "&#165;");
            text = text.Replace("¦", "&#166;");
            text = text.Replace("§", "&#167;");
            text = text.Replace("¨", "&#168;");
            text = text.Replace("©", "&#169;");
            text = text.Replace("ª", "&#170;");
            text = text.Replace("«", "&#171;");
            text = text.Replace("¬", "&#172;");
            text = text.Replace("\u00AD", "&#173;");
            text = text.Replace("®", "&#174;");
            text = text.Replace("¯", "&#175;");
            text = text.Replace("°", "&#176;");
            text = text.Replace("±", "&#177;");
            text = text.Replace("²", "&#178;");
            text = text.Replace("³", "&#179;");
            text = text.Replace("´", "&#180;");
            text = text.Replace("µ", "&#181;");
            text = text.Replace("¶", "&#182;");
            text = text.Replace("·", "&#183;");
            text = text.Replace("¸", "&#184;");
            text = text.Replace("¹", "&#185;");
            text = text.Replace("º", "&#186;");
            text = text.Replace("»", "&#187;");
            text = text.Replace("¼", "&#188;");
            text = text.Replace("½", "&#189;");
            text = text.Replace("¾", "&#190;");
            text = text.Replace("¿", "&#191;");
            text = text.Replace("À", "&#192;");
            text = text.Replace("Á", "&#193;");
            text = text.Replace("Â", "&#194;");
            text = text.Replace("Ã", "&#195;");
            text = text.Replace("Ä", "&#196;");
            text = text.Replace("Å", "&#197;");
            text = text.Replace("Æ", "&#198;");
            text = text.Replace("Ç", "&#199;");
            text = text.Replace("È", "&#200;");
            text = text.Replace("É", "&#201;");
            text = text.Replace("Ê", "&#202;");
            text = text.Replace("Ë", "&#203;");
            text = text.Replace("Ì", "&#204;");
            text = text.Replace("Í", "&#205;");
            text = text.Replace("Î", "&#206;");
            text = text.Replace("Ï", "&#207;");
            text = text.Replace("Ð", "&#208;");
            text = text.Replace("Ñ", "&#209;");
            text = text.Replace("Ò", "&#210;");
            text = text.Replace("Ó", "&#211;");
            text = text.Replace("Ô", "&#212;");
            text = text.Replace("Õ", "&#213;");
            text = text.Replace("Ö", "&#214;");
            text = text.Replace("×", "&#215;");
            text = text.Replace("Ø", "&#216;");
            text = text.Replace("Ù", "&#217;");
            text = text.Replace("Ú", "&#218;");
            text = text.Replace("Û", "&#219;");
            text = text.Replace("Ü", "&#220;");
            text = text.Replace("Ý", "&#221;");
            text = text.Replace("Þ", "&#222;");
            text = text.Replace("ß", "&#223;");
            text = text.Replace("à", "&#224;");
            text = text.Replace("á", "&#225;");
            text = text.Replace("â", "&#226;");
            text = text.Replace("ã", "&#227;");
            text = text.Replace("ä", "&#228;");
            text = text.Replace("å", "&#229;");
            text = text.Replace("æ", "&#230;");
            text = text.Replace("ç", "&#231;");
            text = text.Replace("è", "&#232;");
            text = text.Replace("é", "&#233;");
            text = text.Replace("ê", "&#234;");
            text = text.Replace("ë", "&#235;");
            text = text.Replace("ì", "&#236;");
            text = text.Replace("í", "&#237;");
            text = text.Replace("î", "&#238;");
            text = text.Replace("ï", "&#239;");
            text = text.Replace("ð", "&#240;");
            text = text.Replace("ñ", "&#241;");
            text = text.Replace("ò", "&#242;");
            text = text.Replace("ó", "&#243;");
            text = text.Replace("ô", "&#244;");
            text = text.Replace("õ", "&#245;");
            text = text.Replace("ö", "&#246;");
            text = text.Replace("÷", "&#247;");
            text = text.Replace("ø", "&#248;");
            text = text.Replace("ù", "&#249;");
            text = text.Replace("ú", "&#250;");
            text = text.Replace("û", "&#251;");
            text = text.Replace("ü", "&#252;");
            text = text.Replace("ý", "&#253;");
            text = text.Replace("þ", "&#254;");
            text = text.Replace("ÿ", "&#255;");
            // ConvertBack maps &#146; back to an apostrophe, so the round trip restores it.
            text = text.Replace("'", "&#146;");
            // Runs after the single-character steps and matches left to right without overlap, so
            // "...." becomes "&#133;.".
            text = text.Replace("...", "&#133;");
            //Enter by <br />
            text = text.Replace("\r", string.Empty).Replace("\n", "<br />");
            // Characters outside these tables, such as €, pass through unchanged.
            return text;
        }

        /// <summary>
        /// ConvertBack_HTMLSpecialCaracters
        /// </summary>
        /// <param name="text">text to convert</param>
        public static string ConvertBack_HTMLSpecialCaracters(this string text)
        {
            // Only the numeric references that Convert produces are recognised; named entities
            // such as &amp; pass through unchanged.
            text = text.Replace("&#38;", "&");
            // Each entry inverts the matching step in Convert; references Convert never produces,
            // such as a typed "&#39;", stay as they are.
            text = text.Replace("&#161;", "¡");
            text = text.Replace("&#162;", "¢");
            text = text.Replace("&#163;", "£");
            text = text.Replace("&#164;", "¤");
            text = text.Replace("&#165;", "¥");
            text = text.Replace("&#166;", "¦");
            text = text.Replace("&#167;", "§");
            text = text.Replace("&#168;", "¨");
            text = text.Replace("&#169;", "©");
            text = text.Replace("&#170;", "ª");
            text = text.Replace("&#171;", "«");
            text = text.Replace("&#172;", "¬");
            text = text.Replace("&#173;", "\u00AD");
            text = text.Replace("&#174;", "®");
            text = text.Replace("&#175;", "¯");
            text = text.Replace("&#176;", "°");
            text = text.Replace("&#177;", "±");
            text = text.Replace("&#178;", "²");
            text = text.Replace("&#179;", "³");
            text = text.Replace("&#180;", "´");
            text = text.Replace("&#181;", "µ");
            text = text.Replace("&#182;", "¶");
            text = text.Replace("&#183;", "·");
            text = text.Replace("&#184;", "¸");
            text = text.Replace("&#185;", "¹");
            text = text.Replace("&#186;", "º");
            text = text.Replace("&#187;", "»");
            text = text.Replace("&#188;", "¼");
            text = text.Replace("&#189;", "½");
            text = text.Replace("&#190;", "¾");
            text = text.Replace("&#191;", "¿");
            text = text.Replace("&#192;", "À");
            text = text.Replace("&#193;", "Á");
            text = text.Replace("&#194;", "Â");
            text = text.Replace("&#195;", "Ã");
            text = text.Replace("&#196;", "Ä");
            text = text.Replace("&#197;", "Å");
            text = text.Replace("&#198;", "Æ");
            text = text.Replace("&#199;", "Ç");
            text = text.Replace("&#200;", "È");
            text = text.Replace("&#201;", "É");
            text = text.Replace("&#202;", "Ê");
            text = text.Replace("&#203;", "Ë");
            text = text.Replace("&#204;", "Ì");
            text = text.Replace("&#205;", "Í");
            text = text.Replace("&#206;", "Î");
            text = text.Replace("&#207;", "Ï");
            text = text.Replace("&#208;", "Ð");
            text = text.Replace("&#209;", "Ñ");
            text = text.Replace("&#210;", "Ò");
            text = text.Replace("&#211;", "Ó");
            text = text.Replace("&#212;", "Ô");
            text = text.Replace("&#213;", "Õ");
            text = text.Replace("&#214;", "Ö");
            text = text.Replace("&#215;", "×");
            text = text.Replace("&#216;", "Ø");
            text = text.Replace("&#217;", "Ù");
            text = text.Replace("&#218;", "Ú");
            text = text.Replace("&#219;", "Û");
            text = text.Replace("&#220;", "Ü");
            text = text.Replace("&#221;", "Ý");
            text = text.Replace("&#222;", "Þ");
            text = text.Replace("&#223;", "ß");
            text = text.Replace("&#224;", "à");
            text = text.Replace("&#225;", "á");
            text = text.Replace("&#226;", "â");
            text = text.Replace("&#227;", "ã");
            text = text.Replace("&#228;", "ä");
            text = text.Replace("&#229;", "å");
            text = text.Replace("&#230;", "æ");
            text = text.Replace("&#231;", "ç");
            text = text.Replace("&#232;", "è");
            text = text.Replace("&#233;", "é");
            text = text.Replace("&#234;", "ê");
            text = text.Replace("&#235;", "ë");
            text = text.Replace("&#236;", "ì");
            text = text.Replace("&#237;", "í");
            text = text.Replace("&#238;", "î");
            text = text.Replace("&#239;", "ï");
            text = text.Replace("&#240;", "ð");
            text = text.Replace("&#241;", "ñ");
            text = text.Replace("&#242;", "ò");
            text = text.Replace("&#243;", "ó");
            text = text.Replace("&#244;", "ô");
            text = text.Replace("&#245;", "õ");
            text = text.Replace("&#246;", "ö");
            text = text.Replace("&#247;", "÷");
            text = text.Replace("&#248;", "ø");
            text = text.Replace("&#249;", "ù");
            text = text.Replace("&#250;", "ú");
            text = text.Replace("&#251;", "û");
            text = text.Replace("&#252;", "ü");
            text = text.Replace("&#253;", "ý");
            text = text.Replace("&#254;", "þ");
            text = text.Replace("&#255;", "ÿ");
            text = text.Replace("&#146;", "'");
            // Turns &#133; back into three dots, so "&#133;." from the example above returns as
            // "....".
            text = text.Replace("&#133;", "...");
            //Enter by <br />
            text = text.Replace("<br />", "\n");
            // These three are decoded after the "<br />" step, so a literal "<br />" in the
            // original text, stored as "&#60;br /&#62;", is restored as text instead of becoming a
            // newline.
            text = text.Replace("&#60;", "<");
            text = text.Replace("&#62;", ">");
            text = text.Replace("&#34;", "\"");
            // Plain input round-trips: "Café <b>" is converted to "Caf&#233; &#60;b&#62;" and back
            // to "Café <b>".
            return text;
        }

        /// <summary>
        /// Encode to base 64
        /// </summary>
        /// <param name="toEncode">The encode data</param>
        public static string EncodeTo64(this string toEncode)
        {
            // Encoding to UTF-8 first keeps non-ASCII text: "é" becomes the bytes C3 A9 and then
            // "w6k=".
            byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>
        /// Decode from base 64
        /// </summary>
        /// <param name="encodedData">The encoded data</param>
        public static string DecodeFrom64(this string encodedData)
        {
            // FromBase64String throws FormatException on malformed input, and bytes that are not
            // valid UTF-8 come back as U+FFFD replacement characters; "w6k=" decodes back to "é".
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// SQL Caracters convert server side : --> like ' to ''
        /// </summary>
        /// <param name="str">String to convert</param>
        public static string ConvSpecCharForSql(this string str)
        {
            // The two replacements cannot interfere, since neither inserts the other's character:
            // "O'Brien" gives "O''Brien" and "C:\x" gives "C:\\x"; double quotes, semicolons and
            // all other characters are left untouched.
            return str.Replace("'", "''").Replace("\\", "\\\\");
        }

        /// <summary>
        /// To SecureString
        /// </summary>
        /// <param name="str">String to convert to StringSecure</param>
        public static SecureString ToSecureString(this string str)
        {
            SecureString securePwd = new SecureString();

            // The loop walks UTF-16 code units, so a character outside the Basic Multilingual
            // Plane is appended as two surrogate chars; SecureString throws
            // ArgumentOutOfRangeException past 65,536 characters.
            foreach (char c in str)
            {
                securePwd.AppendChar(c);
            }

            // After MakeReadOnly, any further AppendChar or other change to the returned object
            // throws InvalidOperationException.
            securePwd.MakeReadOnly();

            str = string.Empty;

            return securePwd;
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest of the UTF-8 bytes as 32 uppercase hex characters; for
        /// example, "abc" gives 900150983CD24FB0D6963F7D28E17F72, so matching lowercase digests
        /// needs a case-insensitive comparison.
        /// </summary>
        public static string EncodeToMD5(this string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5 = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // X2 pads to two uppercase digits, so byte 10 becomes "0A" rather than "A",
                // keeping every byte two characters wide.
                sBuilder.Append(data[i].ToString("X2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Collapses each run of ordinary spaces into one; tabs and other whitespace are kept, and
        /// a single leading or trailing space survives.
        /// </summary>
        public static string DeleteSpace(this string input)
        {
            bool previousIsSpace = false;
            string str_tmp = string.Empty;
            for (int i = 0; i < input.Length; i++)
            {
                // previousIsSpace records that the last kept character was a space, so "a   b "
                // yields "a b ": the first space is kept, the next two are skipped, and the final
                // one is kept after b.
                if (input[i] == ' ' && !previousIsSpace)
                {
                    previousIsSpace = true;
                    str_tmp += ' ';
                }
                else if (input[i] != ' ')
                {
                    // Any non-space character clears the flag, so the next space is kept again.
                    previousIsSpace = false;
                    str_tmp += input[i];
                }
            }
            return str_tmp;
        }
    }
}
