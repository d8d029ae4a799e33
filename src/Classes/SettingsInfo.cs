using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// The program's settings, one "key=value" line each in a plain file in the working folder.
    /// Every SaveItem writes the file, so folders and check boxes are kept between runs.
    /// </summary>
    public class SettingsInfo
    {
        private readonly string mFile;
        private readonly SortedDictionary<string, string> mItems = new SortedDictionary<string, string>();

        public SettingsInfo(string file = null)
        {
            mFile = file ?? Path.Combine(Directory.GetCurrentDirectory(), "DataFileCreator.Settings.txt");
            if (!File.Exists(mFile)) return;
            foreach (string line in File.ReadAllLines(mFile))
            {
                int i = line.IndexOf('=');
                if (i > 0) mItems[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }

        /// <summary>
        /// A key stored with an empty value, as a saved null is, reads as not set.
        /// </summary>
        public string LoadStrInfo(string key, string value)
        {
            string s;
            return mItems.TryGetValue(key, out s) && s != "" ? s : value;
        }

        public void SaveItem(string key, object value)
        {
            mItems[key] = Convert.ToString(value) ?? "";
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> item in mItems) lines.Add(item.Key + "=" + item.Value);
            File.WriteAllLines(mFile, lines);
        }

        public void LoadCheckBox(CheckBox chk, string key)
        {
            bool b;
            if (bool.TryParse(LoadStrInfo(key, null), out b)) chk.Checked = b;
        }
    }
}
