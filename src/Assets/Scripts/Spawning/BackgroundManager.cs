/*
 * Lays out a grid of pooled background tiles and adds a new row on top each time the camera climbs
 * another unit. newY holds the y of the top row and is shared by MakeBackground and ShiftUp.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
    public static BackgroundManager instance;
    [SerializeField]
    private Vector2Int startpoint;
    [SerializeField]
    private Vector2Int sizes;
    float newY;
    float currentCamY;
    Camera mainCam;
    public bool showBG;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        mainCam = Camera.main;
        currentCamY = mainCam.transform.position.y;
        MakeBackground(Vector2.zero);
    }

    private void Update()
    {
        // Fires once per unit climbed; currentCamY then resets to the camera's y rounded down plus
        // 0.5.
        if(mainCam.transform.position.y >= currentCamY + 1)
        {
            currentCamY = Mathf.Floor(mainCam.transform.position.y) + .5f;
            if(showBG)
            {
                ShiftUp();
            }
        }
    }

    private void ShiftUp()
    {
        newY++;
        // Uses startpoint.x only, so new rows ignore any x center given to MakeBackground.
        for (int i = startpoint.x; i <= startpoint.x + sizes.x; i++)
        {
            ObjectPooler.instance.SpawnObject("Background", new Vector2(i - 0.5f, newY), Quaternion.identity);
        }
    }

    public void ClearBackground()
    {
        // Runs one pool spawn and despawn for each tile a full grid holds.
        for (int i = 0; i < (sizes.x + 1) * (sizes.y + 1); i++)
        {
            GameObject g = ObjectPooler.instance.SpawnObject("Background", this.transform.position, Quaternion.identity);
            ObjectPooler.instance.DespawnObject(g);
        }
    }

    public void MakeBackground(Vector2 startpointcenter)
    {
        showBG = true;
        // Both bounds are inclusive, giving sizes.y+1 rows of sizes.x+1 tiles at half-unit
        // offsets. Example: startpoint (-5,-3), sizes (10,6) and a zero center fill x from -5.5 to
        // 4.5 and y from -3.5 to 2.5, and newY becomes 2.5.
        for (int i = startpoint.y + (int)startpointcenter.y; i <= startpoint.y + (int)startpointcenter.y + sizes.y; i++)
        {
            for (int k = startpoint.x + (int)startpointcenter.x; k <= startpoint.x + (int)startpointcenter.x + sizes.x; k++)
            {
                ObjectPooler.instance.SpawnObject("Background", new Vector2(k - 0.5f, i - 0.5f), Quaternion.identity);
            }
        }
        newY = startpoint.y + (int)startpointcenter.y + sizes.y - 0.5f;
    }
}
