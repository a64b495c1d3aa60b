// Stand-in for the phone: the app's settings store, kept in a file so that the next launch reads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        internal static IsolatedStorageSettings Loaded;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly string file;

        /// <summary>
        /// The store's folder: the app's own under LocalApplicationData, unless a test points it at another.
        /// </summary>
        public static string Folder { get; set; }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                Folder ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Application.Current.GetType().Assembly.GetName().Name);
                return Loaded ??= new IsolatedStorageSettings(Path.Combine(Folder, "settings"));
            }
        }

        /// <summary>
        /// Each line of the file holds a key, the type of its value and the value.
        /// </summary>
        IsolatedStorageSettings(string file)
        {
            this.file = file;
            if (!File.Exists(file))
                return;
            foreach (string[] line in File.ReadAllLines(file).Select(line => line.Split('\t', 3)))
                values[line[0]] = Convert.ChangeType(line[2], Type.GetType(line[1]), CultureInfo.InvariantCulture);
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public object this[string key]
        {
            get => values[key];
            set
            {
                values[key] = value;
                Save();
            }
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
            Save();
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(v =>
                v.Key + "\t" + v.Value.GetType() + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }
}
