/*
 * Keeps user settings in a string dictionary that is loaded lazily from an XML file in the data
 * folder on the first read or write, and saved back as a whole by Save. Typed properties store
 * booleans and integers as their ToString text and parse them back through GetBool and GetInt, so
 * every value lives as a string keyed by name. Changes made through SetValue stay in memory until
 * Save runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Torrerix.IntraWeb.Studio
{
    /// <summary>
    /// The user's studio settings, kept as name/value pairs in Settings.xml in the per-user data
    /// folder. Read on first use; written by Save when the main window closes.
    /// </summary>
    public static partial class Settings
    {
        /// <summary>
        /// Null until Values first runs; after that it holds every loaded and set pair for the life
        /// of the process.
        /// </summary>
        private static Dictionary<string, string> FValues;

        private static string FileName
        {
            get { return Path.Combine(MainFormPlus.GetDataDir(), "Settings.xml"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                // The file is read only once; a missing file leaves an empty dictionary, so every
                // getter falls back to its default.
                if (FValues == null)
                {
                    FValues = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(FileName);
                        // Each child element gives one pair from its Name attribute and its inner
                        // text; when a name repeats, the later element wins.
                        foreach (XmlElement e in doc.DocumentElement.ChildNodes)
                            FValues[e.GetAttribute("Name")] = e.InnerText;
                    }
                }
                return FValues;
            }
        }

        internal static string GetValue(string AName, string ADefault)
        {
            string s;
            return Values.TryGetValue(AName, out s) ? s : ADefault;
        }

        internal static void SetValue(string AName, string AValue)
        {
            Values[AName] = AValue;
        }

        private static int GetInt(string AName)
        {
            // A missing key reads as "0"; stored text that is not an integer makes Int32.Parse
            // throw FormatException.
            return Int32.Parse(GetValue(AName, "0"));
        }

        private static bool GetBool(string AName)
        {
            // A missing key reads as False; Boolean.Parse takes "True" or "False" in any case,
            // which matches what the setters write.
            return Boolean.Parse(GetValue(AName, "False"));
        }

        public static void Save()
        {
            // The data folder is created first so that doc.Save can write the file on a first run.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Settings"));
            // Every pair in memory is written, including those read from the file, so the file is
            // rewritten whole rather than merged.
            foreach (KeyValuePair<string, string> v in Values)
            {
                XmlElement e = doc.CreateElement("Value");
                e.SetAttribute("Name", v.Key);
                e.InnerText = v.Value;
                doc.DocumentElement.AppendChild(e);
            }
            doc.Save(FileName);
        }

        /// <summary>
        /// The program registered for editing files with this extension, or null when the shell's
        /// own program is to be used.
        /// </summary>
        public static string GetDocumentEditor(string AExtension)
        {
            // The extension is lowercased for the key, so ".HTM" and ".htm" both read the value
            // stored under "Editor.htm".
            return GetValue("Editor" + AExtension.ToLower(), null);
        }

        public static string EMail
        {
            get { return GetValue("EMail", ""); }
            set { SetValue("EMail", value); }
        }

        public static bool HTMLEditorMaximized
        {
            get { return GetBool("HTMLEditorMaximized"); }
            set { SetValue("HTMLEditorMaximized", value.ToString()); }
        }

        public static int HTMLEditorTop
        {
            get { return GetInt("HTMLEditorTop"); }
            set { SetValue("HTMLEditorTop", value.ToString()); }
        }

        public static int HTMLEditorLeft
        {
            get { return GetInt("HTMLEditorLeft"); }
            set { SetValue("HTMLEditorLeft", value.ToString()); }
        }

        public static int HTMLEditorWidth
        {
            get { return GetInt("HTMLEditorWidth"); }
            set { SetValue("HTMLEditorWidth", value.ToString()); }
        }

        public static int HTMLEditorHeight
        {
            get { return GetInt("HTMLEditorHeight"); }
            set { SetValue("HTMLEditorHeight", value.ToString()); }
        }

        public static bool HTMLEditorBackgroundSpellingCheckerEnabled
        {
            get { return GetBool("HTMLEditorBackgroundSpellingCheckerEnabled"); }
            set { SetValue("HTMLEditorBackgroundSpellingCheckerEnabled", value.ToString()); }
        }

        public static bool MainFormMaximized
        {
            get { return GetBool("MainFormMaximized"); }
            set { SetValue("MainFormMaximized", value.ToString()); }
        }

        public static int MainFormWidth
        {
            get { return GetInt("MainFormWidth"); }
            set { SetValue("MainFormWidth", value.ToString()); }
        }

        public static int MainFormHeight
        {
            get { return GetInt("MainFormHeight"); }
            set { SetValue("MainFormHeight", value.ToString()); }
        }

        public static string FilesView
        {
            get { return GetValue("FilesView", "Details"); }
            set { SetValue("FilesView", value); }
        }
    }
}
