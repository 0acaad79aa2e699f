/*
 * Drives the travel-scene ship. Each frame it reads W/S, plus A/D outside autopilot, scrolls its
 * parent upward, and clamps the ship inside a local box. K toggles autopilot together with the
 * path and shield. L starts a warp that pauses every meteor spawner and raises the scroll speed
 * for about five seconds, followed by a fifteen-second cooldown. A meteor hit shakes the camera,
 * deals damage and returns the meteor to its pool. A camera height of 100000 triggers landing
 * through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    [SerializeField] private Transform target;
    public Transform MyTarget => target;

    [SerializeField] private Rigidbody2D myBody2D;
    [SerializeField] private float velocity;
    private Vector2 direction;

    private Camera mainCam;
    [SerializeField] private float camSpeed;
    [SerializeField] private float hyperboostSpeed;
    private bool isBoosting;
    private bool coolingDownBoost;

    [SerializeField] private int maxHealth = 100;

    private MeteorSpawner[] meteorSpawners;

    [SerializeField] private Animator myAnim;
    private bool isAuto;

    [SerializeField] private GameObject path;

    [SerializeField] private GameObject shield;
    [SerializeField] private GameObject lightSpeedVFX;

    [SerializeField] private Vector2 lowerLeftCorner;
    [SerializeField] private Vector2 upperRightCorner;

    [SerializeField] private Material myMaterial;

    /// <summary>
    /// This must run before the first Update, since mainCam and the spawner list are set here;
    /// TravelManager calls it right after activating the ship. Starting CoolDownWarp here blocks
    /// warping for the first fifteen seconds.
    /// </summary>
    public void InitializePlayer()
    {
        isAuto = true;

        isBoosting = false;
        mainCam = Camera.main;
        ShipStats.instance.InitializeStats(maxHealth);
        meteorSpawners  = FindObjectsOfType<MeteorSpawner>();

        StartCoroutine(CoolDownWarp());
    }

    private void Update()
    {
        GetInput();
        Move();

        if (mainCam.transform.position.y >= 100000)
        {
            GameManager.instance.LandOnPlanet();
        }
    }

    private void Move()
    {
        // camSpeed is overwritten every frame, so its inspector value has no lasting effect, and
        // normal scrolling runs at one unit per second.
        if (isBoosting)
        {
            camSpeed = hyperboostSpeed;
        }
        else
        {
            camSpeed = 1;
        }

        // Autopilot eases the ship back to local x = 0 at one unit per second.
        if (isAuto && transform.localPosition.x != 0)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(0, transform.localPosition.y, transform.localPosition.z), Time.deltaTime);
        }
        // The target is only one unit above, so the parent rises at camSpeed units per second but
        // never more than one unit in a single frame.
        transform.parent.position = Vector3.MoveTowards(transform.parent.position, new Vector3(transform.parent.position.x, transform.parent.position.y + 1, transform.parent.position.z), Time.deltaTime * camSpeed);

        myBody2D.velocity = direction.normalized * velocity;
        // Clamping after the velocity is set keeps the local position inside the box from
        // lowerLeftCorner to upperRightCorner, even if the body was pushed out.
        transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, lowerLeftCorner.x, upperRightCorner.x), Mathf.Clamp(transform.localPosition.y, lowerLeftCorner.y, upperRightCorner.y), transform.localPosition.z);
    }

    private void GetInput()
    {
        direction = Vector2.zero;

        // All input, including the autopilot and warp keys, is ignored while boosting, which also
        // keeps L from restarting a warp that is running.
        if (!isBoosting)
        {
            if (Input.GetKey(KeyCode.W))
                direction += Vector2.up;
            if (Input.GetKey(KeyCode.S))
                direction += Vector2.down;

            if (!isAuto)
            {
                if (Input.GetKey(KeyCode.A))
                    direction += Vector2.left;
                if (Input.GetKey(KeyCode.D))
                    direction += Vector2.right;
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                Debug.Log("Toggled Autopilot");

                isAuto = !isAuto;
                UIManager.instance.SetAnimBool(UIManager.instance.autopilotAnim, "IsAuto", isAuto);
                path.SetActive(isAuto);
                shield.SetActive(isAuto);
            }

            if (Input.GetKeyDown(KeyCode.L) && !coolingDownBoost)
            {
                BackgroundManager.instance.ClearBackground();
                StartCoroutine(WarpDrive());
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<MeteorScript>())
        {
            Debug.Log("Hit by meteor");
            mainCam.gameObject.GetComponent<Animator>().SetTrigger("Shake");
            // isAuto doubles as the shield state, because toggling autopilot also toggles the
            // shield object.
            collision.gameObject.GetComponent<MeteorScript>().DamagePlayer(isAuto);
            // The meteor is only deactivated and stays in its pool queue for reuse.
            ObjectPooler.instance.DespawnObject(collision.gameObject);
        }
    }

    IEnumerator WarpDrive()
    {
        foreach (MeteorSpawner meteorSpawner in meteorSpawners)
        {
            meteorSpawner.doNotSpawn = true;
        }
        myAnim.SetBool("IsBoosting", true);
        lightSpeedVFX.SetActive(true);
        BackgroundManager.instance.showBG = false;
        isBoosting = true;
        myMaterial.SetFloat(Shader.PropertyToID("_IsBoosting"), 1);

        Debug.Log("WARPING!!!");


        float progress = 0;

        while(progress < 1)
        {
            // Dividing by 5 makes the loop last about five seconds.
            progress += Time.deltaTime/5;
            yield return null;
        }

        isBoosting = false;
        myAnim.SetBool("IsBoosting", false);
        foreach (MeteorSpawner meteorSpawner in meteorSpawners)
        {
            meteorSpawner.doNotSpawn = false;
        }
        myMaterial.SetFloat(Shader.PropertyToID("_IsBoosting"), 0);

        StartCoroutine(CoolDownWarp());
    }

    IEnumerator CoolDownWarp()
    {
        coolingDownBoost = true;
        lightSpeedVFX.SetActive(false);
        BackgroundManager.instance.MakeBackground(transform.parent.position);

        Debug.Log("Warp finished");

        float progress = 0;

        while (progress < 1)
        {
            progress += Time.deltaTime / 15;
            // The display shows whole seconds left, truncated. At progress 0.5 the value is 15 -
            // 7.5 = 7.5, shown as 7, and 0 appears only just before the loop ends.
            UIManager.instance.SetTextString(UIManager.instance.cooldownText, ((int)(15 - progress * 15)).ToString());
            yield return null;

        }

        coolingDownBoost = false;
    }
}
