namespace RenbeZo.Helium.DB.Helpers.Translation
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Translates the fixed texts of the pages. Each skin folder may hold a translation.txt with
    /// lines "English text=translated text".
    /// </summary>
    public static class TranslationHelper
    {
        private static readonly Dictionary<string, string> translations = new Dictionary<string, string>();

        public static void LoadTranslations(params string[] folders)
        {
            translations.Clear();
            foreach (string folder in folders)
            {
                string file = folder + "translation.txt";
                if (!File.Exists(file))
                    continue;
                foreach (string line in File.ReadAllLines(file))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                        translations[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        /// <summary>
        /// The translation of text, or text itself where there is none.
        /// </summary>
        public static string Translate(string text)
        {
            string translated;
            return translations.TryGetValue(text, out translated) ? translated : text;
        }
    }
}
