/*
 * Lets the player choose between two fixed routes with A and D and mirrors the choice in the route
 * animation. On J it stores the route in GameManager and loads ship selection.
 */
using UnityEngine;

public class TrajectorySelector : MonoBehaviour
{
    /// <summary>
    /// Both routes start at Earth; index 0 selects this one.
    /// </summary>
    string[] EVM = { "Earth", "Venus", "Mars" };
    string[] EMV = { "Earth", "Mars", "Venus" };
    [SerializeField]
    private Animator path;
    private int currentPath = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            currentPath = 0;
        }
        if(Input.GetKeyDown(KeyCode.D))
        {
            currentPath = 1;
        }
        // Set every frame so the animator always matches currentPath.
        path.SetInteger("route_ID", currentPath);
        if(Input.GetKeyDown(KeyCode.J))
        {
            if(currentPath == 0)
            {
                GameManager.instance.SetPath(EVM);
            }else
            {
                GameManager.instance.SetPath(EMV);
            }
            GameManager.instance.LoadtheScene((int)SceneList.Ship_Selection);
        }    
    }
}
