// Stand-in for Silverlight's IsolatedStorageSettings: the app's settings, kept as JSON in a file
// of the user's .NET isolated store. Each run of the app (each App) loads them on first use.
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Every value comes back from the file as a string here, unlike Silverlight, which restores
    /// each saved value with its own type.
    /// </summary>
    public class IsolatedStorageSettings
    {
        const string FileName = "ApplicationSettings.json";
        static IsolatedStorageSettings applicationSettings;
        Application application = Application.Current;
        Dictionary<string, object> settings = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings?.application != Application.Current)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    using var store = IsolatedStorageFile.GetUserStoreForAssembly();
                    if (store.FileExists(FileName))
                    {
                        using var reader = new StreamReader(store.OpenFile(FileName, FileMode.Open));
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(reader.ReadToEnd()))
                            applicationSettings.settings.Add(pair.Key, pair.Value);
                    }
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return settings[key]; }
            set { settings[key] = value; }
        }

        public bool Contains(string key)
        {
            return settings.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            settings.Add(key, value);
        }

        public void Save()
        {
            using var store = IsolatedStorageFile.GetUserStoreForAssembly();
            using var writer = new StreamWriter(store.CreateFile(FileName));
            writer.Write(JsonSerializer.Serialize(settings));
        }
    }
}
