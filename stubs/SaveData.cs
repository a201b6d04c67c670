// Working replacement for SaveData, the save-file library that Manager and HUDManager share: int and
// float values by key, written to a plain text file, one "key<TAB>type<TAB>value" line each.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class SaveData
{
    readonly string path;
    readonly Dictionary<string, object> values = new Dictionary<string, object>();

    SaveData(string path)
    {
        this.path = path;
    }

    /// <summary>
    /// A missing file loads as empty; it is written on Save.
    /// </summary>
    public static SaveData Load(string path)
    {
        SaveData data = new SaveData(path);
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts[1] == "float")
                {
                    data.values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
                else
                {
                    data.values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                }
            }
        }
        return data;
    }

    public object this[string key]
    {
        set { values[key] = value; }
    }

    /// <summary>
    /// False, and the default, when the key is missing or holds another type.
    /// </summary>
    public bool TryGetValue<T>(string key, out T value)
    {
        if (values.TryGetValue(key, out object stored) && stored is T typed)
        {
            value = typed;
            return true;
        }
        value = default(T);
        return false;
    }

    public void Save()
    {
        string folder = Path.GetDirectoryName(path);
        if (folder != "")
        {
            Directory.CreateDirectory(folder);
        }
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, object> pair in values)
        {
            string type = pair.Value is float ? "float" : "int";
            lines.Add(pair.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
        }
        File.WriteAllLines(path, lines);
    }
}
