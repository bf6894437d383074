using System.Collections;

/// <summary>
/// A transition that ends with the named scene loaded.
/// </summary>
public abstract class SceneTranslator {
    public abstract IEnumerator Translate(string sceneName);
}
