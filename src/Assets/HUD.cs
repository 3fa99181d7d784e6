/*
 * Drives the key and weapon icons on the heads-up display. Start sets the flash colour and speed,
 * empties the gear list, and shows an empty key and the laser icon. GetKey and resetKeys switch
 * the key icon; resetKeys also clears the player's key through pController. changeWeapon maps a
 * weapon number to its icon.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HUD : MonoBehaviour
{
    public GameObject Player;
    public PlayerHealth HEALTH;
    public PlayerController pController;

    public Sprite FullHealth;
    public Sprite ThreeQuarterHealth;
    public Sprite HalfHealth;
    public Sprite QuarterHealth;
    public Sprite EmptyHealth;

    public Sprite EmptyKey;
    public Sprite FullKey;
    public Sprite Laser;
    public Sprite Wave;
    public Sprite TriGun;
    public Sprite Scatter;
    public GameObject RenderKey;
    public PlayerHealth[] PlayerHealth;

    public GameObject RenderWeapon;

    public Image damageFlash;                       // Flash color for when player is damaged

    /// <summary>
    /// Start replaces this with a new empty list, so any gears assigned in the Inspector are
    /// dropped.
    /// </summary>
    public List<Gear> playerHealth;
    public  float flashSpeed;                         // The speed the damaged image will flash.
    /// <summary>
    /// Start sets half-transparent red and a speed of 5, overriding Inspector values.
    /// </summary>
    public  Color flashColor;                         // The colour the damaged image will flash.

    public float currentHealth;
    public  float maxHealth;

    private bool damaged;

    public Gear gear;

    public bool isDead;

    /// <summary>
    /// Set to 8 in Start.
    /// </summary>
    int maxGears;
    // Use this for initialization
    void Start()
    {
        flashColor = new Color(1f, 0f, 0f, 0.5f);
        flashSpeed = 5f;
        playerHealth = new List<Gear>();

        Player = GameObject.FindGameObjectWithTag("Player");

        RenderKey.GetComponent<Image>().sprite = EmptyKey;
        RenderWeapon.GetComponent<Image>().sprite = Laser;

        maxGears = 8;

        // Three empty slots; no PlayerHealth objects are created here.
        this.PlayerHealth = new PlayerHealth[3];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GetKey()
    {
        RenderKey.GetComponent<Image>().sprite = FullKey;
    }

    public void resetKeys()
    {
        // pController is not looked up in Start, so it must be assigned in the Inspector.
        pController.setKeyCount(false);
        RenderKey.GetComponent<Image>().sprite = EmptyKey;
    }

    public void changeWeapon(int _weaponType)
    {
        // 0 is laser, 1 wave, 2 tri-gun and 3 scatter; any other number leaves the current icon.
        switch (_weaponType)
        {
            case 0:
               RenderWeapon.GetComponent<Image>().sprite = Laser;
                break;
            case 1:
                RenderWeapon.GetComponent<Image>().sprite = Wave;
                break;
            case 2:
                RenderWeapon.GetComponent<Image>().sprite = TriGun;
                break;
            case 3:
                RenderWeapon.GetComponent<Image>().sprite = Scatter;
                break;
            default:
                return;
        }
    }
}
