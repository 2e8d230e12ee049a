/*
 * Declares an empty manual singleton type and builds stand-alone widgets and managers. These are
 * two sliders starting full with their bar parts, a button, an animated UI object, and the main
 * camera tagged MainCamera with a pixel-perfect component. A billboard, a visibility checker with
 * a renderer, the image-download, utility, off-screen indicator and face-highlight managers, and
 * the data singletons complete the set. Each object is built with new GameObject and AddComponent,
 * wired only to its own children.
 */
using Greyman;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins.Demo;

/// <summary>A scene's own manual singleton: the game's scripts declare none of their own.</summary>
public class SceneSingleton : ManualSingletonMono<SceneSingleton>
{
}

public static partial class Scene
{
    /// <summary>The UI widgets, the main camera with what looks at it, the image downloads, the
    /// screenshot, the off-screen arrows, the face highlight and the singletons.</summary>
    static partial void BuildWidgets()
    {
        var health = new GameObject("HealthSlider").AddComponent<Slider>();
        // A slider value of 1 is the full bar.
        health.value = 1;
        health.gameObject.AddComponent<HealthSlider>().fill_bg = Child<RectTransform>(health.transform, "Trail");

        var playerHp = new GameObject("PlayerHpSlider").AddComponent<Slider>();
        playerHp.value = 1;
        var hpBar = playerHp.gameObject.AddComponent<PlayerHpSlider>();
        hpBar.fill_bg = Child<RectTransform>(playerHp.transform, "Fill");
        hpBar.handleImg = Child<Image>(playerHp.transform, "Handle");

        var button = new GameObject("ButtonClick");
        button.AddComponent<RectTransform>();
        button.AddComponent<ButtonClick>();

        var animation = new GameObject("UIAnimation");
        animation.AddComponent<Animator>();
        animation.AddComponent<UIAnimation>();

        var cam = new GameObject("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraPixelPerfect2D>();
        new GameObject("Billboard").AddComponent<CameraFacingBillboard>().transform.position = new Vector3(25, 0, 10);
        var visible = new GameObject("CheckVisible");
        visible.transform.position = new Vector3(25, 0, 20);
        visible.AddComponent<Renderer>();
        visible.AddComponent<CheckVisible>();

        new GameObject("DownloadImageManager").AddComponent<DownloadImageManager>();
        new GameObject("Utility").AddComponent<Utility>();

        var indicators = new GameObject("IndicatorManager").AddComponent<IndicatorManager>();
        indicators.offScreenArrow = Child<OffScreenIndicator>(indicators.transform, "OffScreenIndicator");

        new GameObject("HighlightNearestFace").AddComponent<HighlightNearestFace>();

        // GlobalData goes onto two separate objects, so the scene holds two instances of it.
        new GameObject("!EventSystem").AddComponent<GlobalData>();
        new GameObject("GameData").AddComponent<GlobalData>();
        // The same holds for SceneSingleton: two objects each carry one, so the scene has two
        // instances of that manual singleton.
        new GameObject("FirstSingleton").AddComponent<SceneSingleton>();
        new GameObject("SecondSingleton").AddComponent<SceneSingleton>();
    }
}
