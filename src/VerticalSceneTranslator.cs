using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class VerticalSceneTranslator : SceneTranslator {
    private readonly float _delay;

    public VerticalSceneTranslator(float delay) {
        _delay = delay;
    }

    public override IEnumerator Translate(string sceneName) {
        yield return new WaitForSeconds(_delay);
        SceneManager.LoadScene(sceneName);
    }
}
