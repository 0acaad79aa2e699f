/*
 * Sets up the shared launch/landing scene by activating the animation object that matches the ship
 * and planet, then routes onward when NextScene is called. Start reads the ship and travel state
 * from GameManager. In the launch case it also dequeues a planet, so each launch visit to this
 * scene uses up one route entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class LandingLaunchingManager : MonoBehaviour
{
    private string shipID = null;
    private TravelState myState;
    private string currentPlanet = null;
    /// <summary>
    /// Per-ship, per-planet animation objects: landings exist only for Mars and Venus, launches for
    /// all three planets.
    /// </summary>
    [SerializeField]
    private GameObject ivyLandVenus = null, ivyLandMars = null, ivyLaunchEarth = null, ivyLaunchVenus = null, ivyLaunchMars = null,
                               chronosLandVenus = null, chronosLandMars = null, chronosLaunchEarth = null, chronosLaunchVenus = null, chronosLaunchMars = null;

    void Start()
    {
        shipID = GameManager.instance.MyShipID;
        myState = GameManager.instance.MyCurrentState;
        // A ship ID other than "chronos" or "ivy", or an unlisted planet, activates nothing.
        switch (myState)
        {
            // Example with route Earth, Mars, Venus and ship ivy: the first launch shows
            // ivyLaunchEarth, and the following landing shows ivyLandMars.
            case TravelState.Launch:
                
                // The dequeue happens here, so the departure planet is already gone from the queue
                // before travel begins.
                currentPlanet = GameManager.instance.LaunchFromCurrentPlannet();
                if (shipID == "chronos")
                {
                    if(currentPlanet == "Earth")
                    {
                        chronosLaunchEarth.SetActive(true);
                    }
                    if(currentPlanet == "Mars")
                    {
                        chronosLaunchMars.SetActive(true);
                    }
                    if (currentPlanet == "Venus")
                    {
                        chronosLaunchVenus.SetActive(true);
                    }
                }
                if (shipID == "ivy")
                {
                    if (currentPlanet == "Earth")
                    {
                        ivyLaunchEarth.SetActive(true);
                    }
                    if (currentPlanet == "Mars")
                    {
                        ivyLaunchMars.SetActive(true);
                    }
                    if (currentPlanet == "Venus")
                    {
                        ivyLaunchVenus.SetActive(true);
                    }
                }
                break;

            case TravelState.Land:
                // Peek leaves the planet queued so the next launch departs from it.
                currentPlanet = GameManager.instance.LandOnCurrentPlannet();
                if (shipID == "chronos")
                {
                    if (currentPlanet == "Mars")
                    {
                        chronosLandMars.SetActive(true);
                    }
                    if (currentPlanet == "Venus")
                    {
                        chronosLandVenus.SetActive(true);
                    }
                }
                if (shipID == "ivy")
                {
                    if (currentPlanet == "Mars")
                    {
                        ivyLandMars.SetActive(true);
                    }
                    if (currentPlanet == "Venus")
                    {
                        ivyLandVenus.SetActive(true);
                    }
                }
                break;
        }
    }

    public void NextScene()
    {
        // Uses the state and planet captured in Start rather than reading GameManager again.
        switch (myState)
        {
            case TravelState.Launch:
                GameManager.instance.LoadtheScene((int)SceneList.Travel_Scene);
                break;
            case TravelState.Land:
                // Landing on any planet other than Mars or Venus loads nothing.
                if (currentPlanet == "Mars")
                {
                    GameManager.instance.LoadtheScene((int)SceneList.Mars_Scene);
                }else if (currentPlanet == "Venus")
                {
                    GameManager.instance.LoadtheScene((int)SceneList.Venus_Scene);
                }
                break;
        }
    }
}
