namespace Alpha {
    /// <summary>
    /// The base of the GUI's widgets.
    /// </summary>
    public class KGUI : ActionObject {
    }
}
