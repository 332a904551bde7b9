// Stand-in for the oscilloscope host's text helper (Zalrotor.Scope.UI.CommonControls): parameter
// texts from the instrument carry symbols as ASCII escapes "\xNN" (e.g. "\xb0" for the degree
// sign); this turns them into the characters for display.
using System.Globalization;
using System.Text;

namespace Zalrotor.Scope.UI.CommonControls
{
    public static class ASCIIToUnicodeConvertor
    {
        public static string ConvertASCIIwithUnicodeCharacters(string p_strText)
        {
            if (p_strText == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(p_strText.Length);
            for (int i = 0; i < p_strText.Length; i++)
            {
                int code;
                if (p_strText[i] == '\\' && i + 3 < p_strText.Length && p_strText[i + 1] == 'x'
                    && int.TryParse(p_strText.Substring(i + 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                {
                    sb.Append((char)code);
                    i += 3;
                }
                else
                {
                    sb.Append(p_strText[i]);
                }
            }
            return sb.ToString();
        }
    }
}
