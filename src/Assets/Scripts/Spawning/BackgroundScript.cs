/*
 * Shows a random sprite from the serialized set each time the pool spawns this tile.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour, ISpawnable
{
    [SerializeField]
    private SpriteRenderer sr;
    [SerializeField]
    private Sprite[] sprites; 

    public void OnSpawnedObject()
    {
        // The integer Range excludes its maximum, so the index always lies within the array.
        int pick = Random.Range(0, sprites.Length);
        sr.sprite = sprites[pick];
    }
}
