/*
 * One lightning strike. It shows its warnings for ten seconds, then reveals the bolt and damages
 * the ship by 10 unless a Rod-tagged collider is inside its trigger. It destroys itself half a
 * second later. Its children must be the warning, the bolt and the underground warning, in that
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightningScirpt : MonoBehaviour
{
    private GameObject warning;
    private GameObject bolt;
    private GameObject undergroundWarning;

    private int rodsInside;

    void Start()
    {
        warning = transform.GetChild(0).gameObject;
        bolt = transform.GetChild(1).gameObject;
        undergroundWarning = transform.GetChild(2).gameObject;
        warning.SetActive(true);
        bolt.SetActive(false);
        undergroundWarning.SetActive(true);
        StartCoroutine(LightningBolt());
    }

    void Update()
    {
    }

    IEnumerator LightningBolt()
    {
        yield return new WaitForSeconds(10f);
        warning.SetActive(false);
        bolt.SetActive(true);
        undergroundWarning.SetActive(false);
        // rodsInside is checked only at the moment of the strike, so a rod that entered and left
        // earlier does not count.
        if (rodsInside <= 0)
        {
            ShipStats.instance.ShipDamage(10);
        }
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Rod")
        {
            rodsInside++;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "Rod")
        {
            rodsInside--;
        }
    }
}
