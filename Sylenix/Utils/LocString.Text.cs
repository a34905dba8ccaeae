/*
 * Resolves localized texts for native LocString objects. The id and the default come from
 * splitting the native "id|default" text at its first bar. lookup searches the configured
 * directories for the string's own file or the default file, and each file is parsed once into a
 * static cache keyed by "section\nid". GetString then fills in the [name] parameters stored
 * natively and capitalizes the text if asked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Sylenix.Utils
{
    /// <summary>
    /// Text lookup: the native string keeps "id|default"; the text of an id comes from the
    /// language files (sections [language], overlay sections [language:overlay] first, lines
    /// id=text) found in the default paths, or from the default when the id is missing.
    /// </summary>
    public sealed unsafe partial class LocString
    {
        /// <summary>
        /// When set, its section is tried before the plain language section in every file.
        /// </summary>
        private static string sOverlayId;
        private static string sDefaultLanguage = "english";
        private static string sDefaultFile = "language.loc";
        /// <summary>
        /// Starts as the config\Language folder next to the assembly's parent directory; normalize
        /// resolves the "..".
        /// </summary>
        private static readonly List<string> sDefaultPaths = new List<string> {
            Path.Combine(Path.GetDirectoryName(typeof(LocString).Assembly.Location), "..", "config", "Language") };
        /// <summary>
        /// Cache of parsed files: path maps to the last-write time at parse and the texts. It is
        /// shared by all instances, so it is only used under lock.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>> sFiles =
            new Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>>();

        ~LocString()
        {
            this.Dispose(false);
        }

        public static void SetOverlayId(string overlayId) => sOverlayId = overlayId;

        public static void SetDefaultLanguage(string language) => sDefaultLanguage = language;

        public static void SetDefaultFile(string fileName) => sDefaultFile = fileName;

        public static void ClearDefaultPath() => sDefaultPaths.Clear();

        public static void AddDefaultPath(string path) => sDefaultPaths.Add(path);

        public LocString ReInit(string idAndDef)
        {
            // Pins the text for the native ReInit; null is treated as empty.
            fixed (char* p = idAndDef ?? string.Empty)
                return this.ReInit(p);
        }

        public LocString ReInit(string id, string defStr)
        {
            // A null default leaves out the bar, so the whole text is the id.
            return this.ReInit(defStr == null ? id : id + "|" + defStr);
        }

        public LocString ReInit(string id, string defStr, string locfileStr)
        {
            this.ReInit(id, defStr);
            // The file override is stored only when a native string exists.
            if (this.mpLocString != null)
                Module1.LocStringSetFile(this.mpLocString, locfileStr);
            return this;
        }

        private string idAndDef() => this.mpLocString == null ? string.Empty : Module1.LocStringIdAndDefault(this.mpLocString);

        public string GetStringId()
        {
            string s = this.idAndDef();
            int bar = s.IndexOf('|');
            // Text before the first bar. For example, "Save|Save file" gives "Save", and text with
            // no bar is all id.
            return bar < 0 ? s : s.Substring(0, bar);
        }

        private string defaultString()
        {
            string s = this.idAndDef();
            int bar = s.IndexOf('|');
            // Text after the first bar. With no bar the default equals the id, so a missing text
            // shows the id.
            return bar < 0 ? s : s.Substring(bar + 1);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool StringIdExists() => this.lookup(sDefaultLanguage) != null;

        public string GetString() => this.GetString(sDefaultLanguage);

        public string GetString(string lang)
        {
            // Parameters are filled in after the choice between file text and default, so both get
            // them. For example, "Open [file]" with file=a.txt becomes "Open a.txt".
            string text = this.lookup(lang) ?? this.defaultString();
            if (this.mpLocString != null)
            {
                foreach (KeyValuePair<string, string> kv in Module1.LocStringParameters(this.mpLocString))
                    text = text.Replace("[" + kv.Key + "]", kv.Value);
            }
            if (this.mIsCapital && text.Length > 0)
                text = char.ToUpper(text[0]) + text.Substring(1);
            return text;
        }

        /// <summary>
        /// Fills the placeholder [name] with value when the text is read.
        /// </summary>
        public void InsertParameter(string name, string value)
        {
            if (this.mpLocString != null)
                Module1.LocStringInsertParameter(this.mpLocString, name, value ?? string.Empty);
        }

        public void InsertParameter(string name, int value) => this.InsertParameter(name, value.ToString());

        /// <summary>
        /// The text in the default language, as callers join it into other texts.
        /// </summary>
        public override string ToString() => this.GetString();

        private string lookup(string lang)
        {
            string id = this.GetStringId();
            // An empty id or language finds nothing, and the caller then falls back to the
            // default.
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(lang))
                return null;
            string file = this.mpLocString == null ? null : Module1.LocStringFile(this.mpLocString);
            // Directories are searched in order, and the first file holding the key wins. Within
            // each file, the overlay section comes before the plain section.
            lock (sFiles)
            {
                foreach (string dir in sDefaultPaths)
                {
                    Dictionary<string, string> texts = load(Path.Combine(normalize(dir), string.IsNullOrEmpty(file) ? sDefaultFile : file));
                    string text;
                    if (texts == null)
                        continue;
                    // Language and overlay are lowercased to match the lowercased section names.
                    // The id is matched case-sensitively.
                    if (!string.IsNullOrEmpty(sOverlayId) && texts.TryGetValue(lang.ToLowerInvariant() + ":" + sOverlayId.ToLowerInvariant() + "\n" + id, out text))
                        return text;
                    if (texts.TryGetValue(lang.ToLowerInvariant() + "\n" + id, out text))
                        return text;
                }
            }
            return null;
        }

        /// <summary>
        /// Paths come as callers build them (Windows separators, a file name before "..").
        /// </summary>
        private static string normalize(string path)
        {
            // Example: "C:\app\bin\app.exe\..\..\config" splits to C:, app, bin, app.exe, .., ..,
            // config. Each ".." drops the part before it, which gives C:/app/config with '/'
            // separators. A leading empty part is kept, so absolute Unix paths stay absolute.
            // Empty parts from doubled separators are dropped.
            string p = path.Replace('\\', Path.DirectorySeparatorChar);
            // A path built on a file name ("...\app.exe\..\..\config") first steps over the file.
            List<string> parts = new List<string>();
            foreach (string part in p.Split(Path.DirectorySeparatorChar))
            {
                // A ".." with nothing to remove, or following another "..", is kept.
                if (part == ".." && parts.Count > 0 && parts[parts.Count - 1] != "..")
                    parts.RemoveAt(parts.Count - 1);
                else if (part != "." && (part.Length > 0 || parts.Count == 0))
                    parts.Add(part);
            }
            return string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }

        private static Dictionary<string, string> load(string path)
        {
            if (!File.Exists(path))
                return null;
            DateTime stamp = File.GetLastWriteTimeUtc(path);
            KeyValuePair<DateTime, Dictionary<string, string>> cached;
            // An unchanged write time reuses the parse. An edited file is read again on the next
            // lookup.
            if (sFiles.TryGetValue(path, out cached) && cached.Key == stamp)
                return cached.Value;
            Dictionary<string, string> texts = new Dictionary<string, string>();
            string section = string.Empty;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                // Section names are trimmed and lowercased. Entries before any header fall into
                // the empty section.
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    section = line.Substring(1, line.Length - 2).Trim().ToLowerInvariant();
                    continue;
                }
                int eq = line.IndexOf('=');
                // The key must be non-empty. A later duplicate overwrites an earlier one, and a
                // written \n becomes a line break.
                if (eq > 0)
                    texts[section + "\n" + line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            }
            sFiles[path] = new KeyValuePair<DateTime, Dictionary<string, string>>(stamp, texts);
            return texts;
        }
    }
}
