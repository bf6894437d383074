public class Card {
    public readonly int Id;

    public Card(int id) {
        Id = id;
    }

    public void Unlock() {
        if (!Player.RealPlayer.UnlockedCards.Contains(Id)) {
            Player.RealPlayer.UnlockedCards.Add(Id);
        }
    }
}
