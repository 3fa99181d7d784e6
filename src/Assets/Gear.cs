using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gear : MonoBehaviour
{
    public int currentImage;
    public List<Sprite> imageStates;

    // Use this for initialization
    void Start()
    {
        // Indices refer to the order of imageStates, so that list needs an entry for each state
        // constant used.
        currentImage = state.full;
        transform.localScale.Set(1f, 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void changeImages(int _state)
    {
        currentImage = _state;
        // _state must be a valid index into imageStates, from state.full to state.empty.
        GetComponent<Image>().sprite = imageStates[_state];
    }

    public void reset()
    {
        currentImage = state.full;
        GetComponent<Image>().sprite = imageStates[state.full];
    }
}

// The image of a gear in Gear.imageStates: a full gear, then a quater, half and three quaters of it missing, then empty.
public static class state
{
    public const int full = 0;
    public const int quater = 1;
    public const int half = 2;
    public const int three_quater = 3;
    public const int empty = 4;
}
