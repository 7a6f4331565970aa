using Xunit;
using static Helpers;

public class TimerTests
{
    // A stage, a fill or the jello stops the idle timer while it runs and starts it anew at its end.
    [Theory]
    [InlineData("StormCycle.goStormCycle ShadowScript.goStormScene", "ShadowScript.goStormScene1")]
    [InlineData("ColumbiaRainfall.goColumbiaRainfall CylindersColumbia.start", "CylindersColumbia.goAstoriaRain")]
    [InlineData("CoastalRainfall.goCoastalRainfall CylindersCoastal.start", "CylindersCoastal.goNeahBayRain")]
    [InlineData("RainVolume.goRainVolume JelloStack.start", "JelloStack.goAstoriaJello")]
    public void IdleTimerWaitsForTheRunToEnd(string view, string run)
    {
        var scene = Boot();
        scene.Do(view + " TimeOutScript.firstTimer");
        scene.Run(44f);
        scene.Do(run);
        scene.Run(5f);
        Assert.False(scene.On("experiencePanel"));
        scene.Run(45f);
        Assert.True(scene.On("experiencePanel"));
    }
}
