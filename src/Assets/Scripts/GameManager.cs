using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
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
        planetOrder = new Queue<string>();
        planetOrder.Enqueue("Earth");
        planetOrder.Enqueue("Mars");
        planetOrder.Enqueue("Venus");
        LoadtheScene(1);
    }

    public void LoadtheScene(int SceneIndex)
    {
        if(currentSceneIndex != 0)
        {
            SceneManager.UnloadSceneAsync(currentSceneIndex);
        }

        //changing the index and loading the scene
        currentSceneIndex = SceneIndex;
        if (currentSceneIndex != 0)
        {
            SceneManager.LoadSceneAsync(currentSceneIndex, LoadSceneMode.Additive);
            if (currentSceneIndex == 2)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.ShowPanelBGs();
                UIManager.instance.HidePanelUIs();
            }else if (currentSceneIndex == 1)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.HidePanelUIs();
                UIManager.instance.HidePanelBGs();
            }else if (currentSceneIndex == 3)
            {
                SoundManager.instance.PlayBGM("Cutscene");
                UIManager.instance.ShowPanelBGs();
                UIManager.instance.HidePanelUIs();
            }else if (currentSceneIndex == 4)
            {
                UIManager.instance.ShowPanelUIs();
                UIManager.instance.ChangeDescObj(false);
            }else
            {
                UIManager.instance.ChangeDescObj(true);
                if (currentSceneIndex == 6)
                {
                    SoundManager.instance.PlayBGM("Travel");
                    
                }
                else if (currentSceneIndex == 7 || currentSceneIndex == 8)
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
        return planetOrder.Dequeue();
    }

    public string LandOnCurrentPlannet()
    {
        return planetOrder.Peek();
    }

    public void SetShip(string shipID)
    {
        this.shipID = shipID;
    }

    public void SetPath(string[] path)
    {
        planetOrder.Clear();
        planetOrder.Enqueue(path[0]);
        planetOrder.Enqueue(path[1]);
        planetOrder.Enqueue(path[2]);
    }

    public void LeaveCurrentPlanet()
    {
        currentState = TravelState.Launch;
        LoadtheScene(5);
    }

    public void LandOnPlanet()
    {
        currentState = TravelState.Land;
        LoadtheScene(planetOrder.Count > 0 ? 5 : 9);
    }
}
