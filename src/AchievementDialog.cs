using UnityEngine;
using System.Collections;

using Alpha;

public static class AchievementDialog {
    /// <summary>
    /// Shows the achievement at the screen's centre for 3 seconds.
    /// </summary>
    public static IEnumerator Show(Achievement achievement) {
        var view = new GameObject("AchievementDialog").AddComponent<AchievementView>();
        view.Load(achievement);
        view.Position = Help.ScreenCenter;
        yield return new WaitForSeconds(3f);
        Object.Destroy(view.gameObject);
    }
}
