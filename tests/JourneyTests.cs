using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class JourneyTests
{
    static void Leave(string launch)
    {
        ToPad();
        Run("K", "wait 0.1");
        Assert.NotNull(GameObject.Find(launch));
        Run("wait 3.4");
        Assert.Equal(new[] { 6 }, Loaded);
        Calm();
    }

    [Fact]
    public void TheChosenRouteIsFlownAndTheWayHomeEndsInTheShipsEnding()
    {
        ToTravel("A", "D");
        Calm();
        Land();
        Assert.Equal(new[] { 8 }, Loaded);
        Object.FindObjectOfType<VenusManager>().addScore(8);
        Leave("ivyLaunchVenus");
        Land();
        Assert.Equal(new[] { 7 }, Loaded);
        Object.FindObjectOfType<MarsManager>().addScore(500);
        Leave("ivyLaunchMars");
        Camera.main.transform.position = new Vector3(0, 99999.9f, -10);
        Run("wait 0.2");
        Assert.Equal(new[] { 9 }, Loaded);

        var ending = Field<CutScene>(Object.FindObjectOfType<EndingCutSceneManager>(), "ivyCut").currentDialogue;
        Run("J");
        Assert.Equal(new[] { 9 }, Loaded);
        Run("wait 2");
        Assert.Equal(ending, Get<Text>("TextBox").text);
        Assert.NotNull(GameObject.Find("Picture"));
        Run("J");
        Assert.Equal(new[] { 2 }, Loaded);

        Launch("D", "A");
        Assert.Equal(TravelState.Launch, GameManager.instance.MyCurrentState);
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("chronosLaunchEarth"));
        Assert.Equal(new[] { "Mars", "Venus" }, Field<Queue<string>>(GameManager.instance, "planetOrder"));
    }
}
