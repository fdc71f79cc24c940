/*
 * Switches the display language by loading a per-language XAML resource dictionary and merging it
 * into the application resources. It then returns translated strings by key from those resources,
 * so each lookup sees the most recently merged language.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;

namespace BriviRen.Language
{
    public class LanguageManager
    {
        /// <summary>
        /// {0} is the language name, for example "English" gives
        /// /BriviRen.Language;Component/English/language.xaml. The folder names must match
        /// SupportLanguages.
        /// </summary>
        private static string link = @"/BriviRen.Language;Component/{0}/language.xaml";

        public static void ChangeLanguage(string languageName)
        {
            // For "Vietnamese" the URI becomes
            // /BriviRen.Language;Component/Vietnamese/language.xaml.
            Uri uri = new Uri(string.Format(link, languageName), UriKind.RelativeOrAbsolute);
            var dictionary = Application.LoadComponent(uri);

            // The dictionary is loaded on the calling thread, but it is merged through
            // Execute.OnUIThread because application resources belong to the UI thread.
            Execute.OnUIThread(() =>
            {
                // Earlier dictionaries stay merged, and WPF resolves a key from the last merged
                // dictionary first, so the newest language wins.
                Application.Current.Resources.MergedDictionaries.Add(dictionary as ResourceDictionary);
            });
        }

        public static List<string> SupportLanguages
        {
            // A new list is built on every read, so callers can change it without affecting later
            // reads.
            get { return new List<string> { "English", "Vietnamese" }; }
        }

        public static String Warning
        {
            get { return Application.Current.FindResource(LanguageKeys.WARING) as String; }
        }

        public static String Information
        {
            get { return Application.Current.FindResource(LanguageKeys.INFORMATION) as String; }
        }

        public static String Question
        {
            get { return Application.Current.FindResource(LanguageKeys.QUESTION) as String; }
        }

        public static List<string> GetResources(params string[] keys)
        {
            List<string> result = new List<string>();
            if (keys != null && keys.Length > 0)
            {
                keys.Apply(x =>
                {
                    // FindResource throws when a key is absent. The null check only skips values
                    // that are not strings, so the result can be shorter than keys.
                    var trans = Application.Current.FindResource(x) as String;
                    
                    if (trans != null)
                        result.Add(trans);
                });
            }

            return result;
        }

        /// <summary>
        /// Get Resource Transalte
        /// </summary>
        /// <param name="key">Key of translate</param>
        /// <returns>Resource Translate when exist or else empty string</returns>
        public static string GetResource(string key)
        {
            string result = string.Empty;
            if (key != null && key.Length > 0)
            {
                // TryFindResource returns null for a missing key, so a missing or non-string entry
                // gives an empty string instead of an exception.
                var trans = Application.Current.TryFindResource(key) as String;
                if (trans != null)
                {
                    result = trans;
                }
            }
            return result;
        }
    }
}
