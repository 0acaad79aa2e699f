/*
 * Destroys any object tagged Box that enters this storm's 2D trigger.
 */
using UnityEngine;

public class DustStormScript : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Box")
        {
            Destroy(collision.gameObject);
        }
    }
}
