/*
 * Reads every key=value line into a dictionary when constructed, serves typed reads with a default
 * for missing or unparsable values, and writes only on Save, which rewrites the whole file from
 * the dictionary. Numbers are parsed and written with the invariant culture, so a file reads the
 * same under any locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SC11
{
    /// <summary>
    /// A plain text ini file of key=value lines, as the windows keep their settings.
    /// </summary>
    internal class IniFile
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly string path;

        public IniFile(string _path)
        {
            path = _path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int i = line.IndexOf('=');
                    // Splits at the first '=', so a value may itself contain '='. A line without
                    // '=', or one that starts with it, is skipped, and a repeated key keeps its
                    // last value. Nothing is trimmed, so "a = 1" stores the key "a ".
                    if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            }
        }

        public string Get(string key, string def)
        {
            string v;
            return values.TryGetValue(key, out v) ? v : def;
        }

        public int Get(string key, int def)
        {
            int v;
            // A missing key yields "", which fails to parse and gives def; so does non-integer
            // text such as "1.5".
            return int.TryParse(Get(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public double Get(string key, double def)
        {
            double v;
            return double.TryParse(Get(key, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public bool Get(string key, bool def)
        {
            // Any nonzero integer is true; text such as "true" is not an integer and falls back to
            // def.
            return Get(key, def ? 1 : 0) != 0;
        }

        /// <summary>A numeric box's value from the ini, kept within the box's range.</summary>
        public decimal Get(string key, System.Windows.Forms.NumericUpDown n)
        {
            decimal v;
            // Unparsable text keeps the box's current value; a parsed value is clamped, so 70 for
            // a box with Maximum 60 gives 60.
            if (!decimal.TryParse(Get(key, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return n.Value;
            return Math.Max(n.Minimum, Math.Min(n.Maximum, v));
        }

        public void Set(string key, object value)
        {
            // Booleans are stored as 1 or 0, which is the form the bool Get reads.
            if (value is bool) value = (bool)value ? 1 : 0;
            values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
            // Lines skipped on load are not written back.
            File.WriteAllLines(path, lines.ToArray());
        }
    }
}
