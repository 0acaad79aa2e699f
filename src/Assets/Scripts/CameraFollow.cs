/*
 * Eases the camera toward the serialized player's position plus an offset, running after other
 * per-frame movement.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    [SerializeField]
    private float smoothSpeed = 2f;
    [SerializeField]
    private Vector3 offset = new Vector3(0, 0, -10f);
    // Start is called before the first frame update
    void Start()
    {
        if (player == null)
        {
            Debug.LogError("player is NULL");
        }
    }

    void LateUpdate()
    {
        Vector3 desiredPosition = player.position + offset;
        // The lerp factor is a per-frame fraction of the remaining gap, so the approach is
        // exponential: at smoothSpeed 2 and 60 fps it closes about 3.3% of the gap per frame.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
        transform.position = smoothedPosition;
    }
}
