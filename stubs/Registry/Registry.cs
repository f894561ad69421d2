// Stand-in for the Microsoft.Win32 registry (null on Linux): keys and string or dword values read from a file in
// the .reg text form, named by REGISTRY_STANDIN_FILE, else registry.reg in the temp folder; an install step, the
// example or a test writes it. Only the members the parts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Win32
{
    public static class Registry
    {
        private const string FileVariable = "REGISTRY_STANDIN_FILE";

        public static RegistryKey LocalMachine => new RegistryKey("HKEY_LOCAL_MACHINE", new Dictionary<string, object>());

        internal static string FilePath => Environment.GetEnvironmentVariable(FileVariable) is { Length: > 0 } path
            ? path
            : Path.Combine(Path.GetTempPath(), "registry.reg");
    }

    public sealed class RegistryKey : IDisposable
    {
        private readonly Dictionary<string, object> m_values;

        internal RegistryKey(string name, Dictionary<string, object> values)
        {
            Name = name;
            m_values = values;
        }

        public string Name { get; }

        /// <returns>The subkey, or null when the file has no such key (nor a key under it).</returns>
        public RegistryKey OpenSubKey(string name)
        {
            string path = Name + "\\" + name.Trim('\\');
            Dictionary<string, Dictionary<string, object>> keys = Read();
            if (!keys.Keys.Any(key => string.Equals(key, path, StringComparison.OrdinalIgnoreCase)
                                      || key.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase)))
            {
                return null;
            }
            keys.TryGetValue(path, out Dictionary<string, object> values);
            return new RegistryKey(path, values ?? new Dictionary<string, object>());
        }

        /// <returns>A string, an int for a dword, or null when the key has no such value.</returns>
        public object GetValue(string name) => m_values.TryGetValue(name ?? "", out object value) ? value : null;

        public void Dispose()
        {
        }

        // [key] lines open a key; "name"="text" and "name"=dword:hex lines are its values; ; starts a comment.
        private static Dictionary<string, Dictionary<string, object>> Read()
        {
            var keys = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(Registry.FilePath))
            {
                return keys;
            }
            Dictionary<string, object> current = null;
            foreach (string raw in File.ReadAllLines(Registry.FilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith('[') && line.EndsWith(']'))
                {
                    string key = line[1..^1];
                    if (!keys.TryGetValue(key, out current))
                    {
                        keys[key] = current = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    }
                }
                else if (current != null && line.StartsWith('"') && line.IndexOf("\"=", StringComparison.Ordinal) is int end and > 0)
                {
                    string value = line[(end + 2)..];
                    current[line[1..end]] = value.StartsWith("dword:", StringComparison.OrdinalIgnoreCase)
                        ? int.Parse(value[6..], NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                        : Unquote(value);
                }
            }
            return keys;
        }

        private static string Unquote(string value) => value.Trim('"').Replace("\\\\", "\\").Replace("\\\"", "\"");
    }
}
