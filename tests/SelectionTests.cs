using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests
{
    [Fact]
    public void RouteKeysSetTheRouteAndJStoresItAndShowsShipSelection()
    {
        ToTitle();
        Run("J", "D");
        var path = Get<Animator>("Path");
        Assert.Equal(1, path.parameters["route_ID"]);
        Run("A");
        Assert.Equal(0, path.parameters["route_ID"]);

        Run("J");
        Assert.Equal(new[] { 4 }, Loaded);
        Assert.Equal(new[] { "Earth", "Venus", "Mars" }, Field<Queue<string>>(GameManager.instance, "planetOrder"));
        Assert.NotNull(GameObject.Find("LeftPanelUI"));
        Assert.Equal("desc", Get<Image>("DescObj").sprite.name);
    }

    [Fact]
    public void ShipKeysMoveTheCameraAndDescribeTheShipAndJLaunchesIt()
    {
        ToTitle();
        Run("J", "J", "D", "wait 2");
        var selection = Object.FindObjectOfType<SelectionManager>();
        Assert.Equal(10, Camera.main.transform.position.x);
        Assert.Equal(Field<string>(selection, "ivyDesc"), Get<Text>("Description").text);
        Run("A", "wait 2");
        Assert.Equal(-10, Camera.main.transform.position.x);
        Assert.Equal(Field<string>(selection, "chronosDesc"), Get<Text>("Description").text);

        Run("D", "J");
        Assert.Equal(new[] { 5 }, Loaded);
        Assert.Equal("ivy", GameManager.instance.MyShipID);
        Assert.Equal(TravelState.Launch, GameManager.instance.MyCurrentState);
    }
}
