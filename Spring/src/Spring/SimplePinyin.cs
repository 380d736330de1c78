/*
 * Maps each character of a string to one lowercase letter, or "*", by encoding it in GB2312 and
 * testing the resulting two-byte code against rising thresholds.
 */
using System.Text;

namespace Spring
{
    public class SimplePinyin
    {
        public static string GetPYWord(string word)
        {
            string pyword = "";
            // Each char yields one output character, so the result has the same length as word. An
            // empty word gives an empty string, and a null word throws.
            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                pyword += GetPYChar(c.ToString());
            }
            return pyword;
        }

        private static string GetPYChar(string c)
        {
            byte[] bytes = new byte[2];
            // GB2312 puts the lead byte first; for 中 the bytes are 0xD6, 0xD0 and i becomes 54992.
            // A char GB2312 writes in one byte (ASCII) leaves bytes[1] at 0, so it falls under the
            // first threshold.
            Encs.GB2312.GetBytes(c, 0, c.Length, bytes, 0);
            int i = bytes[0] * 256 + bytes[1];
            // The thresholds rise in order, and the first one above i picks the letter; i, u and v
            // are never returned. Example: 中 at 54992 is not below 54481 but is below 55290, so it
            // maps to z.
            if (i < 45217)
            {
                // Covers ASCII and every code below the lowest letter range.
                return "*";
            }
            else if (i < 45253)
            {
                return "a";
            }
            else if (i < 45761)
            {
                return "b";
            }
            else if (i < 46318)
            {
                return "c";
            }
            else if (i < 46826)
            {

                return "d";
            }
            else if (i < 47010)
            {

                return "e";
            }
            else if (i < 47297)
            {

                return "f";
            }
            else if (i < 47614)
            {

                return "g";
            }
            else if (i < 48119)
            {

                return "h";
            }
            else if (i < 49062)
            {

                return "j";
            }
            else if (i < 49324)
            {

                return "k";
            }
            else if (i < 49896)
            {

                return "l";
            }
            else if (i < 50371)
            {

                return "m";
            }
            else if (i < 50614)
            {

                return "n";
            }
            else if (i < 50622)
            {

                return "o";
            }
            else if (i < 50906)
            {

                return "p";
            }
            else if (i < 51387)
            {

                return "q";
            }
            else if (i < 51446)
            {

                return "r";
            }
            else if (i < 52218)
            {

                return "s";
            }
            else if (i < 52698)
            {

                return "t";
            }
            else if (i < 52980)
            {

                return "w";
            }
            else if (i < 53689)
            {

                return "x";
            }
            else if (i < 54481)
            {

                return "y";
            }
            else if (i < 55290)
            {

                return "z";
            }
            // Codes at or above 55290 also fall through to "*".
            return "*";
        }


    }
}
