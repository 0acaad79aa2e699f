/*
 * Creates inactive copies of each configured prefab in Awake and hands them out round-robin by
 * string ID. SpawnObject activates, places and notifies the object at the front, then puts it
 * straight back at the tail. Objects are never removed from a pool, so once all copies are out the
 * oldest is reused even if still active. DespawnObject only deactivates an object, and spawning
 * requires Awake to have built the pools first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler instance;
    [SerializeField] private Pool[] pools;
    private Dictionary<string, Queue<GameObject>> poolDictionary;

    private void Awake()
    {
        instance = this;
        poolDictionary = new Dictionary<string, Queue<GameObject>>();
        CreatePools();
    }

    private void CreatePools()
    {
        foreach (Pool p in pools)
        {
            Queue<GameObject> objectPool = new Queue<GameObject>();
            for (int i = 0; i < p.MyObjectCount; i++)
            {
                GameObject newObject = Instantiate(p.MyPrefab, transform.position, Quaternion.identity);
                if (p.MyParent != null)
                {
                    newObject.transform.parent = p.MyParent;
                }
                newObject.SetActive(false);
                objectPool.Enqueue(newObject);
            }
            // Dictionary.Add throws on a repeated key, so each Pool entry needs a unique ID.
            poolDictionary.Add(p.MyID, objectPool);
        }
    }

    public GameObject SpawnObject(string ID, Vector2 position, Quaternion rotation)
    {
        // An unknown ID throws KeyNotFoundException, and a pool with a count of zero throws on
        // Dequeue.
        GameObject objectToSpawn = poolDictionary[ID].Dequeue();

        objectToSpawn.SetActive(true);
        objectToSpawn.transform.position = position;
        objectToSpawn.transform.rotation = rotation;

        ISpawnable spawnable = objectToSpawn.GetComponent<ISpawnable>();
        if (spawnable != null)
        {
            spawnable.OnSpawnedObject();
        }

        poolDictionary[ID].Enqueue(objectToSpawn);

        return objectToSpawn;
    }

    public void DespawnObject(GameObject go)
    {
        go.SetActive(false);
    }
}
