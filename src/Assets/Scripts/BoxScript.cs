/*
 * A collectible cache that opens after repeated interaction. Each counted call to OpenBox adds
 * fixed progress and stretches a child progress bar. On completion it swaps the sprite, adds score
 * through the scene's MarsManager, and shows a score label for 1.5 seconds. Start must run first,
 * because it caches both children and finds the manager by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    /// <summary>
    /// nextOpen lets at most one call count every openRate seconds, and progOpen grows by openRate
    /// for each counted call.
    /// </summary>
    float nextOpen = 0f, progOpen = 0f, openRate = 0.5f;
    bool opened = false;
    [SerializeField]
    private float maxTimeOpen;
    [SerializeField]
    private int scoreToAdd;
    Transform progressBar;
    GameObject scoreText;
    [SerializeField]
    private Sprite openedBox;
    MarsManager marsManager;
    // Start is called before the first frame update
    void Start()
    {
        // Child 0 must be the progress bar and child 1 a label carrying a TextMesh.
        progressBar = transform.GetChild(0);
        scoreText = transform.GetChild(1).gameObject;
        scoreText.GetComponent<TextMesh>().text = "+" + scoreToAdd;
        scoreText.SetActive(false);
        marsManager = GameObject.Find("MarsManager").GetComponent<MarsManager>();
    }
    /// <summary>
    /// Advances the opening progress of this cache and opens it once complete
    /// </summary>
    public void OpenBox()
    {
        // Calls that arrive before nextOpen, or after the box is open, are ignored. Example: with
        // maxTimeOpen 2 it takes four counted calls, and the bar width goes 0.25, 0.5, 0.75, then
        // 1.
        if (Time.time > nextOpen && !opened)
        {
            nextOpen = Time.time + openRate;
            progOpen += openRate;
            progressBar.localScale = new Vector2(progOpen / maxTimeOpen, progressBar.localScale.y);
            if (progOpen >= maxTimeOpen)
            {
                // opened latches, so the score is added only once.
                opened = true;
                transform.GetComponent<SpriteRenderer>().sprite = openedBox;
                marsManager.addScore(scoreToAdd);
                progressBar.gameObject.SetActive(false);
                scoreText.SetActive(true);
                StartCoroutine(DisableScoreText());
            }
        }
    }

    IEnumerator DisableScoreText()
    {
        yield return new WaitForSeconds(1.5f);
        scoreText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
