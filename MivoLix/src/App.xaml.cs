using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using BriviRen.Framework;
using MivoLix.Views.Common;

namespace MivoLix
{
    /// <summary>
    /// The program: App.xaml declares the bootstrapper that starts the shell, and the language
    /// texts that LanguageDOM reads.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Resets the floating-point unit after native dialogs and drivers have changed it.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _fpreset();

        /// <summary>
        /// Points the "Language" resource at the language file of the terminal's language and
        /// makes every cached language document read it again.
        /// </summary>
        public static void OnReflectChangeLanguageResource()
        {
            var provider = Current.Resources["Language"] as XmlDataProvider;
            if (provider == null)
            {
                return;
            }
            string language = Config.GetInstance.Terminal.Language;
            // Any setting other than "English" reads the Vietnamese file, as the shell does.
            if (!string.IsNullOrEmpty(language) && language != "English") language = "Vietnamese";
            if (string.IsNullOrEmpty(language) || !File.Exists(LanguageFile(language)))
            {
                language = "English";
            }
            provider.Source = new Uri(LanguageFile(language), UriKind.Absolute);
            provider.Refresh();
            LanguageDOM.changeLanguage(provider);
            LanguageResource.ResetLanguageDOM();
        }

        private static string LanguageFile(string language)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", language + ".xml");
        }
    }
}
