// Stand-in for the ArabicSupport plug-in, which no registry serves. ArabicFixer.Fix shapes Arabic
// letters for a label that can't: each letter takes its form from Arabic Presentation Forms-B by
// whether it joins the letters beside it, lam before an alef becomes one lam-alef ligature, and the
// result is reversed so that a left-to-right label shows it right to left.
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // How many forms Presentation Forms-B gives each code from U+0621 to U+064A, in Unicode's
        // order: 1, isolated only (hamza, which joins neither side); 2, isolated and final (letters
        // that join only the letter before them); 4, isolated, final, initial and medial; 0, no letter.
        const string forms = "122224242444442222444444440000004444444224";
        const string alefs = "\u0622\u0623\u0625\u0627";

        static int Forms(char letter)
        {
            return letter >= '\u0621' && letter <= '\u064A' ? forms[letter - '\u0621'] - '0' : 0;
        }

        public static string Fix(string str)
        {
            var shaped = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char letter = str[i];
                int count = Forms(letter);
                char next = i + 1 < str.Length ? str[i + 1] : ' ';
                bool joins_before = count > 1 && i > 0 && Forms(str[i - 1]) == 4;
                if (count == 0)
                {
                    shaped.Append(letter);
                }
                else if (letter == '\u0644' && alefs.IndexOf(next) >= 0)
                {
                    shaped.Append((char)(0xFEF5 + 2 * alefs.IndexOf(next) + (joins_before ? 1 : 0)));
                    i++;
                }
                else
                {
                    bool joins_after = count == 4 && Forms(next) > 1;
                    int isolated = 0xFE80 + forms.Take(letter - '\u0621').Sum(f => f - '0');
                    shaped.Append((char)(isolated + (joins_before ? 1 : 0) + (joins_after ? 2 : 0)));
                }
            }
            return new string(shaped.ToString().Reverse().ToArray());
        }
    }
}
