/*
 * Checks, through xUnit tests in the shared "Game" collection, how the game's parts behave: store
 * ids and URLs, device family chosen from screen size, the achievement view's layout, actions
 * stepping objects each frame, and recovery of a cut-off save file. Tests that change the static
 * Screen size set it back to 1080 by 1920 before ending.
 */
using System;
using System.IO;
using System.Linq;
using Alpha;
using UnityEngine;
using uxLib.GameCenter;
using uxLib.InAppPurchases;
using Xunit;

[Collection("Game")]
public class PartsTests {
    [Fact]
    public void AssemblyGivesIdsProductsAndStoreUrls() {
        var assembly = new uxAssembly();
        // Achievement lookup is case-sensitive: the lower-case key gives null.
        Assert.Equal("ACHIEVEMENT_ID_BACKER", assembly.GetAchievementId("Backer"));
        Assert.Null(assembly.GetAchievementId("backer"));
        Assert.Equal("com.example.game.iap.starcoins6", assembly.IAP_StarCoins5.Id);
        // NoAds hands back one shared product, while IAP_Scenario builds a new one on each call.
        Assert.Same(assembly.IAP_NoAds, assembly.IAP_NoAds);
        Assert.Equal(uxIapProductType.NotConsumable, assembly.IAP_NoAds.Type);
        Assert.Equal("com.example.game.iap.scenario3", assembly.IAP_Scenario(3).Id);
        Assert.NotSame(assembly.IAP_Scenario(3), assembly.IAP_Scenario(3));
        // An empty argument gives the game's own store page.
        Assert.Equal("market://details?id=com.example.game", assembly.GetRateAndReviewUrl(""));
        Assert.Equal("http://play.google.com/store/apps/details?id=other", assembly.GetApplicationHttpUrl("other"));
        Assert.Throws<InvalidCastException>(() => uxAssembly.Ios);
    }

    [Theory]
    [InlineData(720, 1280, DeviceFamily.HdReady)]
    [InlineData(800, 1280, DeviceFamily.iPhone5)]
    [InlineData(1920, 1080, DeviceFamily.FullHd)]
    [InlineData(600, 600, DeviceFamily.Unknown)]
    public void DeviceFamilyFollowsTheScreen(int width, int height, DeviceFamily family) {
        Screen.width = width;
        Screen.height = height;
        Assert.Equal(family, uxAssembly.DeviceFamily);
        // Restores the default portrait screen for the other tests in the collection.
        Screen.width = 1080;
        Screen.height = 1920;
    }

    [Fact]
    public void AchievementViewLaysOutItsPartsAndPassesOnLayerOrderAndAlphaOnceLoaded() {
        Game.Start(true);
        var view = new GameObject("View").AddComponent<AchievementView>();
        // Loading without an achievement is refused.
        Assert.Throws<NotSupportedException>(() => view.Load());
        // Layer and sorting order are set before loading, and the loaded parts must pick them up.
        view.Layer = 5;
        view.SortingOrder = 3;
        // A narrow screen makes the description wrap onto two lines.
        Screen.width = 400;
        view.Load((Achievement)uxGameCenter.Instance.Achievements[1]);
        Screen.width = 1080;

        var parts = view.transform.Cast<Transform>().ToArray();
        var texts = view.gameObject.GetComponentsInChildren<TextMesh>();
        Assert.Equal(new[] { "Mediator", "Reach $500 for\nMediator." }, texts.Select(text => text.text));
        // A 128 high icon on the left; the caption 29 high, the description wrapped on two lines of 30.
        Assert.Equal(new Vector3(64f, 0f, 0f), parts[0].localPosition);
        // The icon's x of 64 is half its 128 width, so it sits flush at the left edge.
        Assert.Equal(new Vector3(138f, 35f, 0f), parts[1].localPosition);
        Assert.Equal(new Vector3(138f, -19.5f, -1f), parts[2].localPosition);
        Assert.All(parts, part => Assert.Equal(5, part.gameObject.layer));

        // After loading, the view still pushes order and colour to its parts.
        view.SortingOrder = 9;
        view.Color = new Color(1f, 1f, 1f, 0.5f);
        Assert.All(view.gameObject.GetComponentsInChildren<Renderer>(), renderer => Assert.Equal(9, renderer.sortingOrder));
        // The caption keeps its black colour and takes only the alpha.
        Assert.Equal(new Color(0f, 0f, 0f, 0.5f), texts[0].color);
        Assert.Equal(0.5f, view.gameObject.GetComponentsInChildren<SpriteRenderer>()[0].color.a);
    }

    /// <summary>
    /// Moves its target one unit along x on each update and reports itself done once it has run
    /// Until times; the default never finishes.
    /// </summary>
    private class Step : Alpha.Action {
        public int Runs;
        public int Until = int.MaxValue;

        public override bool Update(IActionTarget target, float deltaTime) {
            target.Position = target.Position + new Vector3(1f, 0f, 0f);
            return ++Runs >= Until;
        }
    }

    [Fact]
    public void ActionObjectMovesInLocalOrWorldSpace() {
        var parent = new GameObject("Parent");
        parent.transform.position = new Vector3(10f, 0f, 0f);
        var obj = new GameObject("Child").AddComponent<KGUI>();
        obj.transform.parent = parent.transform;
        // Position sets world space, so with the parent at 10 the local x becomes 5.
        obj.Position = new Vector3(15f, 0f, 0f);
        Assert.Equal(5f, obj.transform.localPosition.x);
        obj.ActionsLocalMode = true;
        Assert.Equal(5f, obj.Position.x);
    }

    [Fact]
    public void ActionsRunEachFrameUntilDoneOrStopped() {
        Game.Start(true);
        var obj = new GameObject("Target").AddComponent<KGUI>();
        var done = new Step { Until = 2 };
        var tagged = new Step { Tag = 7 };
        var other = new Step();
        var last = new Step();
        obj.RunAction(done);
        obj.RunAction(tagged);
        obj.RunAction(other);
        // Frame one runs all three steps, so x is 3; tagged is then stopped by its tag. Frame two
        // runs done, which finishes on its second run, and other, so x is 5. After other is
        // stopped, frame three moves nothing.
        Engine.Frame(0.1f);
        obj.StopAction(7);
        Engine.Frame(0.1f);
        obj.StopAction(other);
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 2, 1, 2 }, new[] { done.Runs, tagged.Runs, other.Runs });
        Assert.Equal(5f, obj.Position.x);

        obj.RunAction(last);
        obj.StopAllActions();
        // While shutting down, RunAction must not start the action.
        SceneController.IsShuttingDown = true;
        obj.RunAction(last);
        SceneController.IsShuttingDown = false;
        obj.RunAction(other);
        UnityEngine.Object.Destroy(obj.gameObject);
        // The object is destroyed before this frame, so nothing runs: last stays at 0 and other at
        // 2.
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 0, 2 }, new[] { last.Runs, other.Runs });
    }

    [Fact]
    public void CutOffSaveIsRestoredAndAnUnreadableOneGoesToOnError() {
        // A fresh temporary folder keeps earlier saves out of the test.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        new Player { BrokerLevel = 2 }.SaveToFile(null, true);
        var path = Path.Combine(Application.persistentDataPath, "player");
        File.Copy(path, path + ".bak");
        // Three bytes cut the save short, so reading it ends early.
        File.WriteAllBytes(path, new byte[3]);

        Exception error = null;
        Assert.False(Storage.Load(new Player(), "player", null, e => error = e));
        Assert.IsType<EndOfStreamException>(error);
        // Afterwards the good copy from the .bak file loads, and the .bak file is gone.
        Storage.FixLoadingIssues();
        var restored = new Player();
        Assert.True(Storage.Load(restored, "player", null, null));
        Assert.Equal(2, restored.BrokerLevel);
        Assert.False(File.Exists(path + ".bak"));
    }
}
