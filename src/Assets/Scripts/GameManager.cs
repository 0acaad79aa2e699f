/*
 * Holds the state that outlives scenes: the chosen ship, the queue of planets still to visit, and
 * whether the next transition is a launch or a landing. Scenes are loaded additively; LoadtheScene
 * unloads the previous one, then sets the music and UI panels for the new one. The launch/land
 * scene uses the planet queue: launching dequeues the departure planet and landing peeks at the
 * next one. LandOnPlanet moves to the ending once the queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the latest instance, and other scripts reach the manager through it.
    /// </summary>
    public static GameManager instance = null;
    int currentSceneIndex;
    private string shipID;
    private Queue<string> planetOrder;
    private TravelState currentState;

    public string MyShipID
    {
        get
        {
            return shipID;
        }
    }

    public TravelState MyCurrentState
    {
        get { return currentState; }
    }

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Default order, which SetPath replaces once a route is chosen.
        planetOrder = new Queue<string>();
        planetOrder.Enqueue("Earth");
        planetOrder.Enqueue("Mars");
        planetOrder.Enqueue("Venus");
        LoadtheScene((int)SceneList.Story_Scene);
    }

    public void LoadtheScene(int SceneIndex)
    {
        // Scene index 0 is skipped both when unloading and when loading.
        if(currentSceneIndex != 0)
        {
            SceneManager.UnloadSceneAsync(currentSceneIndex);
        }

        //changing the index and loading the scene
        currentSceneIndex = SceneIndex;
        if (currentSceneIndex != 0)
        {
            SceneManager.LoadSceneAsync(currentSceneIndex, LoadSceneMode.Additive);
            // PlayBGM only restarts on a different clip, so moving between the cutscene-music
            // scenes keeps the track playing.
            if (currentSceneIndex == (int)SceneList.Title_Scene)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.ShowPanelBGs();
                UIManager.instance.HidePanelUIs();
            }else if (currentSceneIndex == (int)SceneList.Story_Scene)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.HidePanelUIs();
                UIManager.instance.HidePanelBGs();
            }else if (currentSceneIndex == (int)SceneList.Route_Selection)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.ShowPanelBGs();
                UIManager.instance.HidePanelUIs();
            }else if (currentSceneIndex == (int)SceneList.Ship_Selection)
            {
                UIManager.instance.ShowPanelUIs();
                UIManager.instance.ChangeDescObj(false);
            }else
            {
                // Every remaining scene shows both panels and the objective sprite; only the
                // travel and mission scenes change the music.
                UIManager.instance.ChangeDescObj(true);
                if (currentSceneIndex == (int)SceneList.Travel_Scene)
                {
                    SoundManager.instance.PlayBGM("Travel");
                    
                }
                else if (currentSceneIndex == (int)SceneList.Mars_Scene || currentSceneIndex == (int)SceneList.Venus_Scene)
                {
                    SoundManager.instance.PlayBGM("Mission");
                }
                UIManager.instance.ShowPanelBGs();
                UIManager.instance.ShowPanelUIs();
            }
        }
    }

    public string LaunchFromCurrentPlannet()
    {
        // Removes the departure planet. Example: after SetPath Earth, Venus, Mars, successive
        // launches return Earth, Venus, then Mars, leaving the queue empty.
        return planetOrder.Dequeue();
    }

    public string LandOnCurrentPlannet()
    {
        // Peeks without removing, so the next launch departs from the planet just landed on.
        return planetOrder.Peek();
    }

    public void SetShip(string shipID)
    {
        this.shipID = shipID;
    }

    public void SetPath(string[] path)
    {
        planetOrder.Clear();
        // path must hold at least three entries; any further entries are ignored.
        planetOrder.Enqueue(path[0]);
        planetOrder.Enqueue(path[1]);
        planetOrder.Enqueue(path[2]);
    }

    public void LeaveCurrentPlanet()
    {
        // The state is set before loading so that the launch/land scene can read it in its Start.
        currentState = TravelState.Launch;
        LoadtheScene((int)SceneList.Launch_Land);
    }

    public void LandOnPlanet()
    {
        currentState = TravelState.Land;
        // An empty queue means the final planet has already been launched from, so the ending
        // scene loads instead.
        LoadtheScene(planetOrder.Count > 0 ? (int)SceneList.Launch_Land : (int)SceneList.End_Scene);
    }
}
