/*
 * Links an enemy to the RoomTrigger whose attack and death count it uses.
 */
using UnityEngine;

public class EnemyTrigger : MonoBehaviour
{
    public RoomTrigger trigger;
}
