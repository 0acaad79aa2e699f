/*
 * Holds no logic; CrackScript detects drills by their Drill tag.
 */
using UnityEngine;

public class DrillScript : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
