using System;
using System.Collections.Generic;
using System.IO;

public class Player : ISerializable {
    public enum SessionState {
        None,
        Campaign,
        Scenario
    }

    public static Player RealPlayer = new Player();

    public SessionState CurrentState;
    public bool IsNoAdsPurchased;
    public bool MainTutorialEnabled = true;
    public string Language = "en";
    public bool MusicEnabled = true;
    public bool SfxEnabled = true;
    public long InGameTicks;
    public int BrokerLevel;
    public float BrokerIncome;
    public DateTime BrokerLastUse = DateTime.UtcNow;
    public List<int> UnlockedCards = new List<int>();

    public void LoadFromFile() {
        Storage.Load(this, "player", null, null);
    }

    public void SaveToFile(string fileName, bool backup) {
        Storage.Save(this, fileName ?? "player", null, backup);
    }

    public void Serialize(BinaryWriter writer) {
        writer.Write((int)CurrentState);
        writer.Write(IsNoAdsPurchased);
        writer.Write(MainTutorialEnabled);
        writer.Write(Language);
        writer.Write(MusicEnabled);
        writer.Write(SfxEnabled);
        writer.Write(InGameTicks);
        writer.Write(BrokerLevel);
        writer.Write(BrokerIncome);
        writer.Write(BrokerLastUse.Ticks);
        writer.Write(UnlockedCards.Count);
        foreach (var card in UnlockedCards) {
            writer.Write(card);
        }
    }

    public void Deserialize(BinaryReader reader) {
        CurrentState = (SessionState)reader.ReadInt32();
        IsNoAdsPurchased = reader.ReadBoolean();
        MainTutorialEnabled = reader.ReadBoolean();
        Language = reader.ReadString();
        MusicEnabled = reader.ReadBoolean();
        SfxEnabled = reader.ReadBoolean();
        InGameTicks = reader.ReadInt64();
        BrokerLevel = reader.ReadInt32();
        BrokerIncome = reader.ReadSingle();
        BrokerLastUse = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
        UnlockedCards = new List<int>();
        for (var count = reader.ReadInt32(); count > 0; count--) {
            UnlockedCards.Add(reader.ReadInt32());
        }
    }
}
