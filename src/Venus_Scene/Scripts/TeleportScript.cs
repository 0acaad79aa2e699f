/*
 * Moves anything tagged Player that enters this trigger to the target's position plus offset,
 * which defaults to zero.
 */
using UnityEngine;

public class TeleportScript : MonoBehaviour
{
    [SerializeField] private GameObject target;
    [SerializeField] private Vector3 offset = new Vector3(0, 0, 0);

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        collision.transform.position = target.transform.position + offset;
    }
}
