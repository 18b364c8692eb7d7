using System.IO;
using UnityEngine;

/// <summary>
/// Flags saved as text in files under Application.persistentDataPath.
/// </summary>
public class SerializationManager
{
    public static bool ReadFileBool(string fileName, bool defaultValue)
    {
        var path = Path.Combine(Application.persistentDataPath, fileName);
        bool value;
        if (File.Exists(path) && bool.TryParse(File.ReadAllText(path).Trim(), out value))
        {
            return value;
        }
        return defaultValue;
    }
}
