using UnityEngine;
using System.IO;
using System.Text.Json;

/// <summary>
/// Keeps one saved value per owner class, as JSON in a file named after the class under
/// Application.persistentDataPath.
/// </summary>
public static class PersistentData {
    static string FileOf(object owner) {
        return Path.Combine(Application.persistentDataPath, owner.GetType().Name + ".json");
    }

    public static bool SavedDataExists(object owner) {
        return File.Exists(FileOf(owner));
    }

    public static T Deserialize<T>(object owner) {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(FileOf(owner)));
    }

    public static void Serialize<T>(T value, object owner) {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FileOf(owner), JsonSerializer.Serialize(value));
    }
}
