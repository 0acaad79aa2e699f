using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MarsTests
{
    static void ToMars(string ship)
    {
        ToTravel("D", ship);
        Calm();
        Land();
        Assert.Equal(new[] { 7 }, Loaded);
    }

    [Fact]
    public void CachesOpenWithJAndThePadLeavesOnlyOnceTheScoreIsReached()
    {
        ToMars("A");
        Assert.Equal("Mission", Music);
        Assert.NotNull(GameObject.Find("SaturnV"));
        Assert.Null(GameObject.Find("FalconHeavy"));
        var text = Get<Text>("MissionText");
        Assert.Equal("Search Enough Caches for Earth: 0/500", text.text);

        var bar = GameObject.Find("Cache1").transform.GetChild(0);
        Run("J", "J");
        Assert.Equal(0.25f, bar.localScale.x);
        Run("wait 0.5", "J", "wait 0.5", "J", "wait 0.5", "J");
        Assert.Equal("Search Enough Caches for Earth: 125/500", text.text);
        Assert.Equal("+125", Get<TextMesh>("ScoreText").text);
        Run("wait 1.6");
        Assert.Null(GameObject.Find("ScoreText"));
        Run("hold D 1.5", "hold A 0.02", "J");
        Assert.Equal(0.25f, GameObject.Find("Cache2").transform.GetChild(0).localScale.x);

        PadLeavesOnlyOnceReached(7, () => Object.FindObjectOfType<MarsManager>().addScore(375));
    }

    [Fact]
    public void DustStormsDestroyTheCachesTheyTouchAndFrom70sTheShipIsDamagedEverySecond()
    {
        ToMars("D");
        Assert.NotNull(GameObject.Find("FalconHeavy"));
        Run("wait 29.5");
        Assert.NotNull(GameObject.Find("Cache5"));
        Run("wait 1");
        Assert.Null(GameObject.Find("Cache5"));
        Assert.NotNull(GameObject.Find("Cache4"));

        Run("wait 39");
        Assert.Equal(100, Health);
        Run("wait 1");
        Assert.Equal(75, Health);
        Run("wait 1");
        Assert.Equal(50, Health);
    }
}
