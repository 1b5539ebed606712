namespace iPressNG2016.Desktop
{
    using System;
    using System.Linq;
    using System.Windows;

    using iPressNG2016.Desktop.SettingOptions;

    /// <summary>
    /// The program: starts the main window (StartupUri) and holds the string resources of the
    /// current language.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            Instance = this;
        }

        /// <summary>
        /// The running program.
        /// </summary>
        public static App Instance { get; private set; }

        /// <summary>
        /// Replaces the string dictionary of the current language with the one of the given
        /// language. A value that names no language (such as -1 from a cleared list) changes
        /// nothing.
        /// </summary>
        public void SwitchLanguage(Languages language)
        {
            if (!Enum.IsDefined(typeof(Languages), language))
            {
                return;
            }

            var dictionaries = Resources.MergedDictionaries;
            var newDictionary = new ResourceDictionary { Source = new Uri("Languages/" + language + ".xaml", UriKind.Relative) };
            var oldDictionary = dictionaries.FirstOrDefault(d => d.Source != null && d.Source.OriginalString.StartsWith("Languages/"));
            if (oldDictionary != null)
            {
                dictionaries.Remove(oldDictionary);
            }

            dictionaries.Add(newDictionary);
        }
    }
}
