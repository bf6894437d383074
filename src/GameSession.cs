using UnityEngine;
using System.IO;

public class GameSession : ISerializable {
    public enum Type {
        Campaign,
        Scenario
    }

    public static GameSession Current;

    public long Money;
    public Vector3 MapPosition;
    private readonly Type _type;

    private GameSession(Type type) {
        _type = type;
    }

    /// <summary>
    /// Reads the saved session of this type and starts its gameplay.
    /// </summary>
    public static void Load(Type type) {
        Current = new GameSession(type);
        Storage.Load(Current, Current.FileName, null, null);
        new GameObject("Gameplay").AddComponent<Gameplay>();
    }

    public void Save() {
        Storage.Save(this, FileName, null, true);
    }

    private string FileName {
        get { return _type.ToString().ToLowerInvariant(); }
    }

    public void Serialize(BinaryWriter writer) {
        writer.Write(Money);
        writer.Write(MapPosition.x);
        writer.Write(MapPosition.y);
        writer.Write(MapPosition.z);
    }

    public void Deserialize(BinaryReader reader) {
        Money = reader.ReadInt64();
        MapPosition = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
    }
}
