// The plug-in's helper that builds the name tables the enum goo types
// (ENUM_*) cast text with.
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public static class DictionariesFromEnums
    {
        /// <summary>
        /// Maps the names a user can type for an enum member to the member. The goo types look the
        /// upper-cased input text up in it, so every key is upper case. Each member is found by its
        /// full name ("LSTRELATIVE") and by its name without prefix ("RELATIVE"), the text that
        /// the ENUM_ types show. Where two members would give the same key, the first one declared
        /// keeps it; aliases of one value therefore all lead to that value.
        /// </summary>
        public static Dictionary<string, Enum> FillDictionaryForCasting(Type enumType)
        {
            Dictionary<string, Enum> dictionary = new Dictionary<string, Enum>();
            // Full names first, so a full name never loses its key to another member's short name.
            foreach (string name in Enum.GetNames(enumType))
            {
                string key = name.ToUpperInvariant();
                if (!dictionary.ContainsKey(key))
                    dictionary.Add(key, (Enum)Enum.Parse(enumType, name));
            }
            foreach (string name in Enum.GetNames(enumType))
            {
                string key = CamelCaseStringTools.GetWordWithoutPrefix(name).ToUpperInvariant();
                if (key.Length > 0 && !dictionary.ContainsKey(key))
                    dictionary.Add(key, (Enum)Enum.Parse(enumType, name));
            }
            return dictionary;
        }
    }
}
