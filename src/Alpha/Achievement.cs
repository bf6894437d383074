using uxLib.GameCenter;

namespace Alpha {
    /// <summary>
    /// A game achievement: reached when Value gets to Count. Its platform id comes from the build's
    /// settings.
    /// </summary>
    public class Achievement : uxAchievement {
        public readonly string Name;
        public readonly int Count;
        public readonly bool OneGame;
        public readonly int[] EventIds;
        public int Value;

        public Achievement(string name, int count, bool oneGame = false, int[] eventIds = null) : base(uxAssembly.Instance.GetAchievementId(name)) {
            Name = name;
            Count = count;
            OneGame = oneGame;
            EventIds = eventIds;
        }

        public bool IsGained {
            get { return Completed; }
        }

        public string Caption {
            get { return "Achievement." + Name; }
        }

        public string Description {
            get { return "Achievement." + Name + ".Description"; }
        }
    }
}
