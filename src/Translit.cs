/*
 * Transliteration works by index: RU_ENG replaces each Russian character with the ENG entry at the
 * same position in RU, and ENG_RU scans Latin text left to right, matching ENG entries and
 * emitting the RU entry of the same index. isRU lets a caller check whether there is anything to
 * convert before calling RU_ENG.
 */
using System;
using System.Text;

namespace LordaVel
{
    /// <summary>
    /// Turns Russian letters into Latin ones and back. Each Russian letter has one spelling; reading
    /// Latin text back takes the longest spelling that fits first, so "sch" is read as one letter
    /// before "sh" and "s". A capital letter gets its spelling with the first letter capital.
    /// </summary>
    public class Translit
    {
        /// <summary>
        /// RU[i] is spelled ENG[i], so the two arrays must keep the same length and order.
        /// </summary>
        private static string[] RU = { "а", "б", "в", "г", "д", "е", "ё", "ж", "з", "и", "й", "к", "л", "м", "н", "о", "п",
            "р", "с", "т", "у", "ф", "х", "ц", "ч", "ш", "щ", "ъ", "ы", "ь", "э", "ю", "я" };
        private static string[] ENG = { "a", "b", "v", "g", "d", "e", "yo", "zh", "z", "i", "j", "k", "l", "m", "n", "o", "p",
            "r", "s", "t", "u", "f", "kh", "c", "ch", "sh", "sch", "''", "y", "'", "e'", "yu", "ya" };

        public bool isRU(string Text)
        {
            foreach (char c in Text)
            {
                // Lowered first, so capital Russian letters count too.
                if (Array.IndexOf(RU, char.ToLower(c).ToString()) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        public string RU_ENG(string Text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in Text)
            {
                int i = Array.IndexOf(RU, char.ToLower(c).ToString());
                if (i < 0)
                {
                    sb.Append(c);
                }
                else if (char.IsUpper(c))
                {
                    // Only the first letter is raised, so "Щ" gives "Sch" and "Ж" gives "Zh".
                    sb.Append(char.ToUpper(ENG[i][0]) + ENG[i].Substring(1));
                }
                else
                {
                    sb.Append(ENG[i]);
                }
            }
            return sb.ToString();
        }

        public string ENG_RU(string Text)
        {
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < Text.Length)
            {
                int found = -1;
                for (int i = 0; i < ENG.Length; i++)
                {
                    // Only a strictly longer spelling replaces the one held, so among equal
                    // lengths the earlier entry wins. For "shi" at pos 0, "s" matches and then the
                    // longer "sh" does, giving "ш" and pos 2.
                    if ((found < 0 || ENG[i].Length > ENG[found].Length)
                        && string.Compare(Text, pos, ENG[i], 0, ENG[i].Length, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        found = i;
                    }
                }
                if (found < 0)
                {
                    sb.Append(Text[pos]);
                    pos++;
                }
                else
                {
                    // Case is taken from the first matched character alone, so both "Sch" and
                    // "SCH" give "Щ".
                    sb.Append(char.IsUpper(Text[pos]) ? RU[found].ToUpper() : RU[found]);
                    pos += ENG[found].Length;
                }
            }
            return sb.ToString();
        }
    }
}
