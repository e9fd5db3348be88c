/*
 * Maps a numeric language id to a culture name, returning "en-US" for any id not in the table.
 */
using System;
using System.Collections.Generic;

namespace Quavanor.RightNow.Localization
{
    public class LanguageIdMap
    {
        private static readonly Dictionary<Int32, string> languageIdMap = new Dictionary<Int32, string>() {
            { 1, "en-US"},
            { 6, "es-ES"},
            { 8, "fr-CA"},
            { 9, "fr-FR"},
            {11, "ja-JP"}
        };

        public static string GetCultureNameFromLangId(int langId)
        {
            if (languageIdMap.ContainsKey(langId))
            {
                return languageIdMap[langId];
            }

            // For example, id 2 is not in the table, so it returns "en-US", the entry for id 1.
            return languageIdMap[1];
        }
    }
}
