using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HyperSync
{
    /// <summary>
    /// An INI file held in memory. Section and key names compare without regard to case, and
    /// sections and keys keep their order when saved.
    /// </summary>
    public class IniFile
    {
        private readonly List<IniSection> _sections = new List<IniSection>();

        /// <summary>
        /// The sections in file order.
        /// </summary>
        public IEnumerable<IniSection> Sections => _sections;

        /// <summary>
        /// Replaces the contents with the file at path. A missing file throws.
        /// </summary>
        /// <param name="path">File to read</param>
        public void Load(string path)
        {
            var lines = File.ReadAllLines(path);
            _sections.Clear();
            IniSection section = null;
            foreach (var raw in lines)
            {
                var line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;

                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    section = AddSection(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }

                // Lines before the first section have nowhere to go and are dropped.
                if (section == null)
                    continue;

                var equals = line.IndexOf('=');
                if (equals < 0)
                    section.AddKey(line).Value = string.Empty;
                else
                    section.AddKey(line.Substring(0, equals).Trim()).Value = line.Substring(equals + 1).Trim();
            }
        }

        /// <summary>
        /// Writes every section and key to path, in order.
        /// </summary>
        /// <param name="path">File to write</param>
        public void Save(string path)
        {
            var text = new StringBuilder();
            foreach (var section in _sections)
            {
                text.Append('[').Append(section.Name).Append(']').AppendLine();
                foreach (var key in section.Keys)
                    text.Append(key.Name).Append('=').Append(key.Value).AppendLine();
            }
            File.WriteAllText(path, text.ToString());
        }

        /// <summary>
        /// The value of key in section, or null when either is missing.
        /// </summary>
        public string GetKeyValue(string section, string key)
        {
            return GetSection(section)?.GetKey(key)?.Value;
        }

        /// <summary>
        /// Sets the value of key in section, adding the section and key when missing.
        /// </summary>
        public void SetKeyValue(string section, string key, string value)
        {
            AddSection(section).AddKey(key).Value = value;
        }

        /// <summary>
        /// Removes the section with the given name, if there is one.
        /// </summary>
        public void RemoveSection(string name)
        {
            _sections.RemoveAll(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private IniSection GetSection(string name)
        {
            return _sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private IniSection AddSection(string name)
        {
            var section = GetSection(name);
            if (section == null)
            {
                section = new IniSection(name);
                _sections.Add(section);
            }
            return section;
        }

        /// <summary>
        /// One [section] and its keys.
        /// </summary>
        public class IniSection
        {
            internal readonly List<IniKey> Keys = new List<IniKey>();

            internal IniSection(string name)
            {
                Name = name;
            }

            /// <summary>
            /// The section name as written in the file.
            /// </summary>
            public string Name { get; }

            /// <summary>
            /// The key with the given name, or null.
            /// </summary>
            public IniKey GetKey(string name)
            {
                return Keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            }

            internal IniKey AddKey(string name)
            {
                var key = GetKey(name);
                if (key == null)
                {
                    key = new IniKey(name);
                    Keys.Add(key);
                }
                return key;
            }
        }

        /// <summary>
        /// One key=value line.
        /// </summary>
        public class IniKey
        {
            internal IniKey(string name)
            {
                Name = name;
            }

            /// <summary>
            /// The key name as written in the file.
            /// </summary>
            public string Name { get; }

            /// <summary>
            /// The text after the equals sign.
            /// </summary>
            public string Value { get; set; }
        }
    }
}
