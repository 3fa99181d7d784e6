/*
 * Shows the remaining-enemy count on this object's UI Text; another script passes the number to
 * SetEnemyCount, which redraws the text at once.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemyCounterScript : MonoBehaviour {
    private int Enemy_Count;

	// Use this for initialization
	void Start () {
        Enemy_Count = 0;
	}
	
    public void SetEnemyCount(int _enemyCount)
    {
        Enemy_Count = _enemyCount;

        UpdateHUD();
    }

    private void UpdateHUD()
    {
        GetComponent<Text>().text = "Enemies Remaining: " + Enemy_Count;
    }
}
