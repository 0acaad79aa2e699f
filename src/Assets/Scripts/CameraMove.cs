using UnityEngine;

public class CameraMove : MonoBehaviour
{
    [SerializeField]
    private float camSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The target is always one unit above, so the camera climbs at camSpeed units per second,
        // never more than one unit per frame.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Time.deltaTime * camSpeed);
    }
}
