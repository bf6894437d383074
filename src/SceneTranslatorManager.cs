using Alpha;

public class SceneTranslatorManager {
    public static readonly SceneTranslatorManager Instance = new SceneTranslatorManager();

    public void SwitchScene(string sceneName, SceneTranslator translator) {
        SceneController.Instance.StartCoroutine(translator.Translate(sceneName));
    }
}
