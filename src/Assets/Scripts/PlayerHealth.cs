using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Draws health as a row of gear icons, one per whole point, with quarter steps on the last gear.
/// </summary>
public class PlayerHealth : MonoBehaviour
{


    public float maxHealth;
    public float currentHealth;
    //Public Variables

    public Image damageFlash;
    //Image to set flush red when damaged

    public AudioClip deathSound;
    //Sets the sound to play when the player dies

    public float flashSpeed;
    //sets speed of the flash

    public Color flashColor;
    //sets color of the flash

    public List<Gear> playerHealth;
    //Take in the list of images for gears

    public Gear gear;
    //copy of the gear or the addition gears

    public float maxGears;
    // the max number of gears the player can get

    public HUD healthBar;
    // reference to the health bar

    //Private variable
    bool isDead;
    //sees if player is  dead

    bool damaged;
    // sees if the player is damage ie if gets hit

    // Use this for initialization
    void Start()
    {
        //set the values in the function
        flashColor = new Color(1f, 0f, 0f, 0.5f);
        maxHealth = 3;
        flashSpeed = 5f;
        maxGears = 8;

        currentHealth = maxHealth;

        playerHealth = new List<Gear>();

        initGears();
    }

    // Update is called once per frame
    void Update()
    {
        //flashes the damage image when hit, then fades it out
        if (damaged)
        {
            damageFlash.color = flashColor;
        }
        else
        {
            damageFlash.color = Color.Lerp(damageFlash.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        damaged = false;
    }

    public void initGears()
    {
        Vector3 pos = this.transform.position;
        pos.x += 0.1F;
        // Each gear sits 55 units right of the previous one; with maxHealth 3 they land at x+55.1,
        // x+110.1 and x+165.1.
        const float spacing = 55;
        Vector3 gap = Vector3.zero;
        gap.x = spacing;

        for (int i = 0; i < maxHealth; i++)
        {
            pos += gap;
            Gear g = Instantiate(gear, pos, Quaternion.identity);
            g.transform.SetParent(this.transform);
            // Scale is reset after SetParent, which keeps world scale by changing the local one.
            g.transform.localScale = new Vector3(1f, 1f, 1f);
            g.changeImages(state.full);
            playerHealth.Add(g);
        }

        if (maxHealth != currentHealth)
            updateGears();
    }


    public void resetHealth()
    {
        for (int i = 0; i < playerHealth.Count; i++)
        {
            playerHealth[i].changeImages(state.empty);
        }
    }

    public void addMaxHealth(int amount)
    {
        // Only the old max is compared with maxGears; adding also refills health to the new max.
        if (maxHealth < maxGears)
        {
            maxHealth += amount;
            currentHealth = maxHealth;


            // New gears continue from the last existing one, so the list must not be empty here.
            Vector3 pos = playerHealth[playerHealth.Count - 1].transform.position;
            const float spacing = 55;
            Vector3 gap = Vector3.zero;
            gap.x = spacing;

            for (int i = 0; i < amount; i++)
            {
                pos += gap;
                Gear g = Instantiate(gear, pos, Quaternion.identity);
                g.transform.SetParent(this.transform);
                g.transform.localScale = new Vector3(1f, 1f, 1f);
                playerHealth.Add(g);
            }

            updateGears();
        }
    }

    //called to update the gears
    public void updateGears()
    {
        resetHealth();

        // Rounds up so a partly filled gear is still drawn; e.g. 2.5 fills three gears, then
        // missing 0.5 sets the third to half.
        int checkCurrent = Mathf.CeilToInt(currentHealth);

        for (int i = 0; i < checkCurrent; i++)
        {
            playerHealth[i].changeImages(state.full);
        }

        if (checkCurrent != currentHealth)
        {
            float missing = checkCurrent - currentHealth;
            // Exact float comparisons: only a missing part of exactly 0.25, 0.5 or 0.75 changes
            // the last gear, and any other value leaves it full.
            if (missing == 0.25F)
                playerHealth[checkCurrent - 1].changeImages(state.quater);

            if (missing == 0.5F)
                playerHealth[checkCurrent - 1].changeImages(state.half);

            if (missing == 0.75)
                playerHealth[checkCurrent - 1].changeImages(state.three_quater);
        }
    }

    public void adjustHealth(float amount)
    {
        currentHealth += amount;

        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
        else if (currentHealth <= 0)
        {
            currentHealth = 0;
        }

        updateGears();
    }

    public void TakeDamage(float amount)
    {
        damaged = true;

        // The HUD bar is lowered by the full amount even when health is already zero or the hit is
        // clamped.
        healthBar.currentHealth -= amount;

        if (currentHealth > 0)
        {
            adjustHealth(-amount);
        }

        if (currentHealth <= 0)
        {
            currentHealth = 0;
            healthBar.currentHealth = 0;

            isDead = true;
        }

        if (currentHealth <= 0 && !isDead)
        {
            Death();
        }

    }

    void Death()
    {

        isDead = true;



    }

}
