/// <summary>
/// Broker board levels. Level 0 means no board, so it holds nothing and earns nothing.
/// </summary>
public class BrokersBoard {
    private static readonly BrokersBoard[] Levels = {
        new BrokersBoard(0f, 0f),
        new BrokersBoard(1000f, 0.5f),
        new BrokersBoard(5000f, 2f),
        new BrokersBoard(20000f, 6f),
        new BrokersBoard(100000f, 20f)
    };

    public readonly float Capacity;
    /// <summary>
    /// Money earned per second.
    /// </summary>
    public readonly float Income;

    private BrokersBoard(float capacity, float income) {
        Capacity = capacity;
        Income = income;
    }

    public static BrokersBoard GetLevel(int level) {
        return Levels[level];
    }
}
