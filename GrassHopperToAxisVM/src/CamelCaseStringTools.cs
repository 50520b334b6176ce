// The plug-in's helper that turns AXISVM enum member names (a lower-case
// prefix followed by camel-case words, e.g. "rtNodalDisplacement") into readable text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Works on one word at a time: a caller sets Word (GetWordWithoutPrefix sets it too), then
    /// asks for its separators, groups them into word starts, cuts the word at them and joins the
    /// pieces. A separator is an upper-case letter or an underscore; the prefix is what comes
    /// before the first separator. Word is shared static state, so a sequence of calls must not
    /// be interleaved with another.
    /// </summary>
    public static class CamelCaseStringTools
    {
        public const string Uppercase = "UPPERCASE";
        public const string Underscore = "UNDERSCORE";

        private static string word = "";

        /// <summary>
        /// The word the other members work on. Null reads as an empty word.
        /// </summary>
        public static string Word
        {
            get { return word; }
            set { word = value ?? ""; }
        }

        /// <summary>
        /// Indices of the upper-case letters of Word, in order.
        /// </summary>
        public static List<int> FindUpperCaseChars()
        {
            List<int> indices = new List<int>();
            for (int i = 0; i < word.Length; i++)
                if (char.IsUpper(word[i])) indices.Add(i);
            return indices;
        }

        /// <summary>
        /// Indices of all separators of Word (upper-case letters and underscores), in order.
        /// </summary>
        public static List<int> GetAllSeparatorsToList()
        {
            return GetAllSeparatorsToDict().Keys.ToList();
        }

        /// <summary>
        /// The separators of Word by index, in order, each marked UPPERCASE or UNDERSCORE.
        /// </summary>
        public static Dictionary<int, string> GetAllSeparatorsToDict()
        {
            Dictionary<int, string> separators = new Dictionary<int, string>();
            for (int i = 0; i < word.Length; i++)
            {
                if (word[i] == '_') separators.Add(i, Underscore);
                else if (char.IsUpper(word[i])) separators.Add(i, Uppercase);
            }
            return separators;
        }

        /// <summary>
        /// Turns separator indices into word starts. A run of neighbouring upper-case letters is
        /// one word (an abbreviation such as "NX"), except that its last letter starts a new word
        /// when a lower-case letter follows it ("NXForce" gives "NX" and "Force"). An underscore
        /// always ends a word.
        /// </summary>
        public static List<int> GroupUppercases(List<int> separators)
        {
            List<int> starts = new List<int>();
            if (separators == null) return starts;
            List<int> sorted = separators.Where(i => i >= 0 && i < word.Length).Distinct().OrderBy(i => i).ToList();
            int k = 0;
            while (k < sorted.Count)
            {
                int runStart = sorted[k];
                if (word[runStart] == '_')
                {
                    starts.Add(runStart);
                    k++;
                    continue;
                }
                int runEnd = runStart;
                while (k + 1 < sorted.Count && sorted[k + 1] == runEnd + 1 && word[sorted[k + 1]] != '_')
                {
                    k++;
                    runEnd = sorted[k];
                }
                starts.Add(runStart);
                if (runEnd > runStart && runEnd + 1 < word.Length && char.IsLower(word[runEnd + 1]))
                    starts.Add(runEnd);
                k++;
            }
            return starts;
        }

        /// <summary>
        /// Cuts Word at the given word starts. The prefix before the first start is left out, and
        /// so are underscores and empty pieces. With no starts the whole word is one piece.
        /// </summary>
        public static List<string> GetSubstringsNoPrefix(List<int> starts)
        {
            List<string> pieces = new List<string>();
            List<int> sorted = (starts ?? new List<int>()).Where(i => i >= 0 && i < word.Length).Distinct().OrderBy(i => i).ToList();
            if (sorted.Count == 0)
            {
                if (word.Length > 0) pieces.Add(word.Trim('_'));
                return pieces;
            }
            for (int k = 0; k < sorted.Count; k++)
            {
                int end = k + 1 < sorted.Count ? sorted[k + 1] : word.Length;
                string piece = word.Substring(sorted[k], end - sorted[k]).Trim('_');
                if (piece.Length > 0) pieces.Add(piece);
            }
            return pieces;
        }

        /// <summary>
        /// The pieces joined with single spaces, as a caption ("Nodal Displacement").
        /// </summary>
        public static string JoinWithSpaces(List<string> pieces)
        {
            return pieces == null ? "" : string.Join(" ", pieces);
        }

        /// <summary>
        /// The pieces joined with single spaces in lower case, as words of a sentence
        /// ("invalid line type"). Abbreviations (pieces of more than one letter, all upper case)
        /// keep their case.
        /// </summary>
        public static string JoinWithSpacesLowercaseNoPrefix(List<string> pieces)
        {
            if (pieces == null) return "";
            return string.Join(" ", pieces.Select(p => p.Length > 1 && p.All(c => !char.IsLetter(c) || char.IsUpper(c)) ? p : p.ToLowerInvariant()));
        }

        /// <summary>
        /// Word without its prefix, that is from the first separator on; an underscore separator
        /// is dropped too ("rtNodalDisplacement" gives "NodalDisplacement", "ENDC_EN" stays, as
        /// its first separator is its first letter). A word without separators is returned whole.
        /// Sets Word to the given word.
        /// </summary>
        public static string GetWordWithoutPrefix(string word)
        {
            Word = word;
            Dictionary<int, string> separators = GetAllSeparatorsToDict();
            if (separators.Count == 0) return Word;
            KeyValuePair<int, string> first = separators.First();
            int prefixLength = first.Value == Underscore ? first.Key + 1 : first.Key;
            return Word.Substring(Math.Min(prefixLength, Word.Length));
        }

        /// <summary>
        /// The text of a value (an enum member, or an item whose ToString gives one) without its
        /// prefix. Null gives an empty string.
        /// </summary>
        public static string GetWordWithoutPrefix(object value)
        {
            return GetWordWithoutPrefix(value?.ToString());
        }

        /// <summary>
        /// The word without its first prefixLength characters, for callers that know the prefix
        /// length of a whole enum. Sets Word to the given word.
        /// </summary>
        public static string GetWordWithoutPrefix(string word, int prefixLength)
        {
            Word = word;
            return Word.Substring(Math.Max(0, Math.Min(prefixLength, Word.Length)));
        }

        /// <summary>
        /// Word without its first prefixLength characters, e.g. without the part before the first
        /// separator when given GetAllSeparatorsToList()[0].
        /// </summary>
        public static string GetWordWithoutPrefix(int prefixLength)
        {
            return Word.Substring(Math.Max(0, Math.Min(prefixLength, Word.Length)));
        }
    }

    /// <summary>
    /// The word-without-prefix helpers as extension methods, for callers that write
    /// value.GetWordWithoutPrefix(). They are kept apart from CamelCaseStringTools because a
    /// `using static` of that class, used for the unqualified calls, does not bring extension
    /// methods in.
    /// </summary>
    public static class CamelCaseStringToolsExtensions
    {
        public static string GetWordWithoutPrefix(this string word) => CamelCaseStringTools.GetWordWithoutPrefix(word);

        public static string GetWordWithoutPrefix(this object value) => CamelCaseStringTools.GetWordWithoutPrefix(value);
    }
}
