using BrateLor.Shaders.ImageEffects;
using UnityEngine;
using Xunit;
using static Helpers;

public class VolumeTests
{
    static Scene Volume()
    {
        var scene = Boot();
        scene.Do("RainVolume.goRainVolume JelloStack.start");
        return scene;
    }

    [Fact]
    public void VolumeViewShowsTheSwampAndUnlocksRain()
    {
        var scene = Volume();

        Assert.False(scene.On("experiencePanel") || scene.On("stormPanel") || scene.On("annualPanel") || scene.On("cylinderStuff"));
        Assert.True(scene.On("volumePanel") && scene.On("volumeButtonPanel") && scene.On("jelloStuff") && scene.On("swamp"));
        Near(scene.Rect("volumePanel").sizeDelta, 192f, 290f);
        Near(scene.Rect("volumeTextPanel").anchoredPosition, 10f, -70f);
        Near(scene.At("swamp").localScale, 4f, 0.1f, 4f);
        Assert.False(scene.On("rainBox1"));
        Assert.Equal(15f, scene.At("dripPlane").localPosition.y);
        Assert.True(scene.Open("fillButton") && !scene.Open("drainButton"));
        Assert.Equal(Grey, scene.Label("drainButtonText").color);
    }

    [Fact]
    public void MakeItRainGrowsTheBoxThenUnlocksDrain()
    {
        var scene = Volume();
        scene.Do("JelloStack.goAstoriaJello");

        Assert.True(scene.On("rainBox1") && scene.On("bigRain") && scene.On("centerPanel5") && !scene.On("centerPanel6"));
        Assert.False(scene.Open("fillButton") || scene.Open("drainButton"));
        scene.host.Frame();
        Assert.Equal(0.4f, scene.At("rainBox1").localScale.z, 3);
        Assert.Equal(15f - 2 * 0.14857f, scene.At("dripPlane").localPosition.y, 3);
        scene.Run(3f);
        Assert.Equal(31.032f, scene.At("rainBox1").localScale.z, 3);
        Assert.True(scene.Open("drainButton"));
        Assert.Equal(White, scene.Label("drainButtonText").color);
    }

    [Fact]
    public void MakeItDrainShrinksTheBoxAndResets()
    {
        var scene = Volume();
        scene.Do("JelloStack.goAstoriaJello");
        scene.Run(3f);
        scene.Do("JelloStack.goDrain");

        Assert.True(scene.On("centerPanel6") && !scene.On("centerPanel5") && !scene.On("bigRain"));
        Assert.Equal(30.832f, scene.At("rainBox1").localScale.z, 3);
        scene.host.Frame();
        Assert.Equal(30.432f, scene.At("rainBox1").localScale.z, 3);
        Assert.Equal(4.4f, scene.At("swamp").localScale.x, 3);
        scene.Run(2f);
        Assert.Equal(0.1f, scene.At("rainBox1").localScale.z, 3);
        Assert.Equal(15f, scene.At("dripPlane").localPosition.y, 3);
        Assert.Equal(-17.4f, scene.At("theRain").localPosition.y, 3);
        Assert.True(scene.Open("fillButton") && !scene.Open("drainButton"));
    }

    class Effect : IEBase
    {
        public Effect() { shader = new Shader(); }
        public Shader Shader => shader;
        public Camera Camera => camera;
        public Material Blit()
        {
            blit(new RenderTexture(), new RenderTexture());
            return material;
        }
    }

    [Fact]
    public void ImageEffectBuildsItsMaterialOnceAndFreesItOnDisable()
    {
        var go = new GameObject("effect");
        var camera = go.AddComponent<Camera>();
        var effect = go.AddComponent<Effect>();

        var first = effect.Blit();
        Assert.Same(effect.Shader, first.shader);
        Assert.Equal(HideFlags.HideAndDontSave, first.hideFlags);
        Assert.Same(first, effect.Blit());
        Assert.Same(camera, effect.Camera);

        go.SetActive(false);
        Assert.False(first);
        go.SetActive(true);
        var second = effect.Blit();
        Assert.NotSame(first, second);
        Assert.True(second);
    }
}
