/*
 * Launches a random pooled asteroid from this spawner's position on a randomized timer. It skips
 * spawning while doNotSpawn is set, which PlayerScript does for the length of a warp.
 */
using UnityEngine;

public class MeteorSpawner : MonoBehaviour
{
    private float nextSpawnTime;
    [SerializeField] private float minspawnInterval = 3.5f;
    [SerializeField] private float maxspawnInterval = 5.5f;
    [SerializeField] private float firstSpawnTime = 5f;
    [SerializeField] private float minAngle;
    [SerializeField] private float maxAngle;

    [SerializeField] private string[] spawnableAsteroids = new string[3] { "Asteroid1", "Asteroid2", "Asteroid3"};
    public bool doNotSpawn;

    private void Start()
    {
        nextSpawnTime = Time.time + firstSpawnTime;
        doNotSpawn = false;
    }

    private void FixedUpdate()
    {
        if (Time.time >= nextSpawnTime && !doNotSpawn)
        {
            // The next time is advanced from the previous schedule rather than from now. After a
            // pause, any backlog is therefore worked off one meteor per fixed step until the
            // schedule catches up.
            nextSpawnTime += Random.Range(minspawnInterval, maxspawnInterval);

            float randomAngle = Random.Range(minAngle, maxAngle);
            // The angle is in degrees, counterclockwise from +x, so 270 gives roughly (0, -1),
            // straight down.
            Vector2 shootDirection = new Vector2(Mathf.Cos(randomAngle * Mathf.Deg2Rad), Mathf.Sin(randomAngle * Mathf.Deg2Rad));

            int randomAsteroid = Random.Range(0, spawnableAsteroids.Length);
            ObjectPooler.instance.SpawnObject(spawnableAsteroids[randomAsteroid], transform.position, Quaternion.identity).GetComponent<MeteorScript>().ShootOff(shootDirection);
        }
    }
}
