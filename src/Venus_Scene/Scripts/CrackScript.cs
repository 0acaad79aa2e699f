/*
 * A mineable crack. While the player is underground and a Drill-tagged collider sits in this
 * trigger, progress advances in half-second ticks until it reaches maxTimeMine. The crack then
 * swaps its sprite, scores once through VenusManager and hides its bar and timer. Progress is kept
 * when the drill leaves, so mining resumes where it stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrackScript : MonoBehaviour
{
    private bool isUnderground;
    private bool isOnCrack;
    private VenusPlayerController venusPlayerController;
    private DrillScript currentDrill;
    private float mineRate = 0.5f;
    private float nextMine;
    private float progMine;
    [SerializeField] private float maxTimeMine = 10;
    [SerializeField] private int scoreToAdd = 1;
    private bool mined;
    [SerializeField] private Sprite minedCrack;
    private Transform progressBar;
    private GameObject timer;
    private VenusManager venusManager;

    /// <summary>
    /// Requires the progress bar as child 0, a TextMesh timer as child 1, and scene objects named
    /// VenusManager and Player.
    /// </summary>
    void Start()
    {
        progressBar = transform.GetChild(0);
        timer = transform.GetChild(1).gameObject;
        timer.GetComponent<TextMesh>().text = maxTimeMine + "s";
        timer.SetActive(false);
        venusManager = GameObject.Find("VenusManager").GetComponent<VenusManager>();
        venusPlayerController = GameObject.Find("Player").GetComponent<VenusPlayerController>();
    }

    void Update()
    {
        isUnderground = venusPlayerController.CheckIfUnderground();
        // nextMine starts at 0, so the first tick comes as soon as the conditions hold, and mined
        // stops further ticks and repeat scoring.
        if (isUnderground&&isOnCrack && Time.time > nextMine&&!mined)
        {
            timer.SetActive(true);
            // The label is drawn before the increment. With maxTimeMine at 10, the first tick
            // shows 10s and the tick at 9.5 shows 1s; 20 ticks complete the crack.
            timer.GetComponent<TextMesh>().text = (maxTimeMine-Mathf.Floor(progMine)).ToString() + "s";
            nextMine = Time.time + mineRate;
            progMine += mineRate;
            progressBar.localScale = new Vector2(progMine/maxTimeMine, progressBar.localScale.y);

            if (progMine >= maxTimeMine)
            {
                mined = true;
                transform.GetComponent<SpriteRenderer>().sprite = minedCrack;
                venusManager.addScore(scoreToAdd);
                progressBar.gameObject.SetActive(false);
                timer.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Drill")
        {
            isOnCrack = true;
            currentDrill = collision.GetComponent<DrillScript>();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Drill")
        {
            isOnCrack = false;
            currentDrill = null;
        }
    }
}
