/*
 * Runs the Venus level. A coroutine spawns lightning at an interval that shrinks over time, and
 * addScore tallies mined rocks against an objective of 8. leavePlanet hands off to GameManager
 * only once that objective is met. Start also shows the launcher model that matches the chosen
 * ship.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VenusManager : MonoBehaviour
{
    private float timeElapsed;
    private float lightningInterval = 15;
    private int lightningProg = 30;
    private int nextProg;
    [SerializeField] private Text scoreText;
    private float missionScore;
    private float objScore = 8;
    private bool objReached;
    [SerializeField] private GameObject lightning;
    private string shipID;
    [SerializeField] private GameObject saturnV;
    [SerializeField] private GameObject falconHeavy;

    private void Start()
    {
        StartCoroutine(SpawnLightning());
        nextProg = lightningProg;
        // The inspector value of scoreText is replaced by the UI manager's score text.
        scoreText = UIManager.instance.score;
        scoreText.text = "Protect your ship from Lightning with Lightning Rods. Drill enough resources for earth: " + missionScore + "/" + objScore + "rocks";
        shipID = GameManager.instance.MyShipID;
        if (shipID == "chronos")
        {
            saturnV.SetActive(true);
            falconHeavy.SetActive(false);
        }
        else if (shipID == "ivy")
        {
            saturnV.SetActive(false);
            falconHeavy.SetActive(true);
        }
    }

    void Update()
    {
        timeElapsed += Time.deltaTime;
        // Every 30 seconds the interval drops by one second, never below 1: 15 at the start, 14
        // after 30 s, and 1 after 420 s.
        if (timeElapsed > nextProg)
        {
            nextProg += lightningProg;
            if (lightningInterval > 1) lightningInterval --;
        }
    }

    public void addScore(int score)
    {
        missionScore += score;
        scoreText.text = "Protect your ship from Lightning with Lightning Rods. Drill enough resources for earth: " + missionScore + "/" + objScore + "rocks";
        if(missionScore>=objScore)
        {
            objReached = true;
        }
    }

    public void leavePlanet() {
        Debug.Log(objReached? "Leaving planet!":"You haven't reached the objective yet");
        if (objReached)
        {
            GameManager.instance.LeaveCurrentPlanet();
        }
    }

    IEnumerator SpawnLightning()
    {
        while(true)
        {
            // The wait reads lightningInterval anew on each loop, so reductions made in Update
            // apply to the next strike.
            yield return new WaitForSeconds(lightningInterval);
            // Integer Random.Range excludes its maximum, so x is one of -3.5 to 3.5 and y one of
            // 0.5 to 3.5, the centres of a unit grid.
            var pos = new Vector3(Random.Range(-4, 4) + 0.5f, Random.Range(0, 4) + 0.5f, 0);
            Instantiate(lightning,pos, Quaternion.identity);
        }
    }
}
