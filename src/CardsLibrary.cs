using System.Linq;

public static class CardsLibrary {
    /// <summary>
    /// Cards by id. This build knows ids 0 to 25.
    /// </summary>
    public static readonly Card[] Cards = Enumerable.Range(0, 26).Select(id => new Card(id)).ToArray();
}
