/*
 * Controls the Venus player. Axis input moves the body and places the child detector on the side
 * the player faces. A ray from the detector finds what is in front, J picks up or drops a rod or
 * drill, and K at a landing pad asks VenusManager to leave. Underground and Surface triggers set
 * the flag that CrackScript reads to allow mining.
 */
using UnityEngine;

public class VenusPlayerController : MonoBehaviour
{
    [SerializeField] private float speed = 7f;
    private Vector2 moveInput;
    private Vector2 moveVelocity;
    private Rigidbody2D rb;
    private Transform detector;
    [SerializeField] private float rayDist = 2f;
    [SerializeField] private Animator playerAnimation;
    private VenusManager venusManager;
    [SerializeField] private Transform holder;
    private bool isCarryingSomething;
    private Transform itemCarrying;
    private bool isUnderground;


    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // This replaces the inspector-assigned Animator with the one on this object.
        playerAnimation = GetComponent<Animator>();
        // The detector is child 0, so it moves with the player and keeps its last offset while
        // idle.
        detector = transform.GetChild(0).transform;
        venusManager = GameObject.Find("VenusManager").GetComponent<VenusManager>();
    }

    void Update()
    {
        MovePlayer();

        // The ray starts at the detector and points away from the player's centre, so it looks
        // rayDist units in the facing direction.
        RaycastHit2D ray = Physics2D.Raycast(detector.position, detector.position - transform.position, rayDist);

        if (Input.GetKeyDown(KeyCode.J))
        {
            // Holding something makes both pick-up branches fail, so any J press while carrying
            // drops the item.
            if (!isCarryingSomething && ray.collider != null && ray.collider.tag == "Rod")
            {
                isCarryingSomething = true;
                itemCarrying = ray.collider.transform;
                // Disabling the collider stops the carried item from colliding or firing triggers,
                // and parenting it to holder makes it follow the player.
                itemCarrying.GetComponent<BoxCollider2D>().enabled = false;
                itemCarrying.parent = holder;
                itemCarrying.position = holder.position;
                playerAnimation.SetBool("isCarryingSomething", true);
            } else if (!isCarryingSomething && ray.collider != null && ray.collider.tag == "Drill")
            {
                isCarryingSomething = true;
                itemCarrying = ray.collider.transform;
                itemCarrying.GetComponent<BoxCollider2D>().enabled = false;
                itemCarrying.parent = holder;
                itemCarrying.position = holder.position;
                playerAnimation.SetBool("isCarryingSomething", true);
            }else if(isCarryingSomething)
            {
                itemCarrying.parent = null;
                // The drop point snaps to the grid: a detector at (2.3, -1.6) places the item at
                // (2.5, -2, 0).
                itemCarrying.position = new Vector3(Mathf.RoundToInt(detector.position.x) + 0.5f, Mathf.RoundToInt(detector.position.y),0);
                // Re-enabling the collider lets a dropped drill enter a crack's trigger and a
                // dropped rod count inside a lightning trigger.
                itemCarrying.GetComponent<BoxCollider2D>().enabled = true;
                isCarryingSomething = false;
                playerAnimation.SetBool("isCarryingSomething", false);
            }
        }

        if (ray.collider != null && ray.collider.tag == "LandingPad" && Input.GetKeyDown(KeyCode.K))
        {
            venusManager.leavePlanet();
        }
    }

    void MovePlayer()
    {
        // The axis values can be fractional, and only their sign decides facing and animation.
        moveInput = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        moveVelocity = moveInput * speed;

        if (moveInput.y < 0)
        {
            detector.position = new Vector3(transform.position.x, transform.position.y - 1f, 0);
            playerAnimation.SetBool("isWalkingDown", true);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", true);
        }
        else if (moveInput.y > 0)
        {
            detector.position = new Vector3(transform.position.x, transform.position.y + 0.75f, 0);
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", true);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", true);
        }

        // The horizontal checks run after the vertical ones, so on diagonal input the sideways
        // facing, detector offset and animation win.
        if(moveInput.x < 0)
        {
            detector.position = new Vector3(transform.position.x - 0.8f, transform.position.y , 0);
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", true);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", true);
        }
        else if(moveInput.x > 0)
        {
            detector.position = new Vector3(transform.position.x + 0.8f, transform.position.y, 0);
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", true);
            playerAnimation.SetBool("isWalking", true);
        }

        if(moveInput.x == 0 && moveInput.y == 0)
        {
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", false);
        }

        // The step is scaled by frame time, giving speed units per second at full input.
        rb.MovePosition(rb.position + moveVelocity * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The flag changes only on entering an Underground or Surface trigger and holds until the
        // other one is entered.
        if(collision.tag == "Underground")
        {
            isUnderground = true;
        }
        if(collision.tag == "Surface")
        {
            isUnderground = false;
        }
    }
    public bool CheckIfUnderground()
    {
        return isUnderground;
    }
}
