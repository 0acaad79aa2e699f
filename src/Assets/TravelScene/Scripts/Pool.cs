/*
 * Pool entry set in the inspector: a lookup ID, a prefab, the number of copies to create and an
 * optional parent, read by ObjectPooler.
 */
using UnityEngine;

[System.Serializable]
public class Pool
{
    [SerializeField] private string ID;
    [SerializeField] private GameObject prefab;
    [SerializeField] private int objectCount;
    [SerializeField] private Transform parent;

    public string MyID => ID;
    public GameObject MyPrefab => prefab;
    public int MyObjectCount => objectCount;
    public Transform MyParent => parent;
}
