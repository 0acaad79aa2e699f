/*
 * On start, reads the chosen ship ID from GameManager, activates the matching ship and initializes
 * its PlayerScript. An ID other than "chronos" or "ivy" leaves both ships inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class TravelManager : MonoBehaviour
{
    private string shipID;

    [SerializeField] private GameObject chronos;
    [SerializeField] private GameObject ivy;

    private void Start()
    {
        shipID = GameManager.instance.MyShipID;

        if (shipID == "chronos")
        {
            chronos.SetActive(true);
            chronos.GetComponent<PlayerScript>().InitializePlayer();
        } else if (shipID == "ivy")
        {
            ivy.SetActive(true);
            ivy.GetComponent<PlayerScript>().InitializePlayer();
        }
    }

    private void Update()
    {
        
    }
}
