/*
 * Lets the player pick a ship with A and D, gliding the camera to that ship and showing its
 * description in the shared UI text. J stores the ship in GameManager and starts the first launch.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour
{
    /// <summary>
    /// 0 means chronos and 1 means ivy; the default 0 matches the camera's starting target.
    /// </summary>
    private int shipID;
    [SerializeField]
    private float camSpeed = 10f;
    private Camera mainCam;
    [SerializeField]
    private Vector2 ivyPos, chronosPos;
    Vector3 newPos;
    [SerializeField]
    private string ivyDesc, chronosDesc;

    void Start()
    {
        mainCam = Camera.main;
        // Keeps the camera's own z so that only x and y change.
        newPos = new Vector3(chronosPos.x, chronosPos.y, mainCam.transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        Select();     
        if(mainCam.transform.position != newPos)
        {
            // MoveTowards caps each step at camSpeed units per second and stops exactly on the
            // target.
            mainCam.transform.position = Vector3.MoveTowards(mainCam.transform.position, newPos, camSpeed * Time.deltaTime);
        }
        if(Input.GetKeyDown("j"))
        {
            switch (shipID)
            {
                case 0:
                    GameManager.instance.SetShip("chronos");
                    break;
                case 1:
                    GameManager.instance.SetShip("ivy");
                    break;
            }
            // Sets the launch state and loads the launch/land scene, which dequeues the route's
            // first planet.
            GameManager.instance.LeaveCurrentPlanet();
        }
    }

    private void Select()
    {
        if (Input.GetKeyDown("a"))
        {
            shipID = 0;
            newPos = new Vector3(chronosPos.x, chronosPos.y, mainCam.transform.position.z);
            UIManager.instance.SetTextString(UIManager.instance.description, chronosDesc);
        }
        if (Input.GetKeyDown("d"))
        {
            shipID = 1;
            newPos = new Vector3(ivyPos.x, ivyPos.y, mainCam.transform.position.z);
            UIManager.instance.SetTextString(UIManager.instance.description, ivyDesc);
        }
    }
}
