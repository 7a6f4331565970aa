using Xunit;
using static Helpers;

public class CylinderTests
{
    static Scene Columbia()
    {
        var scene = Boot();
        scene.Do("ColumbiaRainfall.goColumbiaRainfall CylindersColumbia.start");
        return scene;
    }

    static void ShowsTheAnnualPanel(Scene scene)
    {
        Assert.False(scene.On("experiencePanel") || scene.On("stormPanel") || scene.On("volumePanel") || scene.On("homeARmodel"));
        Assert.True(scene.On("cylinders") && scene.On("annualPanel"));
        Near(scene.Rect("annualPanel").sizeDelta, 192f, 290f);
        Near(scene.Rect("annualPanel").anchoredPosition, 10f, -10f);
        Assert.Equal(172f, scene.Rect("annualTextPanel").sizeDelta.x);
        Near(scene.Rect("annualTextPanel").anchoredPosition, 10f, -70f);
        foreach (var water in new[] { "water1", "water2", "water3" })
            Assert.Equal(0.001f, scene.At(water).localScale.z, 4);
    }

    [Fact]
    public void ColumbiaViewShowsTheCylindersAndCityButtons()
    {
        var scene = Columbia();
        ShowsTheAnnualPanel(scene);
        Assert.True(scene.On("floorColumbia") && !scene.On("floorCoastal") && scene.On("annual1ButtonPanel"));
        Assert.True(scene.Open("astoriaButton") && scene.Open("portlandButton") && scene.Open("thedallesButton") && scene.Open("coastalButton"));

        scene = Boot();
        scene.Do("AnnualRainfall.goAnnualRainfall");
        ShowsTheAnnualPanel(scene);
        Assert.True(scene.On("floorColumbia") && scene.On("floorCoastal") && scene.On("annual1ButtonPanel"));
        Assert.False(scene.Open("switchButton"));
    }

    [Fact]
    public void FillingACityRaisesItsWaterAndLeavesItLocked()
    {
        var scene = Columbia();
        var cylinders = scene.Script<CylindersColumbia>();

        scene.Do("CylindersColumbia.goAstoriaRain");
        Assert.True(scene.On("astoriaCylinderRain"));
        Assert.False(scene.Open("astoriaButton") || scene.Open("portlandButton") || scene.Open("thedallesButton"));
        Assert.Equal(Grey, scene.Label("portlandButtonText").color);
        scene.host.Frame();
        Assert.Equal(0.011f, scene.At("water1").localScale.z, 4);
        scene.Run(2f);
        Assert.Equal(0.831f, scene.At("water1").localScale.z, 3);
        Assert.False(scene.On("astoriaCylinderRain") || scene.Open("astoriaButton"));
        Assert.True(scene.Open("portlandButton") && scene.Open("thedallesButton"));
        Assert.Equal(1, cylinders.numFilled);

        scene.Do("CylindersColumbia.goTheDallesRain");
        scene.Run(2f);
        Assert.Equal(0.175f, scene.At("water3").localScale.z, 3);
        Assert.Equal(2, cylinders.numFilled);
        Assert.True(scene.Open("portlandButton") && !scene.Open("astoriaButton") && !scene.Open("thedallesButton"));

        scene.Do("CylindersColumbia.goPortlandRain");
        scene.Run(2f);
        Assert.Equal(0.487f, scene.At("water2").localScale.z, 3);
        Assert.Equal(3, cylinders.numFilled);
        Assert.False(scene.Open("astoriaButton") || scene.Open("portlandButton") || scene.Open("thedallesButton"));
    }

    [Fact]
    public void DrainingEmptiesTheCylindersAndCountsThemDown()
    {
        var scene = Columbia();
        scene.Do("CylindersColumbia.goAstoriaRain");
        scene.Run(2f);
        scene.Do("CylindersColumbia.goPortlandRain");
        scene.Run(2f);
        scene.Do("CylindersColumbia.goTheDallesRain");
        scene.Run(2f);

        scene.Do("CylindersColumbia.goDrain");
        scene.host.Frame();
        Assert.Equal(0.821f, scene.At("water1").localScale.z, 3);
        Assert.Equal(0.477f, scene.At("water2").localScale.z, 3);
        scene.Run(2f);
        foreach (var water in new[] { "water1", "water2", "water3" })
            Assert.Equal(0.001f, scene.At(water).localScale.z, 4);
        Assert.Equal(0, scene.Script<CylindersColumbia>().numFilled);
        Assert.False(scene.Open("coastalButton"));
        Assert.True(scene.Open("astoriaButton") && scene.Open("portlandButton") && scene.Open("thedallesButton"));

        scene.Do("CylindersColumbia.goPortlandRain");
        scene.Run(2f);
        Assert.True(scene.Open("astoriaButton") && scene.Open("thedallesButton") && !scene.Open("portlandButton"));
    }

    [Fact]
    public void CoastalViewShowsTheCoastalFloorAndButtons()
    {
        var scene = Columbia();
        scene.Do("CoastalRainfall.goCoastalRainfall CylindersCoastal.start");

        ShowsTheAnnualPanel(scene);
        Assert.True(scene.On("floorCoastal") && !scene.On("floorColumbia") && scene.On("annual2ButtonPanel") && !scene.On("annual1ButtonPanel"));
        Assert.True(scene.Open("coastalAstoriaButton") && scene.Open("oceanshoresButton") && scene.Open("neahbayButton") && scene.Open("columbiaButton"));
        Assert.Equal(White, scene.Label("coastalAstoriaButtonText").color);
    }

    [Fact]
    public void CoastalFillsRaiseEachWater()
    {
        var scene = Boot();
        scene.Do("CoastalRainfall.goCoastalRainfall CylindersCoastal.start");
        var cylinders = scene.Script<CylindersCoastal>();

        scene.Do("CylindersCoastal.goOceanShoresRain");
        Assert.True(scene.On("oceanshoresCylinderRain"));
        Assert.False(scene.Open("coastalAstoriaButton") || scene.Open("oceanshoresButton") || scene.Open("neahbayButton"));
        scene.Run(2f);
        Assert.Equal(0.9638f, scene.At("water2").localScale.z, 3);
        Assert.True(scene.Open("coastalAstoriaButton") && scene.Open("neahbayButton") && !scene.Open("oceanshoresButton"));

        scene.Do("CylindersCoastal.goNeahBayRain");
        scene.Run(2f);
        Assert.Equal(1.2294f, scene.At("water3").localScale.z, 3);
        scene.Do("CylindersCoastal.goAstoriaRain");
        scene.Run(2f);
        Assert.Equal(0.831f, scene.At("water1").localScale.z, 3);
        Assert.Equal(3, cylinders.numFilled);
        Assert.False(scene.On("neahbayCylinderRain") || scene.On("astoriaCylinderRain"));
    }
}
