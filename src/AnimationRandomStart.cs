/*
 * Starts the named Animator state at a random normalized time between RangeMin and RangeMax.
 */
using UnityEngine;

public class AnimationRandomStart : MonoBehaviour
{
    public float RangeMin;
    public float RangeMax = 3.0f;
    public string state = string.Empty;
    void Start()
    {
        GetComponent<Animator>().Play(state, -1, Random.Range(RangeMin, RangeMax));
    }
}
