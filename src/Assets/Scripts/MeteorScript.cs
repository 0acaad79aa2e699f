/*
 * Runs a pooled meteor. ObjectPooler calls OnSpawnedObject on every reuse, which rolls a fresh
 * speed and spin. MeteorSpawner then calls ShootOff to launch the meteor, and PlayerScript calls
 * DamagePlayer when the meteor hits the ship.
 */
using UnityEngine;

public class MeteorScript : MonoBehaviour, ISpawnable
{
    private PlayerScript p;
    private Vector2 direction;

    [SerializeField] private Rigidbody2D myBody2D;
    [SerializeField] private float minAngularSpeed;
    [SerializeField] private float maxAngularSpeed;
    [SerializeField] private float minSpeed;
    [SerializeField] private float maxSpeed;
    private float speed;
    private float angularSpeed;

    [SerializeField] private int damageToPlayer;

    public void OnSpawnedObject()
    {
        p = FindObjectOfType<PlayerScript>();
        speed = Random.Range(minSpeed, maxSpeed);
        angularSpeed = Random.Range(minAngularSpeed, maxAngularSpeed);
    }

    public void ShootOff(Vector2 direction)
    {
        // The direction is normalized, so only speed sets the launch magnitude. Speed must already
        // be rolled, and SpawnObject ensures this by calling OnSpawnedObject before it returns.
        myBody2D.velocity = speed * direction.normalized;
    }

    private void FixedUpdate()
    {
        transform.Rotate(Vector3.forward, angularSpeed * Time.deltaTime);
    }

    public void DamagePlayer(bool shieldsUp)
    {
        if (shieldsUp)
        {
            ShipStats.instance.ShipDamage(damageToPlayer - 5);
            return;
        } ShipStats.instance.ShipDamage(damageToPlayer);
    }
}
