/*
 * Stores the list of script files as one configuration string and turns it into ScriptFile objects
 * and back. Entries are separated by ';' and the parts of each entry by ',', in the fixed order
 * file name, name, language, limit.
 */
using System.Collections;
using System.Configuration;
using System.Text;

namespace MPMovieCatalog.Configuration.Sections {
    public sealed class ScriptSection : PropertySection {
        #region Variables
        [ConfigurationProperty("scripts")]
        private PropertyElement m_scripts {
            get {
                return (PropertyElement)this["scripts"];
            }
            set {
                this["scripts"] = value;
            }
        }
        #endregion
        #region Properties

        public ArrayList Scripts {
            get {
                ArrayList scripts = new ArrayList();
                string[] scriptParts;
                foreach (string scriptPart in m_scripts.Value.Split(new char[] {';'})) {
                    // Empty segments, such as the one after a trailing ';', are skipped rather
                    // than creating an entry.
                    if(scriptPart != string.Empty) {
                        scriptParts = scriptPart.Split(new char[] {','});
                        if(scriptParts.Length > 0) {
                            ScriptFile scriptFile = new ScriptFile();
                            scriptFile.FileName = scriptParts[0];
                            // Parts are positional: "a.cs,Imdb" sets only FileName and Name,
                            // leaving Language and Limit at their ScriptFile defaults, and a comma
                            // inside any part shifts every part after it.
                            if (scriptParts.Length > 1) {
                                scriptFile.Name = scriptParts[1];
                                if (scriptParts.Length > 2) {
                                    scriptFile.Language = scriptParts[2];
                                    if (scriptParts.Length > 3) {
                                        // A non-numeric fourth part makes int.Parse throw out of
                                        // the getter.
                                        scriptFile.Limit = int.Parse(scriptParts[3]);
                                    }
                                }
                            }
                            scripts.Add(scriptFile);
                        }
                    }
                }
                return scripts;
            }
            set {
                StringBuilder scripts = new StringBuilder();
                foreach(ScriptFile scriptFile in value) {
                    if(scripts.Length > 0) {
                        scripts.Append(";");
                    }
                    // Every entry is written with all four parts, so "a.cs" with Limit 5 and null
                    // or empty Name and Language becomes "a.cs,,,5".
                    scripts.Append(scriptFile.FileName);
                    scripts.Append(",");
                    scripts.Append(scriptFile.Name);
                    scripts.Append(",");
                    scripts.Append(scriptFile.Language);
                    scripts.Append(",");
                    scripts.Append(scriptFile.Limit);
                }
                SetProperty("scripts", scripts.ToString());
            }
        }
        #endregion
    }
}
