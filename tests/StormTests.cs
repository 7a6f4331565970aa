using System.Linq;
using Xunit;
using static Helpers;

public class StormTests
{
    static readonly string[] Buttons = { "stormButton1", "stormButton2", "stormButton3", "stormButton4", "stormButtonAll" };

    static Scene StormView()
    {
        var scene = Boot();
        scene.Do("StormCycle.goStormCycle ShadowScript.goStormScene");
        return scene;
    }

    static string[] Unlocked(Scene scene) => Buttons.Where(scene.Open).ToArray();

    [Fact]
    public void StormToShadowShowsTheStormMenuAndUnlocksStageOneLater()
    {
        var scene = StormView();

        Assert.False(scene.On("experiencePanel") || scene.On("annualPanel") || scene.On("volumePanel") || scene.On("homeARmodel"));
        Assert.True(scene.On("stormPanel") && scene.On("stormButtonPanel") && scene.On("stormStuff"));
        Near(scene.Rect("stormPanel").sizeDelta, 192f, 290f);
        Near(scene.Rect("stormPanel").anchoredPosition, 10f, -10f);
        Assert.Equal(new[] { "stormButtonAll" }, Unlocked(scene));
        Assert.Equal(Grey, scene.Label("stormTextA1").color);
        scene.Run(1.5f);
        Assert.Equal(new[] { "stormButton1", "stormButtonAll" }, Unlocked(scene));
        Assert.Equal(White, scene.Label("stormTextA1").color);
    }

    [Fact]
    public void StagesMoveTheRainAndUnlockTheNextStage()
    {
        var scene = StormView();
        scene.Run(1.5f);

        scene.Do("ShadowScript.goStormScene1");
        Assert.True(scene.On("centerPanel1") && scene.On("colors1") && !scene.On("centerPanel0"));
        Assert.Empty(Unlocked(scene));
        Near(scene.At("rainAstoria").localPosition, 0.225f, -0.712f, 0.184f);
        scene.host.Frame();
        Near(scene.At("rainAstoria").localPosition, 0.225f, -0.672f, 0.184f);
        scene.Run(1f);
        Near(scene.At("rainAstoria").localPosition, 0.225f, -0.232f, 0.184f);
        Assert.Equal(new[] { "stormButton2", "stormButtonAll" }, Unlocked(scene));

        scene.Do("ShadowScript.goStormScene2");
        Assert.True(scene.On("centerPanel2") && !scene.On("centerPanel1") && scene.On("colors2") && !scene.On("colors1"));
        scene.Run(1f);
        Near(scene.At("rainPortland").localPosition, 0.015f, -0.025f, 0.394f);
        Assert.Equal(new[] { "stormButton3", "stormButtonAll" }, Unlocked(scene));

        scene.Do("ShadowScript.goStormScene3");
        scene.Run(1f);
        Near(scene.At("rainThedalles").localPosition, -0.217f, 0.213f, 0.154f);
        Assert.Equal(new[] { "stormButton4", "stormButtonAll" }, Unlocked(scene));

        scene.Do("ShadowScript.goStormScene4");
        Assert.True(scene.On("centerPanel4") && !scene.On("centerPanel3") && scene.On("colors4") && !scene.On("colors3"));
        scene.Run(1f);
        Near(scene.At("rainThedalles").localPosition, -0.997f, 1.013f, -0.046f);
        Assert.Empty(Unlocked(scene));
        scene.Run(2f);
        Assert.Equal(new[] { "stormButton1", "stormButtonAll" }, Unlocked(scene));
    }

    [Fact]
    public void RunAllRunsTheStagesInTurnWithEveryButtonLocked()
    {
        var scene = StormView();
        scene.Run(1.5f);
        scene.Do("ShadowScript.goStormSceneAll");

        Assert.True(scene.On("centerPanel0") && scene.On("colors1"));
        scene.Run(1f);
        Near(scene.At("rainAstoria").localPosition, 0.225f, -0.232f, 0.184f);
        Assert.False(scene.On("colors2"));
        scene.Run(1.5f);
        Assert.True(scene.On("colors2") && scene.On("rainPortland") && !scene.On("rainAstoria"));
        for (int frame = 0; frame < 6 * 60; frame++)
        {
            Assert.Empty(Unlocked(scene));
            scene.host.Frame();
        }
        Near(scene.At("rainThedalles").localPosition, -0.997f, 1.013f, -0.046f);
        Assert.True(scene.On("centerPanel0") && scene.On("colors4"));
        scene.Run(1.5f);
        Assert.Equal(new[] { "stormButton1", "stormButtonAll" }, Unlocked(scene));
    }
}
