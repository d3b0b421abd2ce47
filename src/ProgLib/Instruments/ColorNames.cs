/*
 * Holds string-to-string dictionaries as public static fields. None has an initializer here, so
 * each stays null until other code assigns it, and any code may replace one.
 */
using System.Collections.Generic;

namespace ProgLib.Instruments
{
    public static class ColorNames
    {
        public static Dictionary<string, string> CrayonDictionary;
        public static Dictionary<string, string> CssDictionary;
        public static Dictionary<string, string> BaseDictionary;
        public static Dictionary<string, string> WikipediaColorDictionary;
        public static Dictionary<string, string> MoroneyDictionary;
        public static Dictionary<string, string> XkcdDictionary;
        public static Dictionary<string, string> pseudoPantone;
        public static Dictionary<string, string> SystemColorDictionary;
        /// <summary>
        /// A dictionary of dictionaries, keyed by string; nothing here links its entries to the
        /// fields above.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ColorDictionaries;
    }
}
