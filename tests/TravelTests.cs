using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class TravelTests
{
    [Fact]
    public void LaunchShowsTheShipLeavingEarthAndALandingShowsItArrivingOnTheNextPlanet()
    {
        ToTitle();
        Launch("D", "A");
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("chronosLaunchEarth"));
        Assert.Single(Object.FindObjectsOfType<ClipEnd>());

        Run("wait 3.4");
        Assert.Equal(new[] { 6 }, Loaded);
        Camera.main.transform.position = new Vector3(0, 99999.9f, -10);
        Run("wait 0.2");
        Assert.Equal(new[] { 5 }, Loaded);
        Assert.Equal(TravelState.Land, GameManager.instance.MyCurrentState);

        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("chronosLandMars"));
        Assert.Single(Object.FindObjectsOfType<ClipEnd>());
        Run("wait 3");
        Assert.Equal(7, Field<int>(GameManager.instance, "currentSceneIndex"));
    }

    [Fact]
    public void AutopilotWarpAndMeteorsWorkOnTheWay()
    {
        var ship = ToTravel("D", "D");
        Assert.Equal("Travel", Music);
        Assert.NotNull(GameObject.Find("Ivy"));
        Assert.Null(GameObject.Find("Chronos"));
        Assert.Empty(Object.FindObjectsOfType<MeteorScript>());
        Calm();

        Run("K");
        Assert.Equal(false, UIManager.instance.autopilotAnim.parameters["IsAuto"]);
        Assert.Null(GameObject.Find("IvyShield"));
        Assert.Null(GameObject.Find("IvyPath"));
        float x = ship.transform.localPosition.x, y = Camera.main.transform.position.y;
        Run("hold D 0.5");
        Assert.True(ship.transform.localPosition.x > x);
        Assert.Equal(y + 0.5f, Camera.main.transform.position.y, 2);

        var shake = Camera.main.GetComponent<Animator>();
        ObjectPooler.instance.SpawnObject("Asteroid3", ship.transform.position + new Vector3(2, 0, 0), Quaternion.identity).GetComponent<MeteorScript>().ShootOff(Vector2.left);
        Run("wait 1");
        Assert.Equal(80, Health);
        Assert.Equal(1, shake.parameters["Shake"]);
        Assert.Empty(Object.FindObjectsOfType<MeteorScript>());

        Run("K");
        Assert.NotNull(GameObject.Find("IvyShield"));
        ObjectPooler.instance.SpawnObject("Asteroid3", ship.transform.position + new Vector3(2, 0, 0), Quaternion.identity).GetComponent<MeteorScript>().ShootOff(Vector2.left);
        Run("wait 1");
        Assert.Equal(65, Health);

        Run("L");
        Assert.False(Field<bool>(ship, "isBoosting"));
        Run("wait 15");
        int tiles = Object.FindObjectsOfType<BackgroundScript>().Length;
        Run("L");
        Assert.True(Field<bool>(ship, "isBoosting"));
        Assert.True(Object.FindObjectsOfType<BackgroundScript>().Length < tiles);
        Assert.All(Object.FindObjectsOfType<MeteorSpawner>(), spawner => Assert.True(spawner.doNotSpawn));
        Assert.NotNull(GameObject.Find("IvyLightSpeed"));
        Assert.False(BackgroundManager.instance.showBG);
        y = Camera.main.transform.position.y;
        Run("wait 5.1");
        Assert.True(Camera.main.transform.position.y > y + 250);
        Assert.False(Field<bool>(ship, "isBoosting"));
        Assert.All(Object.FindObjectsOfType<MeteorSpawner>(), spawner => Assert.False(spawner.doNotSpawn));
        Assert.True(BackgroundManager.instance.showBG);
        Assert.Contains(Object.FindObjectsOfType<BackgroundScript>(), tile => System.Math.Abs(tile.transform.position.y - Camera.main.transform.position.y) < 1);
        Assert.Equal("14", UIManager.instance.cooldownText.text);
        Run("L");
        Assert.False(Field<bool>(ship, "isBoosting"));
    }

    [Fact]
    public void DamageLowersHealthTheCircleFollowsAndEachHitPlaysItsSound()
    {
        ToTravel("A", "A");
        Calm();
        var source = Object.FindObjectOfType<AudioSource>();
        int hits = source.oneShots.Count;
        Run("H", "wait 0.2");
        Assert.Equal(90, Health);
        Assert.Equal(0.9f, Get<Image>("HealthCircle").fillAmount, 3);
        Assert.Equal("Hit", source.oneShots.Last().name);
        Assert.Equal(hits + 1, source.oneShots.Count);

        ShipStats.instance.ShipDamage(80);
        Assert.Contains("DED", Logged("H"));
    }
}
