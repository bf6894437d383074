using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Binary save files under Application.persistentDataPath.
/// </summary>
public static class Storage {
    private static string GetPath(string name, string folder) {
        return folder == null ? Path.Combine(Application.persistentDataPath, name) : Path.Combine(Application.persistentDataPath, folder, name);
    }

    /// <summary>
    /// With backup the old file is kept as name.bak until the new one is written, so a save cut
    /// off half way can be restored by FixLoadingIssues.
    /// </summary>
    public static void Save(ISerializable obj, string name, string folder = null, bool backup = false) {
        var path = GetPath(name, folder);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        if (backup && File.Exists(path)) {
            File.Copy(path, path + ".bak", true);
        }
        using (var writer = new BinaryWriter(File.Create(path))) {
            obj.Serialize(writer);
        }
        File.Delete(path + ".bak");
    }

    /// <summary>
    /// Returns false and leaves obj untouched when there is no file. A read error goes to onError,
    /// or to the log when onError is null.
    /// </summary>
    public static bool Load(ISerializable obj, string name, string folder, Action<Exception> onError) {
        var path = GetPath(name, folder);
        if (!File.Exists(path)) {
            return false;
        }
        try {
            using (var reader = new BinaryReader(File.OpenRead(path))) {
                obj.Deserialize(reader);
            }
            return true;
        }
        catch (Exception e) {
            if (onError != null) {
                onError(e);
            }
            else {
                Debug.LogException(e);
            }
            return false;
        }
    }

    /// <summary>
    /// A .bak file left over means its save was cut off, so the backup is put back in its place.
    /// </summary>
    public static void FixLoadingIssues() {
        if (!Directory.Exists(Application.persistentDataPath)) {
            return;
        }
        foreach (var backup in Directory.GetFiles(Application.persistentDataPath, "*.bak", SearchOption.AllDirectories)) {
            File.Copy(backup, backup.Substring(0, backup.Length - 4), true);
            File.Delete(backup);
        }
    }
}
