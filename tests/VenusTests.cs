using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class VenusTests
{
    static VenusPlayerController ToVenus(string ship)
    {
        ToTravel("A", ship);
        Calm();
        Land();
        Assert.Equal(new[] { 8 }, Loaded);
        return Object.FindObjectOfType<VenusPlayerController>();
    }

    [Fact]
    public void DrillsOnCracksMineWhileTheAstronautIsUndergroundAndThePadLeavesOnlyAtEight()
    {
        var player = ToVenus("D");
        Assert.Equal("Mission", Music);
        Assert.NotNull(GameObject.Find("FalconHeavy"));
        Assert.Null(GameObject.Find("SaturnV"));
        var score = Get<Text>("Score");
        Assert.EndsWith("0/8rocks", score.text);

        var drill = GameObject.Find("Drill0");
        Run("J");
        Assert.Equal(player.transform.GetChild(1), drill.transform.parent);
        Run("hold D 0.3", "J", "wait 0.1");
        Assert.Null(drill.transform.parent);
        Assert.Equal(GameObject.Find("Crack0").transform.position, drill.transform.position);

        Run("hold A 1.4");
        Assert.True(player.CheckIfUnderground());
        Run("wait 2.4");
        Assert.Equal("3s", Get<TextMesh>("Timer0").text);
        Run("wait 3");
        Assert.EndsWith("2/8rocks", score.text);

        PadLeavesOnlyOnceReached(8, () => Object.FindObjectOfType<VenusManager>().addScore(6));
    }

    [Fact]
    public void ACrackDoesNotMineWhileTheAstronautIsOnTheSurfaceAndADrillIsPickedUpFacingLeft()
    {
        ToVenus("A");
        Run("J", "hold D 0.3", "J", "wait 6");
        Assert.Null(GameObject.Find("Timer0"));
        Assert.EndsWith("0/8rocks", Get<Text>("Score").text);
        Run("hold D 0.7", "hold A 0.02", "J");
        Assert.Equal(GameObject.Find("Player").transform.GetChild(1), GameObject.Find("Drill1").transform.parent);
    }

    [Fact]
    public void ABoltDamagesTheShipUnlessARodStandsInItsArea()
    {
        ToVenus("A");
        Run("wait 15");
        var first = Object.FindObjectOfType<LightningScirpt>();
        Assert.NotNull(first);
        GameObject.Find("Rod0").transform.position = first.transform.position;
        Run("wait 10.2");
        Assert.Equal(100, Health);

        GameObject.Find("Rod0").transform.position = new Vector3(-2.5f, 5, 0);
        Run("wait 5");
        Assert.NotNull(Object.FindObjectOfType<LightningScirpt>());
        Run("wait 10.2");
        Assert.Equal(90, Health);
        Run("wait 420");
        Assert.InRange(Object.FindObjectsOfType<LightningScirpt>().Length, 1, 11);
    }
}
