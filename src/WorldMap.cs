using Alpha;

/// <summary>
/// The campaign map. It opens at the session's saved map position.
/// </summary>
public class WorldMap : KGUI {
    private void Awake() {
        Position = GameSession.Current.MapPosition;
    }

    public void SaveMapPosition() {
        GameSession.Current.MapPosition = Position;
    }
}
