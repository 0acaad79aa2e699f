/*
 * Moves the Mars explorer from axis input, sets directional walk animation flags, and places a
 * child detector on the side the player faces. Each frame it casts a ray outward from the
 * detector. J on a Box-tagged hit calls that box's OpenBox, and K on a LandingPad-tagged hit asks
 * MarsManager to leave the planet. The detector keeps its last offset when input stops, so
 * interaction still aims at the last side faced.
 */
using UnityEngine;

public class MarsPlayerController : MonoBehaviour
{
    [SerializeField]
    private float speed = 5f, rayDist = 5f;
    private Vector2 moveInput, moveVelocity;
    private Rigidbody2D rb;
    private Transform detector;
    [SerializeField]
    private Animator playerAnimation;
    MarsManager marsManager;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Replaces any serialized Animator with the one on this object.
        playerAnimation = GetComponent<Animator>();
        // Child 0 must be the detector transform.
        detector = transform.GetChild(0).transform;
        marsManager = GameObject.Find("MarsManager").GetComponent<MarsManager>();
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();
        // The direction is detector minus player, so the ray points away from the player on the
        // facing side, and rayDist limits its length from the detector.
        RaycastHit2D raycast = Physics2D.Raycast(detector.position, detector.position - transform.position, rayDist);
        if(raycast.collider != null)
        {
            if (raycast.collider.tag == "Box")
            {
                // GetKeyDown fires once per press, and OpenBox adds its own rate limit, so presses
                // within its interval count only once.
                if (Input.GetKeyDown(KeyCode.J))
                {
                    // The hit object must carry a BoxScript.
                    raycast.collider.gameObject.GetComponent<BoxScript>().OpenBox();
                }
            }
            if (raycast.collider.tag == "LandingPad")
            {
                if(Input.GetKeyDown(KeyCode.K))
                {
                    marsManager.leavePlanet();
                }
            }
        }
    }

    void MovePlayer()
    {
        moveInput = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        moveVelocity = moveInput * speed;
        // Vertical cases run first and horizontal ones after, so diagonal input leaves the
        // detector and animation on the left or right side.
        if (moveInput.y < 0)
        {
            // Detector offsets from the player's center are 1 below, 0.75 above, and 0.8 to the
            // left or right, at z 0.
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
        if (moveInput.x < 0)
        {
            detector.position = new Vector3(transform.position.x - 0.8f, transform.position.y, 0);
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", true);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", true);
        }
        else if (moveInput.x > 0)
        {
            detector.position = new Vector3(transform.position.x + 0.8f, transform.position.y, 0);
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", true);
            playerAnimation.SetBool("isWalking", true);
        }
        // Only exactly zero input clears every flag; otherwise the last branch taken wins.
        if (moveInput.x == 0 && moveInput.y == 0)
        {
            playerAnimation.SetBool("isWalkingDown", false);
            playerAnimation.SetBool("isWalkingUp", false);
            playerAnimation.SetBool("isWalkingLeft", false);
            playerAnimation.SetBool("isWalkingRight", false);
            playerAnimation.SetBool("isWalking", false);
        }
        // Input is not normalized: speed 5 covers 5 units per second straight ahead but about 7.07
        // per second diagonally.
        rb.MovePosition(rb.position + moveVelocity * Time.deltaTime);
    }
}
