using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LordaVel
{
    /// <summary>
    /// The texts of the user interface, read from a language file lng\&lt;name&gt;: UTF-8 text, one
    /// key=value a line, the key ending at the first '='.
    /// </summary>
    public class CLanguage
    {
        private frmMain MainForm;
        private string FileName = "";
        public Dictionary<string, string> D = new Dictionary<string, string>();

        public CLanguage(frmMain Form)
        {
            MainForm = Form;
            Load(MainForm.Options.AppPath + MainForm.Options.dirLang + MainForm.Options.Language);
        }

        public void Load(string Path)
        {
            FileName = Path;
            D.Clear();
            if (!File.Exists(Path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(Path, Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    D[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
        }

        /// <summary>
        /// Writes D back to the file that was loaded last.
        /// </summary>
        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in D)
            {
                lines.Add(p.Key + "=" + p.Value);
            }
            File.WriteAllLines(FileName, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
