/*
 * Holds the ship's health and animates a radial health image toward the current fraction.
 * InitializeStats sets both the maximum and current health and fills the image. MarsManager and
 * the H key apply damage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipStats : MonoBehaviour
{
    public static ShipStats instance;
    private int maxShipHealth;
    private int currentShipHealth;
    [SerializeField]
    private Image healthCircle;
    [SerializeField]
    private float lerpSpeed = 1f;

    private void Awake()
    {
        instance = this;
    }

    public void InitializeStats(int health)
    {
        maxShipHealth = health;
        currentShipHealth = health;
        healthCircle.fillAmount = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.H))
        {
            ShipDamage(10);
        }
        // The fill moves at lerpSpeed per second. Example: with max 100, 25 damage sets the target
        // to 0.75, which is reached in 0.25 seconds at speed 1.
        if((float)currentShipHealth/maxShipHealth != healthCircle.fillAmount)
        {
            healthCircle.fillAmount = Mathf.MoveTowards(healthCircle.fillAmount, (float)currentShipHealth / maxShipHealth, Time.deltaTime * lerpSpeed);
        }
    }

    public void ShipDamage(int damage)
    {
        currentShipHealth -= damage;
        SoundManager.instance.PlaySFX("Hit");
        // Health may drop below zero; this method only logs it.
        if(currentShipHealth <= 0)
        {
            Debug.Log("DED");
        }
    }
}
