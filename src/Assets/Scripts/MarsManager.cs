/*
 * Runs the Mars mission. It adds score from opened caches toward a 500 goal, turns on dust storms
 * on a fixed timeline, and from 70 seconds onward damages the ship once per second. It shows the
 * rocket prop matching the chosen ship. The player can leave only after the goal is reached, which
 * hands control back to GameManager's launch flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarsManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] dustStorms;
    float timeElapsed = 0f;
    [SerializeField]
    Text scoreText;
    /// <summary>
    /// Score is kept as a float, while caches add whole numbers.
    /// </summary>
    float missionScore = 0f, objScore = 500f;
    float dmgRate = 1f;
    /// <summary>
    /// Time of the first damage tick in seconds; after that, ticks follow every dmgRate seconds.
    /// </summary>
    float nextDmg = 70f;
    bool objReached = false;
    private string shipID;
    [SerializeField]
    private GameObject saturnV, falconHeavy;

    // Start is called before the first frame update
    void Start()
    {
        scoreText.text = "Search Enough Caches for Earth" + ": " + missionScore + "/" + objScore;
        shipID = GameManager.instance.MyShipID;
        if (shipID == "chronos")
        {
            saturnV.SetActive(true);
            falconHeavy.SetActive(false);
        }else if (shipID == "ivy")
        {
            saturnV.SetActive(false);
            falconHeavy.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed += Time.deltaTime;
        // Storms switch on in index order 0, 4, 1, 5, 2, 6, 3, 7 at 30, 35, 50, 55, 65, 70, 75 and
        // 80 seconds, so the array needs at least eight entries. SetActive keeps being called
        // every frame once a threshold has passed.
        if (timeElapsed >= 30)
        {
            dustStorms[0].SetActive(true);
        }
        if (timeElapsed >= 35)
        {
            dustStorms[4].SetActive(true);
        }
        if (timeElapsed >= 50)
        {
            dustStorms[1].SetActive(true);
        }
        if (timeElapsed >= 55)
        {
            dustStorms[5].SetActive(true);
        }
        if (timeElapsed >= 65)
        {
            dustStorms[2].SetActive(true);
        }
        if (timeElapsed >= 70)
        {
            dustStorms[6].SetActive(true);
        }
        if (timeElapsed >= 75)
        {
            dustStorms[3].SetActive(true);
        }
        if (timeElapsed >= 80)
        {
            dustStorms[7].SetActive(true);
        }
        if (timeElapsed >= nextDmg)
        {
            ShipStats.instance.ShipDamage(25);
            // The next tick is scheduled from the current time. At 25 damage per second, a
            // 100-health ship reaches 0 on the fourth tick, at about 73 seconds.
            nextDmg = timeElapsed + dmgRate;
        }
    }

    public void addScore(int score)
    {
        missionScore += score;
        scoreText.text = "Search Enough Caches for Earth" + ": " + missionScore + "/" + objScore;
        if (missionScore >= objScore)
        {
            // Once set, objReached stays true.
            objReached = true;
        }
    }

    public void leavePlanet()
    {
        Debug.Log(objReached ? "Leaving planet!" : "You haven't reached the objective yet");
        if (objReached)
        {
            GameManager.instance.LeaveCurrentPlanet();
        }
    }
}
