/*
 * Exercises the scene's smaller components one at a time: both health bars, the button and
 * animator helpers, camera size and visibility, and the image download manager. It also covers
 * screenshots, off-screen indicators, face highlighting, and the singleton and persistent-object
 * rules. Download tests give DownloadImageManager a callback on a fresh Receiver, run time, then
 * read its call count and texture. The image downloaded is the screenshot, reached through a file
 * URL.
 */
using System;
using System.IO;
using System.Linq;
using ProBuilder2.Common;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins.Demo;
using Xunit;

/// <summary>A download callback's target.</summary>
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// calls counts deliveries so a single callback can be told from none or a repeat; got holds
    /// the last texture passed, null after a failed load.
    /// </summary>
    public int calls;
    public Texture2D got;

    public int Got(Texture2D tex, object[] parameters)
    {
        calls++;
        got = tex;
        return 0;
    }
}

public class WidgetsTests : World
{
    static T Get<T>(string name) { return EngineHost.FindAny(name).GetComponent<T>(); }
    static DownloadImageManager Images { get { return DownloadImageManager.instance; } }
    /// <summary>
    /// LoadImage takes a URL, so the screenshot's file path is turned into a file URL; the same
    /// string is the cache key the tests query.
    /// </summary>
    static string Screenshot { get { return "file://" + Utility.GetScreenshotPath(); } }

    static Receiver Load(string url)
    {
        // A new receiver per call lets two loads of one URL be compared object by object.
        var r = new GameObject("Receiver").AddComponent<Receiver>();
        Images.LoadImage(url, r.Got);
        return r;
    }

    [Fact]
    public void HealthBarDropsAtOnceAndItsTrailDrains()
    {
        // The slider itself drops to 0.5 at once, while the trailing fill_bg lags: its anchor
        // reads 0.65 after 1 s, and m_value rests just above 0.5 after 2 s.
        var bar = Get<HealthSlider>("HealthSlider");
        bar.ChangeValue(0.5f);
        Assert.Equal(0.5f, Get<Slider>("HealthSlider").value);
        EngineHost.Run(1);
        Assert.Equal(0.65f, bar.fill_bg.anchorMax.x, 2);
        EngineHost.Run(1);
        Assert.InRange(bar.m_value, 0.49f, 0.5f);
    }

    [Fact]
    public void HealthBarRiseSnapsTheTrail()
    {
        // Once the drain to 0.4 has settled, a rise to 0.9 moves both the trail and the slider to
        // 0.9 in the same call, with no animation.
        var bar = Get<HealthSlider>("HealthSlider");
        bar.ChangeValue(0.4f);
        EngineHost.Run(2);
        bar.ChangeValue(0.9f);
        Assert.Equal(0.9f, bar.fill_bg.anchorMax.x);
        Assert.Equal(0.9f, Get<Slider>("HealthSlider").value);
    }

    [Fact]
    public void PlayerBarFillsAtOnceThenDrainsWithItsHandleAfterHalfASecond()
    {
        // The roles are reversed from HealthSlider: the background jumps to 0.5 and the slider
        // holds at 1 with its handle hidden for half a second. At 1.4 s it reads 0.775, a drain of
        // 0.25 per second over 0.9 s. At 3.4 s it rests at 0.5 with the handle hidden again.
        var bar = Get<PlayerHpSlider>("PlayerHpSlider");
        var slider = Get<Slider>("PlayerHpSlider");
        bar.ChangeValue(0.5f);
        Assert.Equal(0.5f, bar.fill_bg.anchorMax.x);
        EngineHost.Run(0.4f);
        Assert.Equal(1f, slider.value);
        Assert.False(bar.handleImg.gameObject.activeSelf);
        EngineHost.Run(1);
        Assert.Equal(0.775f, slider.value, 3);
        Assert.True(bar.handleImg.gameObject.activeSelf);
        EngineHost.Run(2);
        Assert.InRange(slider.value, 0.49f, 0.5f);
        Assert.False(bar.handleImg.gameObject.activeSelf);
    }

    [Fact]
    public void PlayerBarKeepsDrainingOnRepeatedHits()
    {
        // A second hit at 0.7 s, mid-drain, does not restart the wait: m_value falls 0.05 in the
        // next 0.2 s, the same 0.25 per second.
        var bar = Get<PlayerHpSlider>("PlayerHpSlider");
        bar.ChangeValue(0.5f);
        EngineHost.Run(0.7f);
        float before = bar.m_value;
        bar.ChangeValue(0.3f);
        EngineHost.Run(0.2f);
        Assert.Equal(before - 0.05f, bar.m_value, 3);
    }

    [Fact]
    public void ButtonShrinksForThreeFixedStepsAndUIAnimationSetsItsFlags()
    {
        // The click scales the button to 0.95 at once. It holds through 0.04 s and is back to 1
        // after one more step.
        var button = EngineHost.FindAny("ButtonClick");
        button.GetComponent<Button>().Click();
        Assert.Equal(0.95f, button.transform.localScale.x);
        EngineHost.Run(0.04f);
        Assert.Equal(0.95f, button.transform.localScale.x);
        EngineHost.Step();
        Assert.Equal(1f, button.transform.localScale.x);

        var ui = Get<UIAnimation>("UIAnimation");
        // RunIdle(false) after RunIdle(true) leaves indexIdle false, so the last call wins, while
        // ChangeGun stays set.
        ui.RunChangeGun(true);
        ui.RunIdle(true);
        ui.RunIdle(false);
        Assert.True(Get<Animator>("UIAnimation").GetBool("ChangeGun"));
        Assert.False(Get<Animator>("UIAnimation").GetBool("indexIdle"));
    }

    [Fact]
    public void CamerasSizeFaceAndSee()
    {
        // The orthographic size is asserted as 750 / 200, and the billboard faces exactly opposite
        // the camera. CheckVisible updates on the next step: hidden at z -30, visible again at z
        // 20.
        Assert.Equal(750 / 200f, Camera.main.orthographicSize);
        Assert.True(EngineHost.FindAny("Billboard").transform.forward == -Camera.main.transform.forward);
        var check = Get<CheckVisible>("CheckVisible");
        Assert.True(check.isVisible);
        check.transform.position = new Vector3(25, 0, -30);
        EngineHost.Step();
        Assert.False(check.isVisible);
        check.transform.position = new Vector3(25, 0, 20);
        EngineHost.Step();
        Assert.True(check.isVisible);
    }

    [Fact]
    public void DownloadGivesTheImagesSizeAndIsCached()
    {
        // A 0.04 s run is enough for the local file: one callback with a 1334 by 750 texture. A
        // second load returns the same cached texture object, and CleanAll drops it from the
        // cache.
        var r = Load(Screenshot);
        EngineHost.Run(0.04f);
        Assert.Equal(new[] { 1, 1334, 750 }, new[] { r.calls, r.got.width, r.got.height });
        Assert.True(Images.IsCached(Screenshot));
        Assert.Same(r.got, Load(Screenshot).got);
        Images.CleanAll();
        Assert.False(Images.IsCached(Screenshot));
    }

    [Fact]
    public void SecondRequestWhileDownloadingSharesIt()
    {
        // The second request comes while the first is still loading. Yet b gets exactly one call,
        // with the very texture object a received.
        var a = Load(Screenshot);
        var b = Load(Screenshot);
        EngineHost.Run(0.2f);
        Assert.Equal(1, b.calls);
        Assert.Same(a.got, b.got);
    }

    [Fact]
    public void FailedDownloadGivesNull()
    {
        // A missing file still calls back once, passing null, and leaves nothing cached under its
        // URL.
        var r = Load("file:///no/such/image.png");
        EngineHost.Run(0.04f);
        Assert.Equal(1, r.calls);
        Assert.Null(r.got);
        Assert.False(Images.IsCached("file:///no/such/image.png"));
    }

    [Fact]
    public void DestroyedCallbackTargetGetsNothing()
    {
        // The receiver is destroyed before the load finishes, so its callback never runs and the
        // manager logs that the target was destroyed.
        var r = Load(Screenshot);
        UnityEngine.Object.DestroyImmediate(r.gameObject);
        EngineHost.Run(0.1f);
        Assert.Equal(0, r.calls);
        Assert.True(Logged("target callback has been destroyed"));
    }

    [Fact]
    public void CleanDuringADownloadDropsTheResult()
    {
        // Cleaning a URL that is still loading drops the result: it is neither delivered nor
        // cached.
        var r = Load(Screenshot);
        Images.Clean(Screenshot);
        EngineHost.Run(0.1f);
        Assert.Equal(0, r.calls);
        Assert.False(Images.IsCached(Screenshot));
    }

    [Fact]
    public void ScreenshotIsWrittenWhereGetScreenshotPathNamesIt()
    {
        // Deleting any earlier file first keeps a leftover from passing the check; adding a
        // Utility and stepping once writes it.
        File.Delete(Utility.GetScreenshotPath());
        new GameObject("Shot").AddComponent<Utility>();
        EngineHost.Step();
        Assert.True(File.Exists(Utility.GetScreenshotPath()));
    }

    [Fact]
    public void IndicatorBorderScalesWithTheScreenAndEnemiesComeAndGo()
    {
        // The border reads 250 at this screen size. A newly added enemy maps to indicator 0, and
        // after removal only the scene's zombie is left as a key.
        var manager = IndicatorManager.instance;
        Assert.Equal(250, manager.offScreenArrow.Canvas_border);
        var enemy = new GameObject("Enemy").transform;
        manager.AddEnemyToHub(enemy);
        Assert.Equal(0, manager.offScreenArrow.indicators[enemy]);
        manager.RemoveEnemyToHub(enemy);
        Assert.Equal(new[] { EngineHost.FindAny("Zombie").transform }, manager.offScreenArrow.indicators.Keys);
    }

    [Fact]
    public void NearestFaceIsBlueAndThePreviousWhite()
    {
        // A face counts as blue when its first distinct vertex colour has full blue and no red.
        // The first blue face's corner, offset by 1, lies within 1 unit of the sphere in the
        // plane's local x and z. After 3 s a different face is blue and the first is white again.
        var plane = UnityEngine.Object.FindObjectOfType<pb_Object>();
        Func<pb_Face[]> blue = () => plane.faces.Where(f => plane.colors[f.distinctIndices[0]].b == 1 && plane.colors[f.distinctIndices[0]].r == 0).ToArray();
        Assert.Equal(625, plane.faces.Length);
        var first = blue().Single();
        Vector3 sphere = plane.transform.InverseTransformPoint(EngineHost.FindAny("HighlightNearestFace").transform.position);
        Vector3 corner = plane.vertices[first.distinctIndices[0]];
        Assert.True(Math.Abs(corner.x + 1 - sphere.x) <= 1 && Math.Abs(corner.z + 1 - sphere.z) <= 1);
        EngineHost.Run(3);
        Assert.NotSame(first, blue().Single());
        Assert.Equal(Color.white, plane.colors[first.distinctIndices[0]]);
    }

    [Fact]
    public void SingletonsAndPersistentObjects()
    {
        // After the scene's manager is destroyed, instance yields a new object named
        // [@DownloadImageManager]. A second GlobalData named Data destroys the older one, shown by
        // its null check, and the cache keeps the newer object.
        var found = Get<DownloadImageManager>("DownloadImageManager");
        Assert.Same(found, DownloadImageManager.instance);
        UnityEngine.Object.DestroyImmediate(found.gameObject);
        Assert.Equal("[@DownloadImageManager]", DownloadImageManager.instance.name);
        Assert.Equal("FirstSingleton", SceneSingleton.instance.name);
        var old = new GameObject("Data").AddComponent<GlobalData>();
        var newer = new GameObject("Data").AddComponent<GlobalData>();
        Assert.True(old == null);
        Assert.Same(newer.gameObject, GlobalData.cache["Data"]);
    }

    [Fact]
    public void SecondEventSystemIsDestroyed()
    {
        // For !EventSystem the newcomer is the one destroyed, and the cache keeps the scene's
        // existing object.
        var second = new GameObject("!EventSystem").AddComponent<GlobalData>();
        Assert.True(second == null);
        Assert.Same(EngineHost.FindAny("!EventSystem"), GlobalData.cache["!EventSystem"]);
    }
}
