/*
 * Checks a booted scene against what a person should see. It covers served texts landing in the
 * right labels, defaults and canvas-scaled layout when nothing usable is served, and the home rain
 * cycle, which stops while another view shows. It also covers the idle timeout, both boot
 * placements on the AR targets, the Vuforia behaviours on the camera and targets, and the static
 * layout helpers shared by six scripts. Each test builds its own scene through Helpers. Host and
 * Debug.output are per thread, so tests running side by side keep separate state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;
using static Helpers;

public class BootTests
{
    // The Text each served line lands in, in StartupScript's order; "-" marks rightText's two lines.
    const string Order = "ok leftTitle leftText rightTitle - - leftButtonText1 leftButtonText2 leftButtonText3 "
        + "stormTextA1 stormTextA2 stormTextA3 stormTextA4 stormTextA5 astoriaButtonText portlandButtonText "
        + "thedallesButtonText rightButtonTextB4 rainButtonText drainButtonText coastalAstoriaButtonText "
        + "oceanshoresButtonText neahbayButtonText rightButtonTextD4 stormTitle stormText annualTitle annualText "
        + "volumeTitle volumeText centerTitle0 centerTitle1 centerTitle2 centerTitle3 centerTitle4 centerText0 "
        + "centerText1 centerText2 centerText3 centerText4 centerTitle5 centerText5 centerTitle6 centerText6";

    /// <summary>
    /// Both line ends are tried. ReadAllLines strips them, so any \r left in a label would fail the
    /// exact comparisons below.
    /// </summary>
    [Theory]
    [InlineData("\n")]
    [InlineData("\r\n")]
    public void BootShowsServedTexts(string lineEnd)
    {
        // The same main.txt in the build folder that the content server reads by default.
        var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "main.txt"));
        var scene = Boot(proxyPort: Serve(string.Join(lineEnd, lines) + lineEnd));

        var names = Order.Split(' ');
        for (int i = 1; i < names.Length; i++)
            if (names[i] != "-") Assert.Equal(lines[i], scene.Label(names[i]).text);
        Assert.Equal(lines[4] + "\n\n\n\n\n\n\n" + lines[5], scene.Label("rightText").text);
    }

    /// <summary>
    /// With null, port 0 is passed and nothing is served. The two-line file still gets the default
    /// leftTitle, so a file that is too short is ignored as a whole.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("ok\nShort title\n")]
    public void BootWithoutServedTextsShowsDefaultsAndLaysOutTheCanvas(string served)
    {
        // A width of 2048 against the 1024 default gives dScale 2.
        var scene = Boot(2048f, served == null ? 0 : Serve(served));

        Assert.Equal("Northwest Rain Shadows", scene.Label("leftTitle").text);
        Assert.Equal("DRAIN", scene.Label("centerTitle6").text);
        Assert.Equal(2f, scene.Script<StartupScript>().dScale);
        Near(scene.Rect("leftPanel").sizeDelta, 448f, 1536f);
        Near(scene.Rect("rightPanel").sizeDelta, 424f, 1536f);
        Near(scene.Rect("centerPanel3").sizeDelta, 1176f, 800f);
        // The center panel starts where the 448-wide left panel ends: 448 + 1176 + 424 = 2048, the
        // full canvas width.
        Near(scene.Rect("centerPanel3").anchoredPosition, 448f, 0f);
        Assert.Equal(48, scene.Label("stormTitle").fontSize);
        Assert.Equal(38, scene.Label("centerText2").fontSize);
        Assert.Equal(32, scene.Label("rightText").fontSize);
        Assert.Equal(24, scene.Label("creditText").fontSize);
        Assert.Equal(36, scene.Label("neahbayButtonText").fontSize);
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_INFINITY, CameraDevice.Instance.focusMode);
        Assert.True(scene.On("experiencePanel") && scene.On("homeARmodel") && scene.On("rainAstoria"));
    }

    [Fact]
    public void HomeCyclesTheRainAndStopsWhileAnotherViewShows()
    {
        var scene = Boot();
        Assert.False(scene.On("centerPanel0") || scene.On("stormPanel") || scene.On("cylinderStuff") || scene.On("annual1ButtonPanel"));
        // Checks come five seconds apart, so each one lands a step later in the cycle Astoria,
        // Portland, The Dalles, Astoria.
        scene.Run(4.5f);
        Assert.True(scene.On("rainPortland") && !scene.On("rainAstoria"));
        scene.Run(5f);
        Assert.True(scene.On("rainThedalles") && !scene.On("rainPortland"));
        scene.Run(5f);
        Assert.True(scene.On("rainAstoria") && !scene.On("rainThedalles"));

        // Do takes several calls separated by spaces and makes them in order, as one button would.
        scene.Do("StormCycle.goStormCycle ShadowScript.goStormScene");
        scene.Run(20f);
        Assert.False(scene.On("rainAstoria") || scene.On("rainPortland") || scene.On("rainThedalles"));

        scene.Do("HomeScene.goHomeScene");
        Assert.True(scene.On("experiencePanel") && scene.On("homeARmodel") && !scene.On("stormPanel"));
        scene.Run(5f);
        Assert.True(scene.On("rainAstoria") || scene.On("rainPortland") || scene.On("rainThedalles"));
    }

    [Fact]
    public void IdleTimeoutGoesHome()
    {
        var scene = Boot();
        scene.Do("StormCycle.goStormCycle ShadowScript.goStormScene TimeOutScript.firstTimer");
        scene.Run(44.9f);
        Assert.True(scene.On("stormPanel"));
        // The switch to home falls between 44.9 and 45.1 seconds after firstTimer.
        scene.Run(0.2f);
        Assert.True(scene.On("experiencePanel") && !scene.On("stormPanel"));
    }

    [Fact]
    public void BootLeftPlacesTheModelOnTheLeftTarget()
    {
        var scene = Boot();
        // The target's pose is set before BootLeft. Reparenting keeps the world pose, so ARstuff's
        // expected local values are expressed in this rotated and shifted frame.
        scene.At("LeftTarget").localPosition = new Vector3(0.3f, 0f, 0.5f);
        scene.At("LeftTarget").localEulerAngles = new Vector3(0f, 30f, 0f);
        scene.Do("BootScript.BootLeft");

        Assert.False(scene.On("startButtonPanel") || scene.On("theSet"));
        Assert.True(scene.On("leftButtonPanel"));
        Assert.Same(scene.At("LeftTarget"), scene.At("ARstuff").parent);
        Near(scene.At("ARstuff").localPosition, -0.0417053f, -0.04456556f, -0.492f);
        Near(scene.At("ARstuff").localEulerAngles, 128.849f, -90f, -90f);
        Near(scene.At("cylinderStuff").localPosition, -1.072f, -0.736f, -0.868f);
        Near(scene.At("DRC").localPosition, -0.005f, 2.215f, -0.037f);
    }

    [Fact]
    public void BootDemoShowsTheSetAndScalesTheModel()
    {
        var scene = Boot();
        scene.Do("BootScript.BootDemo");

        Assert.True(scene.On("theSet") && scene.On("leftButtonPanel") && !scene.On("startButtonPanel"));
        Assert.Same(scene.At("DemoTarget"), scene.At("ARstuff").parent);
        Near(scene.At("ARstuff").localPosition, -0.039f, -0.028f, -0.054f);
        // Only the demo target scales the model, to a quarter on each axis.
        Near(scene.At("ARstuff").localScale, 0.25f, 0.25f, 0.25f);
        Assert.Equal("Brightline Studio\nWORKSHOP 3D Augmented Reality", scene.Label("creditText").text);
    }

    [Fact]
    public void VuforiaBehavioursSitOnTheCameraAndTargets()
    {
        var scene = Boot();
        // The project's Vuforia handlers must derive from the library's abstract behaviours.
        Assert.IsAssignableFrom<BackgroundPlaneAbstractBehaviour>(scene.Get("ARCamera").GetComponent<BackgroundPlaneBehaviour>());
        Assert.IsAssignableFrom<CloudRecoAbstractBehaviour>(scene.Get("ARCamera").GetComponent<CloudRecoBehaviour>());
        foreach (var target in new[] { "LeftTarget", "RightTarget", "DemoTarget" })
            Assert.IsAssignableFrom<CylinderTargetAbstractBehaviour>(scene.Get(target).GetComponent<CylinderTargetBehaviour>());
    }

    [Theory]
    [InlineData(typeof(StartupScript))]
    [InlineData(typeof(StormCycle))]
    [InlineData(typeof(AnnualRainfall))]
    [InlineData(typeof(ColumbiaRainfall))]
    [InlineData(typeof(CoastalRainfall))]
    [InlineData(typeof(RainVolume))]
    public void LayoutHelpersSizeAndPlaceAPanel(Type script)
    {
        // The helpers are static, so the method is invoked with no target.
        object Call(string name, params object[] args) => script.GetMethod(name).Invoke(null, args);
        var panel = new GameObject("panel");
        panel.AddComponent<RectTransform>();
        var log = new StringWriter();
        // Debug.output is thread-static, so this capture sees only this test's Log calls.
        Debug.output = log;

        Call("Set_Size", panel, 30f, 40f);
        Call("Set_Location", panel, 5f, -6f);
        var rect = (Rect)Call("Get_Rect", panel);
        Assert.Equal((30f, 40f), (rect.width, rect.height));
        Near(panel.GetComponent<RectTransform>().anchoredPosition, 5f, -6f);
        // An object without a RectTransform gives a zero width and logs nothing.
        Assert.Equal(0f, ((Rect)Call("Get_Rect", new GameObject("plain"))).width);
        Assert.Equal("", log.ToString());

        // The explicit array passes null as the one argument. A bare null would be taken as the
        // params array itself.
        rect = (Rect)Call("Get_Rect", new object[] { null });
        Assert.Equal((0f, 0f), (rect.width, rect.height));
        Assert.Equal("Game object is null.", log.ToString().Trim());
        // Resets the writer so later tests on this thread log to standard output again.
        Debug.output = null;
    }
}
