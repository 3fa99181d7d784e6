using UnityEngine;

public class Credit : MonoBehaviour
{

    private bool crawling;
    private int speed;

    // Start is called before the first frame update
    void Start()
    {
        crawling = true;
        speed = 45;
    }

    // Update is called once per frame
    void Update()
    {

        //Moves object up the screen
        if (crawling)
        {
            transform.Translate(Vector3.up * Time.deltaTime * speed);
            // Stops once y passes 1600. At speed 45 this takes about 35 seconds from y = 0.
            if(gameObject.transform.position.y > 1600)
            {
                crawling = false;
            }
        }
    }
}
